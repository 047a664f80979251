/*
 * Describes one filter condition as an attribute, a comparison condition and a text value, and can
 * be serialized and cloned.
 */
using System;


namespace Mouse
{
    [Serializable]
    public class FilterItem : ICloneable
    {
        private string mValue;
        private Attribute mAttribute;
        private Condition mCondition;

        #region "contructor"
        /// <summary>
        /// Defaults to the Action attribute with an Equal condition and leaves the value null.
        /// </summary>
        public FilterItem()
        {
            mAttribute = new Attribute(CaptureFilerInd.Action);
            mCondition = new Condition(ConditionInd.Equal);
        }

        public FilterItem (Attribute attribute, Condition condition, string value)
        {
          mAttribute = attribute;
          mCondition = condition; 
          mValue = value;
        }
         
        #endregion

        #region "properties"
            public string Value
            {
                get { return mValue; }
                set { mValue = value; }
            }
            
            public Attribute Attribute
            {
                get { return mAttribute; }
                set { mAttribute = value; }
            }

            public Condition Condition
            {
                get { return mCondition; }
                set { mCondition = value; }
            }
       
        #endregion

        #region "functions"
            public Object Clone()
            {
                // Builds the copy through the parameterless constructor, then overwrites its
                // default attribute and condition with this item's three values.
                return new FilterItem { Value = this.Value , Attribute = this.Attribute, Condition = this.Condition };
            }
        #endregion
    }

}
