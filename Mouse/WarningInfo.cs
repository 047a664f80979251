/*
 * A warning strip: an icon docked on the left and a message label filling the rest. The Warning
 * setter changes the icon and the background color together.
 */
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;

namespace Mouse
{
    /// <summary>
    /// A strip with an icon and a message that warns or confirms on a page.
    /// </summary>
    public class WarningInfo : XtraUserControl
    {
        private readonly PictureBox mIcon = new PictureBox();
        private readonly Label mMessage = new Label();
        private WarningInd mWarning = WarningInd.Warning;

        public WarningInfo()
        {
            mIcon.Dock = DockStyle.Left;
            mIcon.Width = 24;
            mIcon.SizeMode = PictureBoxSizeMode.CenterImage;
            mMessage.Dock = DockStyle.Fill;
            mMessage.TextAlign = ContentAlignment.MiddleLeft;
            // WinForms docks controls from the last added to the first, so the Left icon takes its
            // strip first and the Fill label, added first, gets what remains.
            Controls.Add(mMessage);
            Controls.Add(mIcon);
            // Goes through the setter because the field's default alone sets no icon or color.
            Warning = WarningInd.Warning;
        }

        public string Message
        {
            get { return mMessage.Text; }
            set { mMessage.Text = value; }
        }

        public WarningInd Warning
        {
            get { return mWarning; }
            set
            {
                mWarning = value;
                // Each set makes a new bitmap with ToBitmap, so the old one is disposed once it
                // has been replaced; any value other than Warning shows the information icon on a
                // pale green background.
                Image previous = mIcon.Image;
                mIcon.Image = value == WarningInd.Warning ? SystemIcons.Warning.ToBitmap() : SystemIcons.Information.ToBitmap();
                if (previous != null)
                    previous.Dispose();
                BackColor = value == WarningInd.Warning ? Color.LightYellow : Color.Honeydew;
            }
        }
    }
}
