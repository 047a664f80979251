/*
 * Holds one database account entry: an id, a user name, a password, and selection and validity
 * flags. It is marked serializable and cloneable, and the clone carries all five values into a new
 * instance.
 */
using System;
using DevExpress.XtraVerticalGrid;
using DevExpress.XtraGrid.Columns;

namespace Mouse
{
    [Serializable]
    public class UserMatrix : ICloneable
    {
        private int mUID;
        private string mUSER_NAME;
        private string mPassword;
        private bool mSelected;
        private bool mIsValid;

        /// <summary>
        /// A plain get and set over mUID with no checks, like the other four properties.
        /// </summary>
        public int Uid
        {
            get { return mUID; }
            set { mUID = value; }
        }

        public string User_Name
        {
            get { return mUSER_NAME; }
            set { mUSER_NAME = value; }
        }

        public string Password
        {
            get { return mPassword; }
            set { mPassword = value; }
        }

        public bool Selected
        {
            get { return mSelected; }
            set { mSelected = value; }
        }

        public bool IsValid
        {
            get { return mIsValid; }
            set { mIsValid = value; }
        }


        #region "functions"
        /// <summary>
        /// Creates a new instance through an object initializer and assigns each of the five
        /// properties from this one. Strings are immutable, so sharing them between the two copies
        /// is harmless.
        /// </summary>
        public Object Clone()
        {
            return new UserMatrix
            {
                Uid = this.Uid,
                User_Name = this.User_Name,
                Password = this.Password,
                Selected = this.Selected,
                IsValid = this.IsValid
            };
        }

        #endregion
    }
}
