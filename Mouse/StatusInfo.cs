/*
 * A status panel control that shows a state line with an icon, plus export start, capture start
 * and remaining time texts. Setting MouseState stores the value and refreshes the display at once
 * through InvalidateState. The string properties read and write label text directly. The state
 * icon is copied from the hidden pbRed, pbYellow and pbGreen picture boxes, which act as image
 * holders.
 */
using System.Drawing;
using System.Windows.Forms;

namespace Mouse
{
    public partial class StatusInfo : DevExpress.XtraEditors.XtraUserControl
    {
        /// <summary>
        /// Starts as None, but the label shows the designer's "Idle" text until MouseState is first
        /// assigned, because the constructor does not call InvalidateState.
        /// </summary>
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
                // The field is stored before the refresh because InvalidateState reads it.
                // Assigning the same value again still redraws.
                mMouseState = value;
                InvalidateState();
            }
        }

        /// <summary>
        /// The text is shown exactly as given, with no parsing or formatting.
        /// </summary>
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

        /// <summary>
        /// Sets the label text and icon for each listed state. A value with no case leaves both
        /// unchanged.
        /// </summary>
        public void InvalidateState()
        {
            switch (mMouseState)
            {
                case StatusInd.None:
                    lblStateInfo.Text = "Package doesn't exist";
                    pbState.Image = pbRed.Image;
                    break;
                case StatusInd.Capturing:
                    lblStateInfo.Text = "Capturing";
                    pbState.Image = pbYellow.Image;
                    break;
                case StatusInd.Exporting:
                    lblStateInfo.Text = "Exporting";
                    pbState.Image = pbYellow.Image;
                    break;
                case StatusInd.WaitingForExport:
                    lblStateInfo.Text = "Waiting for export response";
                    pbState.Image = pbYellow.Image;
                    break;
                case StatusInd.Idle:
                    lblStateInfo.Text = "Idle";
                    pbState.Image = pbGreen.Image;
                    break;
                // Inactive and Connecting use the green icon, like Idle.
                case StatusInd.Inactive:
                    lblStateInfo.Text = "There is no info on server";
                    pbState.Image = pbGreen.Image;
                    break;
                case StatusInd.Connecting:
                    lblStateInfo.Text = "Initializing";
                    pbState.Image = pbGreen.Image;
                    break;
                case StatusInd.CreatingXML:
                    lblStateInfo.Text = "Creating XML";
                    pbState.Image = pbYellow.Image;
                    break;
                case StatusInd.Stopping:
                    lblStateInfo.Text = "Stopping";
                    pbState.Image = pbYellow.Image;
                    break;
            }
        }
    }
}
