/*
 * Wraps one schema name with a selection flag that starts true; equality and hashing use only the
 * name, so entries for the same schema match whatever their selection.
 */
using System;

namespace Mouse
{
    [Serializable]
    public class AutoSchemas
    {
        public AutoSchemas() { }

        public AutoSchemas(String schema)
        {
            Schemas = schema;
        }

        /// <summary>
        /// Copy constructor: takes over the source's selection state as well as its name.
        /// </summary>
        public AutoSchemas(AutoSchemas aschema)
        {
            Schemas = aschema.Schemas;
            selected = aschema.selected;
        }

        public String Schemas { get; set; }

        private Boolean selected = true;

        public Boolean Selected
        {
            get { return selected; }
            set { selected = value; }
        }

        public override bool Equals(object obj)
        {
            return ((AutoSchemas)obj).Schemas == Schemas;
        }

        public bool Equals(AutoSchemas other)
        {
            return Equals(other.Schemas, Schemas);
        }

        public override int GetHashCode()
        {
            return Schemas == null ? 0 : Schemas.GetHashCode();
        }
    }
}
