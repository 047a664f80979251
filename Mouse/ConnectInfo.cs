/*
 * Shows the database name, version and login of the current server connection, with a button that
 * opens a connect dialog. A button click goes through DoRaiseConnectDlg, which lets the dialog
 * edit a separate MouseConnection, closes the old connection, stores the new one in ServerConn,
 * refreshes the labels through UpdateConnectInfo and then raises ServerStatusChanged. ServerConn
 * must be assigned before the button is clicked or UpdateConnectInfo is called, because both
 * dereference it. ConnectDescription reflects the last UpdateConnectInfo run.
 */
namespace Mouse
{
    using DevExpress.XtraEditors;
    using DevExpress.XtraEditors.Controls;
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Runtime.CompilerServices;
    using System.Windows.Forms;

    public class ConnectInfo : XtraUserControl
    {
        private IContainer components;
        private GroupControl gcConnectInfo;
        private SimpleButton btnStartCapture;
        private LabelControl lblConnectedAs;
        private LabelControl lblDatabaseVersion;
        private LabelControl lblDatabaseName;
        private LabelControl lblConnectedAsEdt;
        private LabelControl lblDBVersionEdt;
        private LabelControl lblDBNameEdt;
        private ServerInfo mServerCnt;
        /// <summary>
        /// Null until UpdateConnectInfo first runs, then either "Not connected" or the
        /// LOGIN@DATABASE form.
        /// </summary>
        private string mConnectDescription;
        /// <summary>
        /// Backing delegate for ServerStatusChanged, raised only after the dialog is accepted.
        /// </summary>
        private EventHandler serverStatusChanged;

        public ConnectInfo()
        {
            this.InitializeComponent();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.gcConnectInfo = new GroupControl();
            this.btnStartCapture = new SimpleButton();
            this.lblConnectedAsEdt = new LabelControl();
            this.lblConnectedAs = new LabelControl();
            this.lblDBVersionEdt = new LabelControl();
            this.lblDatabaseVersion = new LabelControl();
            this.lblDBNameEdt = new LabelControl();
            this.lblDatabaseName = new LabelControl();
            this.gcConnectInfo.BeginInit();
            this.gcConnectInfo.SuspendLayout();
            base.SuspendLayout();
            this.gcConnectInfo.BorderStyle = BorderStyles.NoBorder;
            this.gcConnectInfo.Controls.Add(this.btnStartCapture);
            this.gcConnectInfo.Controls.Add(this.lblConnectedAsEdt);
            this.gcConnectInfo.Controls.Add(this.lblConnectedAs);
            this.gcConnectInfo.Controls.Add(this.lblDBVersionEdt);
            this.gcConnectInfo.Controls.Add(this.lblDatabaseVersion);
            this.gcConnectInfo.Controls.Add(this.lblDBNameEdt);
            this.gcConnectInfo.Controls.Add(this.lblDatabaseName);
            this.gcConnectInfo.Dock = DockStyle.Fill;
            this.gcConnectInfo.Location = new Point(0, 0);
            this.gcConnectInfo.Name = "gcConnectInfo";
            this.gcConnectInfo.Size = new Size(0x128, 0x38);
            this.gcConnectInfo.TabIndex = 10;
            this.gcConnectInfo.Text = "Server";
            this.btnStartCapture.Image = Mouse.Properties.Resources._base;
            this.btnStartCapture.ImageIndex = 7;
            this.btnStartCapture.ImageLocation = ImageLocation.MiddleCenter;
            this.btnStartCapture.Location = new Point(0, 0);
            this.btnStartCapture.Name = "btnStartCapture";
            this.btnStartCapture.Size = new Size(0x38, 0x38);
            this.btnStartCapture.TabIndex = 10;
            this.btnStartCapture.Text = "Connect";
            this.btnStartCapture.Click += new EventHandler(this.beServer_Click);
            this.lblConnectedAsEdt.Anchor = AnchorStyles.Right | AnchorStyles.Left | AnchorStyles.Top;
            this.lblConnectedAsEdt.Appearance.Font = new Font("Tahoma", 8.25f, FontStyle.Regular, GraphicsUnit.Point, 0xcc);
            this.lblConnectedAsEdt.Appearance.ForeColor = SystemColors.WindowText;
            this.lblConnectedAsEdt.Appearance.Options.UseFont = true;
            this.lblConnectedAsEdt.Appearance.Options.UseForeColor = true;
            this.lblConnectedAsEdt.AutoSizeMode = LabelAutoSizeMode.None;
            this.lblConnectedAsEdt.Location = new Point(0xa9, 40);
            this.lblConnectedAsEdt.Name = "lblConnectedAsEdt";
            this.lblConnectedAsEdt.Size = new Size(0x72, 13);
            this.lblConnectedAsEdt.TabIndex = 8;
            this.lblConnectedAsEdt.Text = "-";
            this.lblConnectedAs.Appearance.Font = new Font("Tahoma", 8.25f, FontStyle.Regular, GraphicsUnit.Point, 0xcc);
            this.lblConnectedAs.Appearance.ForeColor = SystemColors.WindowText;
            this.lblConnectedAs.Appearance.Options.UseFont = true;
            this.lblConnectedAs.Appearance.Options.UseForeColor = true;
            this.lblConnectedAs.Location = new Point(0x44, 40);
            this.lblConnectedAs.Name = "lblConnectedAs";
            this.lblConnectedAs.Size = new Size(0x46, 13);
            this.lblConnectedAs.TabIndex = 8;
            this.lblConnectedAs.Text = "Connected as:";
            this.lblDBVersionEdt.Anchor = AnchorStyles.Right | AnchorStyles.Left | AnchorStyles.Top;
            this.lblDBVersionEdt.Appearance.Font = new Font("Tahoma", 8.25f, FontStyle.Regular, GraphicsUnit.Point, 0xcc);
            this.lblDBVersionEdt.Appearance.ForeColor = SystemColors.WindowText;
            this.lblDBVersionEdt.Appearance.Options.UseFont = true;
            this.lblDBVersionEdt.Appearance.Options.UseForeColor = true;
            this.lblDBVersionEdt.AutoSizeMode = LabelAutoSizeMode.Horizontal;
            this.lblDBVersionEdt.Location = new Point(0xa9, 0x16);
            this.lblDBVersionEdt.Name = "lblDBVersionEdt";
            this.lblDBVersionEdt.Size = new Size(4, 13);
            this.lblDBVersionEdt.TabIndex = 8;
            this.lblDBVersionEdt.Text = "-";
            this.lblDatabaseVersion.Appearance.Font = new Font("Tahoma", 8.25f, FontStyle.Regular, GraphicsUnit.Point, 0xcc);
            this.lblDatabaseVersion.Appearance.ForeColor = SystemColors.WindowText;
            this.lblDatabaseVersion.Appearance.Options.UseFont = true;
            this.lblDatabaseVersion.Appearance.Options.UseForeColor = true;
            this.lblDatabaseVersion.Location = new Point(0x44, 0x16);
            this.lblDatabaseVersion.Name = "lblDatabaseVersion";
            this.lblDatabaseVersion.Size = new Size(0x58, 13);
            this.lblDatabaseVersion.TabIndex = 8;
            this.lblDatabaseVersion.Text = "Database version:";
            this.lblDBNameEdt.Anchor = AnchorStyles.Right | AnchorStyles.Left | AnchorStyles.Top;
            this.lblDBNameEdt.Appearance.Font = new Font("Tahoma", 8.25f, FontStyle.Regular, GraphicsUnit.Point, 0xcc);
            this.lblDBNameEdt.Appearance.ForeColor = SystemColors.WindowText;
            this.lblDBNameEdt.Appearance.Options.UseFont = true;
            this.lblDBNameEdt.Appearance.Options.UseForeColor = true;
            this.lblDBNameEdt.AutoSizeMode = LabelAutoSizeMode.None;
            this.lblDBNameEdt.Location = new Point(0xa9, 3);
            this.lblDBNameEdt.Name = "lblDBNameEdt";
            this.lblDBNameEdt.Size = new Size(0x72, 13);
            this.lblDBNameEdt.TabIndex = 8;
            this.lblDBNameEdt.Text = "-";
            this.lblDatabaseName.Appearance.Font = new Font("Tahoma", 8.25f, FontStyle.Regular, GraphicsUnit.Point, 0xcc);
            this.lblDatabaseName.Appearance.ForeColor = SystemColors.WindowText;
            this.lblDatabaseName.Appearance.Options.UseFont = true;
            this.lblDatabaseName.Appearance.Options.UseForeColor = true;
            this.lblDatabaseName.Location = new Point(0x44, 3);
            this.lblDatabaseName.Name = "lblDatabaseName";
            this.lblDatabaseName.Size = new Size(0x4f, 13);
            this.lblDatabaseName.TabIndex = 8;
            this.lblDatabaseName.Text = "Database name:";
            base.AutoScaleDimensions = new SizeF(6f, 13f);
            base.AutoScaleMode = AutoScaleMode.Font;
            base.Controls.Add(this.gcConnectInfo);
            base.Name = "ConnectInfo";
            base.Size = new Size(0x128, 0x38);
            this.gcConnectInfo.EndInit();
            this.gcConnectInfo.ResumeLayout(false);
            this.gcConnectInfo.PerformLayout();
            base.ResumeLayout(false);
        }

        private void beServer_Click(object sender, EventArgs e)
        {
            this.DoRaiseConnectDlg();
        }

        public void UpdateConnectInfo()
        {
            // A null Login counts as not connected, so the labels go back to "-".
            if (this.ServerConn.Connection.ConnInfo.Login != null)
            {
                try
                {
                    // The connection is opened only when CanConnectionBeOpened allows it, before
                    // the labels are filled.
                    if (this.ServerConn.Connection.CanConnectionBeOpened())
                    {
                        this.ServerConn.Connection.Connect();
                    }
                    // For example, login "user" and database "db" give "USER@DB"; a null Database
                    // throws here and is handled by the catch below.
                    this.mConnectDescription = string.Format("{0}@{1}", this.ServerConn.Connection.ConnInfo.Login.ToUpper(), this.ServerConn.Connection.ConnInfo.Database.ToUpper());
                    this.lblDBNameEdt.Text = this.mServerCnt.DatabaseName;
                    this.lblDBVersionEdt.Text = this.mServerCnt.Version;
                    this.lblConnectedAsEdt.Text = this.mServerCnt.Connection.ConnInfo.Login;
                }
                catch (Exception exception)
                {
                    // On failure the error is shown and logged, and the labels keep their previous
                    // text.
                    PLHelper.HandleException(this, exception, ExceptionInd.MessageAndLog);
                }
            }
            else
            {
                this.mConnectDescription = "Not connected";
                this.lblDBNameEdt.Text = "-";
                this.lblDBVersionEdt.Text = "-";
                this.lblConnectedAsEdt.Text = "-";
            }
        }

        internal void DoRaiseConnectDlg()
        {
            MouseConnection connectionInfo = new MouseConnection();
            // When Home is set, the dialog starts from the current parameters; otherwise it starts
            // from a fresh MouseConnection.
            if (!string.IsNullOrEmpty(this.ServerConn.Connection.ConnInfo.Home))
            {
                connectionInfo.ConnInfo = (ConnectParams) ServerConn.Connection.ConnInfo.Clone();
            }
            // The dialog edits connectionInfo rather than the live connection, so ServerConn
            // changes only when Exec returns true.
            if (FormConnect.Exec(this, connectionInfo, true))
            {
                // The old connection is disconnected before it is replaced, so it is not left
                // open.
                if (!this.ServerConn.Connection.IsConnectionClosed())
                {
                    this.ServerConn.Connection.Disconnect();
                }
                this.ServerConn.Connection = connectionInfo;
                this.UpdateConnectInfo();
                if (this.serverStatusChanged != null)
                {
                    this.serverStatusChanged(this, new EventArgs());
                }
            }
        }

        public Image ServerImg
        {
            get
            {
                return this.btnStartCapture.Image;
            }
            set
            {
                this.btnStartCapture.Image = value;
            }
        }

        public ServerInfo ServerConn
        {
            get
            {
                return this.mServerCnt;
            }
            set
            {
                this.mServerCnt = value;
            }
        }

        public string ConnectDescription
        {
            get
            {
                return this.mConnectDescription;
            }
        }

        public event EventHandler ServerStatusChanged
        {
            // Synchronized locks the instance, so concurrent subscribe and unsubscribe calls do
            // not lose handlers.
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                this.serverStatusChanged = (EventHandler) Delegate.Combine(this.serverStatusChanged, value);
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                this.serverStatusChanged = (EventHandler) Delegate.Remove(this.serverStatusChanged, value);
            }
        }
    }
}
