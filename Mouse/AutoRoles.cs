/*
 * Wraps one role name with a selection flag; equality and hashing look only at the name, so
 * selected and unselected entries for the same role compare equal.
 */
using System;

namespace Mouse
{
    [Serializable]
    public class AutoRoles
    {
        public AutoRoles() { }

        public AutoRoles(String role)
        {
            Roles = role;
        }

        /// <summary>
        /// Copies both the name and the selection state; the other constructors leave the entry
        /// selected.
        /// </summary>
        public AutoRoles(AutoRoles arole)
        {
            Roles = arole.Roles;
            selected = arole.selected;
        }
        public String Roles { get; set; }

        private Boolean selected = true;

        public Boolean Selected
        {
            get { return selected; }
            set { selected = value; }
        }

        public override bool Equals(object obj)
        {
            return ((AutoRoles)obj).Roles == Roles;
        }

        public bool Equals(AutoRoles other)
        {
            return Equals(other.Roles, Roles);
        }

        public override int GetHashCode()
        {
            return Roles == null ? 0 : Roles.GetHashCode();
        }
    }
}
