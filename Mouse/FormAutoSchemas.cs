using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;

namespace Mouse
{
    /// <summary>
    /// Shows the roles or the schemas found automatically for the selected owners,
    /// and lets the user choose the ones to export with them.
    /// </summary>
    public class FormAutoSchemas : XtraForm
    {
        #region Members

        private LabelControl lblInfo;
        private CheckedListBox clbItems;
        private SimpleButton btnOK;
        private SimpleButton btnCancel;

        // Roles, when the form is shown for roles
        private List<AutoRoles> mRoles;

        // Schemas, when the form is shown for schemas
        private List<AutoSchemas> mSchemas;

        #endregion

        #region Constructor

        /// <summary>
        /// Shows the roles which have privileges on the selected owners' objects.
        /// </summary>
        public FormAutoSchemas(List<AutoRoles> roles)
        {
            InitializeComponent();
            // The caller's list itself is kept, so GetSelectedRoles writes the choices into the
            // caller's objects.
            mRoles = roles;
            Text = "Auto Included Roles";
            lblInfo.Text = "Users holding the checked roles are exported with the selected owners:";
            foreach (AutoRoles role in mRoles)
            {
                clbItems.Items.Add(role.Roles, role.Selected);
            }
        }

        /// <summary>
        /// Shows the schemas which have privileges on the selected owners' objects.
        /// </summary>
        public FormAutoSchemas(List<AutoSchemas> schemas, List<Schema> owners)
        {
            InitializeComponent();
            // A new list, but holding the caller's objects, so Selected changes reach them.
            mSchemas = new List<AutoSchemas>();
            Text = "Auto Included Schemas";
            lblInfo.Text = "The checked schemas are exported with the selected owners:";
            foreach (AutoSchemas schema in schemas)
            {
                // Every schema is kept, including hidden owners, whose Selected stays as it was
                // passed in.
                mSchemas.Add(schema);
                // The selected owners are exported anyway
                if (owners != null && owners.Contains(new Schema(schema.Schemas)))
                    continue;
                clbItems.Items.Add(schema.Schemas, schema.Selected);
            }
        }

        #endregion

        #region Public methods

        /// <summary>
        /// The roles with the user's choice in Selected.
        /// </summary>
        public List<AutoRoles> GetSelectedRoles()
        {
            // Only valid on a form built with the roles constructor; otherwise mRoles is null.
            foreach (AutoRoles role in mRoles)
            {
                // Matched by text, as the list box is sorted and its indexes differ from the list
                // order; an item not shown keeps its Selected value.
                int index = clbItems.Items.IndexOf(role.Roles);
                if (index >= 0)
                    role.Selected = clbItems.GetItemChecked(index);
            }
            return mRoles;
        }

        /// <summary>
        /// The schemas with the user's choice in Selected.
        /// </summary>
        public List<AutoSchemas> GetSelectedSchemas()
        {
            foreach (AutoSchemas schema in mSchemas)
            {
                // Matched by text for the same reason; hidden owners return -1 and keep their
                // value.
                int index = clbItems.Items.IndexOf(schema.Schemas);
                if (index >= 0)
                    schema.Selected = clbItems.GetItemChecked(index);
            }
            return mSchemas;
        }

        #endregion

        #region Windows designerCode

        private void InitializeComponent()
        {
            this.lblInfo = new LabelControl();
            this.clbItems = new CheckedListBox();
            this.btnOK = new SimpleButton();
            this.btnCancel = new SimpleButton();
            this.SuspendLayout();
            this.lblInfo.Location = new Point(12, 12);
            this.lblInfo.Size = new Size(336, 13);
            this.clbItems.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.clbItems.CheckOnClick = true;
            this.clbItems.IntegralHeight = false;
            this.clbItems.Location = new Point(12, 32);
            this.clbItems.Size = new Size(336, 220);
            this.clbItems.Sorted = true;
            this.btnOK.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.btnOK.DialogResult = DialogResult.OK;
            this.btnOK.Location = new Point(192, 262);
            this.btnOK.Size = new Size(75, 23);
            this.btnOK.Text = "OK";
            this.btnCancel.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.btnCancel.DialogResult = DialogResult.Cancel;
            this.btnCancel.Location = new Point(273, 262);
            this.btnCancel.Size = new Size(75, 23);
            this.btnCancel.Text = "Cancel";
            this.AcceptButton = this.btnOK;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new Size(360, 297);
            this.Controls.AddRange(new Control[] { this.lblInfo, this.clbItems, this.btnOK, this.btnCancel });
            this.MaximizeBox = this.MinimizeBox = false;
            this.MinimumSize = new Size(300, 200);
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.ResumeLayout(false);
        }

        #endregion
    }
}
