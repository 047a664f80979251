/*
 * Describes one bind value: its position number, a numeric type code and the value as text, with
 * DataTypeName turning the code into a readable type name. Clone copies all three fields into a
 * new instance.
 */
using System;
using System.ComponentModel;

namespace Mouse
{
    [Serializable]
    public class TraceBind: ICloneable
    {
        #region Private Declaration
        private int mNumber;
        private int mDataType;
        private string mValue;
        #endregion
        #region Public Properities
        /// <summary>
        /// Hidden from designers and property grids by Browsable(false); DataTypeName gives the
        /// readable form of this code.
        /// </summary>
        [Browsable(false)]
        public int DataType
        {
            get { return (mDataType); }
            set { mDataType = value; }
        }
        public int Number
        {
            get { return (mNumber); }
            set { mNumber = value; }
        }
        public string DataTypeName
        {
            get
            {
                // Known codes map to fixed names; any other code falls through to its own digits,
                // so a code of 5 gives "5".
                switch (mDataType)
                {
                    case 1: return ("VARCHAR2 (or NVARCHAR)");
                    case 2: return ("NUMBER");
                    case 3: return ("NATIVE INTEGER (for PL/SQL's BINARY_INTEGER)");
                    case 8: return ("LONG");
                    case 11: return ("ROWID");
                    case 12: return ("DATE");
                    case 23: return ("RAW");
                    case 24: return ("LONG RAW");
                    case 96: return ("CHAR (or NCHAR)");
                    case 112: return ("CLOB or NCLOB");
                    case 113: return ("BLOB");
                    case 114: return ("BFILE");
                    case 106: return ("MLSLABEL");
                    case 250: return ("PL/SQL RECORD");
                    case 251: return ("PL/SQL TABLE");
                    case 252: return ("PL/SQL BOOLEAN");
                    default: return (mDataType.ToString());
                }
            }
        }
        public string Value
        {
            get { return (mValue); }
            set { mValue = value; }
        }
        #endregion
        #region ICloneable Members

        /// <summary>
        /// Every field is a value type or an immutable string, so this field-by-field copy shares
        /// nothing with the source.
        /// </summary>
        public object Clone()
        {
            return (new TraceBind() { mDataType = this.mDataType, mValue = this.mValue, mNumber = this.mNumber });
        }

        #endregion
    }
}
