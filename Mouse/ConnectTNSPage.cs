/*
 * A user control that collects database connection settings and tests them without blocking the
 * UI. The settings are either a database picked from the selected home's list (TNS tab) or host,
 * port and service name or SID (Direct tab), plus connect mode, login and password. Each edit or
 * tab switch re-runs IsValidForConnect to enable Ok. DoConnect copies ConnParam into m_Connection
 * and runs TryConnectVerification on a background thread, which marshals its outcome back with
 * BeginInvoke to clear the busy state and raise ConnectPassed or NotEnoughPrivileges. MConnection
 * and the ConnParam setter load stored settings into the controls, while the getters rebuild them
 * from the controls on each call.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Threading;
using Mouse;

namespace Mouse
{
	public partial class ConnectTNSPage:DevExpress.XtraEditors.XtraUserControl
	{
		#region variables
		/// <summary>
		/// Set through MConnection; DoConnect writes the current ConnParam into it before each
		/// background connect.
		/// </summary>
		MouseConnection m_Connection;
		/// <summary>
		/// Thread of the latest connect attempt, replaced by each DoConnect; DoCancel and
		/// ReleaseResources abort it while it is alive.
		/// </summary>
		Thread m_ConnectionThread;
		/// <summary>
		/// When true, a successful Connect must also pass PrivilegesPassed before ConnectPassed is
		/// raised.
		/// </summary>
		private bool mCheckPrivileges = false;
		/// <summary>
		/// Keeps the home and database combos disabled even after Connecting is cleared.
		/// </summary>
		private bool mDisableDatabase = false;
		#endregion

		#region Constructor & Destructor

        public ConnectTNSPage()
		{
            // This call is required by the Windows.Forms Designer.
            InitializeComponent();

			// Runs after InitializeComponent because it fills and reads the designer-created
			// controls.
			Init();
		}
		#endregion

        #region event functions

        /// <summary>
        /// Reloads the database list for the chosen home. If no home is selected or GetDatabases
        /// returns null, the old list stays; an empty array clears the list and leaves nothing
        /// selected.
        /// </summary>
        private void cbHome_SelectedValueChanged(object sender, EventArgs e)
		{
            ToadOracleHome home = ((DevExpress.XtraEditors.ComboBoxEdit)sender).SelectedItem as ToadOracleHome;
			string[] databases = null;
			if (home != null)
			{
                databases = OracleClientHelper.GetDatabases(home);
			}

			if (databases != null)
			{
				cbDB.Properties.Items.Clear();
                cbDB.Properties.Items.AddRange(databases);
				if (databases.Length > 0)
				{
					cbDB.SelectedIndex = 0;
				}
			}

		}
        
		private void ConnectParam_EditValueChanged(object sender, EventArgs e)
		{
			btnOk.Enabled = IsValidForConnect();
		}

        /// <summary>
        /// Required fields depend on the tab: TNS needs database, login and password; Direct needs
        /// host, port text, service name or SID text, login and password.
        /// </summary>
        private bool IsValidForConnect()
        {
            if (tabConnectDB.SelectedTabPage == tabPageTNS)
            {
                return !String.IsNullOrEmpty(ConnParam.Database) && !String.IsNullOrEmpty(ConnParam.Login)
                     && !String.IsNullOrEmpty(ConnParam.Password);
            }
            else
            {
                return !String.IsNullOrEmpty(ConnParam.HostName) && !String.IsNullOrEmpty(tePort.Text) &&
                    !String.IsNullOrEmpty(teServiceNameOrSID.Text)
                && !String.IsNullOrEmpty(ConnParam.Login)
                     && !String.IsNullOrEmpty(ConnParam.Password); 
            }
        }

        /// <summary>
        /// Runs on m_ConnectionThread, so all UI work goes through BeginInvoke or Invoke. Returns
        /// true only when Connect succeeds and privileges pass or are not checked.
        /// </summary>
        private bool VerifyConnect()
        {
			try
			{
				//if the login information is correct, then check if satisfy the preveleges
				m_Connection.Connect();
				if (CheckPrivileges)
				{
					if(	m_Connection.PrivilegesPassed(false))
						return true;
					else
					{
						// On a privilege failure the warning is shown and NotEnoughPrivileges is
						// raised on the UI thread, and the method returns false.
						BeginInvoke(new ThreadStart(delegate
						{
							ShowWarning = true;
							if(NotEnoughPrivileges != null)
							{
								NotEnoughPrivileges(this, new EventArgs());
							}
						}));
						return false;
					}
				}
				else 
					return true;
			}
            catch (ThreadAbortException)
            {
                // An abort from DoCancel or ReleaseResources lands here and returns false without
                // any message.
                return false;
            }
			catch(Exception ex)
			{
                PLHelper.HandleException(this, ex, ExceptionInd.Log);
                // Invoke blocks this thread until the message box, owned by this control, is
                // closed.
                Invoke(new ThreadStart(() => DevExpress.XtraEditors.XtraMessageBox.Show(this, ex.Message, "Connect Fails")));
				return false;
			}
		}
		
		private void btnOk_Click(object sender, EventArgs e)
		{
            DoConnect();
		}

		/// <summary>
		/// Thread entry point: both outcomes clear Connecting on the UI thread, but only success
		/// raises ConnectPassed.
		/// </summary>
		private void TryConnectVerification()
		{
			if(VerifyConnect())
			{
				BeginInvoke(new ThreadStart(delegate
				{
					Connecting = false;
					if(ConnectPassed!=null)
					{
						ConnectPassed(this, new EventArgs());
					}
				}));
			}
			else
			{
				BeginInvoke(new ThreadStart(delegate
				{
					Connecting = false;
				}));
			}
		}

		private void btnCancel_Click(object sender, System.EventArgs e)
		{
            DoCancel();
        }
        #endregion

        #region private functions

        /// <summary>
        /// Write-only busy state: true locks the inputs and Ok and shows the connecting panel.
        /// False enables Ok without checking IsValidForConnect, and keeps home and database
        /// disabled when DisableDatabase is set.
        /// </summary>
        private bool Connecting
		{
			set
			{
				cbHome.Enabled = ! value && ! mDisableDatabase;
				cbDB.Enabled = ! value && ! mDisableDatabase;
				cbConnectAs.Enabled = ! value;
				teUser.Enabled = ! value;
				tePassword.Enabled = ! value;
				btnOk.Enabled = ! value;
				pnlConnecting.Visible = value;
			}
        }

        #endregion

        #region events


		/// <summary>
		/// Raised on the UI thread after a successful connect and, if requested, privilege check.
		/// </summary>
		public event EventHandler ConnectPassed;
		/// <summary>
		/// Raised by DoCancel on the caller's thread, even when no attempt was running.
		/// </summary>
		public event EventHandler CancelPassed;
		/// <summary>
		/// Raised on the UI thread after the privilege warning is shown.
		/// </summary>
		public event EventHandler NotEnoughPrivileges;
		#endregion

		#region public properties

        /// <summary>
        /// Stops a pending attempt without raising CancelPassed.
        /// </summary>
        public void ReleaseResources()
        {
            if (m_ConnectionThread != null && m_ConnectionThread.IsAlive)
            {
                m_ConnectionThread.Abort();
            }
        }

        /// <summary>
        /// Hides the privilege warning and locks the inputs before starting the thread;
        /// IsBackground keeps a hung attempt from holding the process open.
        /// </summary>
        public void DoConnect()
        {
            wiPrivileges.Visible = false;
            Connecting = true;
            // the parameters are read from the controls here, on the UI thread; VerifyConnect runs on m_ConnectionThread
            if (m_Connection != null)
                m_Connection.ConnInfo = ConnParam;
            m_ConnectionThread = new Thread(TryConnectVerification);
            m_ConnectionThread.IsBackground = true;
            m_ConnectionThread.Name = "TryingToConnect";
            m_ConnectionThread.Start();
        }

        public void DoCancel()
        {
            if (m_ConnectionThread != null && m_ConnectionThread.IsAlive)
            {
                m_ConnectionThread.Abort();
            }
            if (CancelPassed != null)
            {
                CancelPassed(this, new EventArgs());
            }
        }

        /// <summary>
        /// Count checks keep repeated calls from adding duplicate items. Any exception is logged
        /// and swallowed so the control still loads.
        /// </summary>
        public void Init()
		{
			try
			{
                ShowWarning = false;
				if (cbConnectAs.Properties.Items.Count == 0)
				{
                    cbConnectAs.Properties.Items.AddRange(new object[]{
                    ConnectTypeInd.Normal });
				}
				cbConnectAs.SelectedIndex = 0;
				Connecting = false;
				// Needed because Connecting = false just enabled Ok unconditionally.
				btnOk.Enabled = IsValidForConnect();

                ArrayList list = OracleClientHelper.ConvertOracleHomes();
				if(cbHome.Properties.Items.Count == 0) 
				{
					foreach(ToadOracleHome home in list)
					{
						cbHome.Properties.Items.Add(home);
						// No break, so if several homes are marked default the last one stays
						// selected.
						if (home.DefaultHome)
						{
							cbHome.SelectedItem = home; 
						}
					}
				}
			}
			catch(Exception ex)
			{
				PLHelper.HandleException(null, ex, ExceptionInd.Log);
			}
		}
		[System.ComponentModel.DesignerSerializationVisibility
			(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
		public ConnectParams ConnParam
		{
			// Builds a new ConnectParams from the controls on every call; the tab is identified by
			// its Name string.
			get
            {
                ConnectParams dtoConnParams = new ConnectParams();
                dtoConnParams.Home = cbHome.SelectedItem == null ? "" : cbHome.SelectedItem.ToString();
				dtoConnParams.ConnectAs = cbConnectAs.SelectedItem == null ? ConnectTypeInd.Normal : (ConnectTypeInd)cbConnectAs.SelectedItem;
                dtoConnParams.Login = teUser.Text;
				dtoConnParams.Password = tePassword.Text;
                if (tabConnectDB.SelectedTabPage.Name == "tabPageTNS")
                {
                    dtoConnParams.Database = cbDB.SelectedItem == null ? "" : cbDB.SelectedItem.ToString();
                    dtoConnParams.UseTNS = true;
                }
                else
                {
                    dtoConnParams.UseTNS = false;
                    dtoConnParams.HostName = teHost.Text;
                    int port;
                    // An unparsable port leaves Port at its ConnectParams default.
                    if (int.TryParse(tePort.Text, out port))
                    {
                        dtoConnParams.Port = port;
                    }
                    if (ceServiceName.Checked)
                    {
                        dtoConnParams.UseServiceName = true;
                        dtoConnParams.ServiceName = teServiceNameOrSID.Text;
                    }
                    else
                    {
                        dtoConnParams.UseServiceName = false;
                        dtoConnParams.SID = teServiceNameOrSID.Text;
                    }
                    // Direct settings also fill Database as host:port/name, e.g. host "db1", port
                    // "1521" and name "sales" give "db1:1521/sales".
                    dtoConnParams.Database = teHost.Text + ":" + tePort.Text + "/" + teServiceNameOrSID.Text;
                }
				return dtoConnParams;
			}
			// A null value changes nothing.
			set
			{
                if (value != null)
                {
                    if (cbHome.Properties.Items.Contains(value.Home))
                    {
                        cbHome.SelectedItem = value.Home;
                    }
                    else if (cbHome.Properties.Items.Count > 0)
                    {
                        foreach (ToadOracleHome home in cbHome.Properties.Items)
                        {
                            if (home.DefaultHome)
                            {
                                cbHome.SelectedItem = home;
                                break;
                            }
                        }
                    }
                    // Equivalent to UseTNS or an empty host, so direct settings without a host
                    // open the TNS tab.
                    if (value.UseTNS || (!value.UseTNS && String.IsNullOrEmpty(value.HostName)))
                    {
                        tabConnectDB.SelectedTabPage = tabPageTNS;
                        if (cbDB.Properties.Items.Contains(value.Database))
                        {
                            cbDB.SelectedItem = value.Database;
                        }
                        else if (!String.IsNullOrEmpty(value.Database))
                        {
                            // A database missing from the list is still shown as text.
                            cbDB.Text = value.Database;
                        }
                        else if (cbDB.Properties.Items.Count > 0)
                        {
                            cbDB.SelectedIndex = 0;
                        }
                    }
                    else
                    {
                        teHost.Text = value.HostName;
                        if (!String.IsNullOrEmpty(value.HostName))
                        {
                            tabConnectDB.SelectedTabPage = tabPageDirect;
                            // The port is written with ToString, so a stored 0 shows as "0".
                            tePort.Text = value.Port.ToString();
                        }
                        if (value.UseServiceName)
                        {
                            teServiceNameOrSID.Text = value.ServiceName;
                            ceServiceName.Checked = true;
                        }
                        else
                        {
                            teServiceNameOrSID.Text = value.SID;
                            ceSID.Checked = true;
                        }
                    }

                    // Connect mode, login and password are applied whichever tab was chosen.
                    cbConnectAs.SelectedItem = value.ConnectAs;
                    teUser.Text = value.Login;
                    tePassword.Text = value.Password;
                }
			}
		}
		[System.ComponentModel.DesignerSerializationVisibility
			(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
		public MouseConnection MConnection
		{
			// Reading this property overwrites the connection's ConnInfo with the current control
			// values.
			get
			{
				if(m_Connection != null)
				{    
                    m_Connection.ConnInfo = ConnParam;
				}
				return m_Connection;
			}
			// Stores the connection and loads its ConnInfo into the controls.
			set
			{
				m_Connection = value;
				if(value!=null)
				{
                    ConnParam = value.ConnInfo;
				}
			}
		}

		public bool ShowWarning
		{
			get	{return wiPrivileges.Visible;}
			set	{wiPrivileges.Visible = value;}
		}

        public bool CheckPrivileges
        {
            get { return mCheckPrivileges; }
            set { mCheckPrivileges = value; }
        }

        public bool DisableDatabase
        {
            get { return mDisableDatabase; }
            // Applies the enabled state at once and stores the flag for later Connecting changes.
            set
            {
                cbHome.Enabled = !value;
                cbDB.Enabled = !value;
                mDisableDatabase = value;
            }
        }

		#endregion
        /// <summary>
        /// Swallows every key except digits and Backspace.
        /// </summary>
        private void tePort_KeyPress(object sender, KeyPressEventArgs e)
        {
            e.Handled = true;
            if (Char.IsDigit(e.KeyChar) || e.KeyChar == (char)Keys.Back)
            {
                e.Handled = false;
            }
        }
        /// <summary>
        /// Switching tabs changes the required fields, so Ok is re-evaluated.
        /// </summary>
        void tabConnectDB_SelectedPageChanged(object sender, DevExpress.XtraTab.TabPageChangedEventArgs e)
        {
            btnOk.Enabled = IsValidForConnect();
        }
    }

}
