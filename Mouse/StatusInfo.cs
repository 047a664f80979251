using System.Drawing;
using System.Windows.Forms;

namespace Mouse
{
    public partial class StatusInfo : DevExpress.XtraEditors.XtraUserControl
    {
        StatusInd mMouseState = StatusInd.None;
                
        public StatusInfo()
        {
            InitializeComponent();
            
        }

        /// <summary>
        /// State будет выводиться от СИ-мыши
        /// </summary>
        public StatusInd MouseState
        {
            get { return mMouseState; }
            set
            {
                mMouseState = value;
                InvalidateState();
            }
        }

        public string CaptureStart
        {
            get { return lblCaptureStartInfo.Text; }
            set
            {
                lblCaptureStartInfo.Text = value;
            }
        }

        public string ExportStart
        {
            get { return lblExportStartInfo.Text; }
            set
            {
                lblExportStartInfo.Text = value;
            }
        }

        public string RemainingTime
        {
            get { return lblRemainingInfo.Text; }
            set
            {
                lblRemainingInfo.Text = value;
            }
        }

        public void InvalidateState()
        {
            switch (mMouseState)
            {
                case StatusInd.None:
                    lblHint0.Text = "Package doesn't exist";
                    pbState.Image = pbRed.Image;
                    break;
                case StatusInd.Capturing:
                    lblHint0.Text = "Capturing";
                    pbState.Image = pbYellow.Image;
                    break;
                case StatusInd.Exporting:
                    lblHint0.Text = "Exporting";
                    pbState.Image = pbYellow.Image;
                    break;
                case StatusInd.WaitingForExport:
                    lblHint0.Text = "Waiting for export response";
                    pbState.Image = pbYellow.Image;
                    break;
                case StatusInd.Idle:
                    lblHint0.Text = "Idle";
                    pbState.Image = pbGreen.Image;
                    break;
                case StatusInd.Inactive:
                    lblHint0.Text = "There is no info on server";
                    pbState.Image = pbGreen.Image;
                    break;
                case StatusInd.Connecting:
                    lblHint0.Text = "Initializing";
                    pbState.Image = pbGreen.Image;
                    break;
                case StatusInd.CreatingXML:
                    lblHint0.Text = "Creating XML";
                    pbState.Image = pbYellow.Image;
                    break;
                case StatusInd.Stopping:
                    lblHint0.Text = "Stopping";
                    pbState.Image = pbYellow.Image;
                    break;
            }
        }
    }
}
