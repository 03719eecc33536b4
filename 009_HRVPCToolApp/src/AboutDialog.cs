/*
 * The about box opened from the system menu: the program caption, its version and its copyright,
 * both taken from AssemblyConstants, and an OK button that closes it.
 */
using System.Drawing;
using System.Windows.Forms;
using Dorrevia.HRV;
using Dorrevia.HRV.PCToolUI;
using Dorrevia.HRV.PCToolUI.Controls;
using Dorrevia.HRV.Resources.strings;

namespace HRVPCToolApp
{
    public class AboutDialog : Form
    {
        public AboutDialog()
        {
            // The title is the about text and the program caption joined by a space.
            Text = string.Format("{0} {1}", Common.Menu_About, Common.ProgramCaption);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterScreen;
            BackColor = Color.White;
            Font = GDI.FONT_LABEL_TEXT;
            // The size is fixed, and each label and the button below is placed at absolute bounds
            // within this 360×140 client area.
            ClientSize = new Size(360, 140);

            Label lblCaption = new Label();
            lblCaption.Font = GDI.FONT_WIZARD_CAPTION;
            lblCaption.ForeColor = GDI.COLOR_DORREVIA_BLUE;
            lblCaption.Text = Common.ProgramCaption;
            lblCaption.SetBounds(20, 15, 320, 25);

            Label lblVersion = new Label();
            // The version line is the header text followed by AssemblyFileVersion.
            lblVersion.Text = string.Format("{0} {1}", Common.Version_Header, AssemblyConstants.AssemblyFileVersion);
            lblVersion.SetBounds(20, 50, 320, 18);

            Label lblCopyright = new Label();
            lblCopyright.Text = AssemblyConstants.AssemblyCopyright;
            lblCopyright.SetBounds(20, 70, 320, 18);

            RoundButtonControl btnOK = new RoundButtonControl();
            btnOK.Text = Common.Button_OK;
            btnOK.DialogResult = DialogResult.OK;
            btnOK.SetBounds(260, 100, 80, 26);

            Controls.AddRange(new Control[] { lblCaption, lblVersion, lblCopyright, btnOK });
            // OK is both the accept and the cancel button, so Enter and Esc both close the dialog
            // with DialogResult.OK.
            AcceptButton = btnOK;
            CancelButton = btnOK;
        }
    }
}
