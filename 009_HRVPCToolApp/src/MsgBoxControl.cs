/*
 * Content for the message box dialog that MainForm.ShowMsgBox shows for every MsgBox call: the
 * caption in the header band, an icon, the text and the requested buttons, each of which closes
 * the dialog with its DialogResult. The default button is the form's accept button. A message
 * that carries details gets a details button that unfolds them below the text, growing the
 * dialog.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Dorrevia.HRV.PCToolUI;
using Dorrevia.HRV.PCToolUI.Controls;
using Dorrevia.HRV.Resources.strings;
using SELTEVIA.UtilUI.Message;

namespace HRVPCToolApp
{
    public class MsgBoxControl : DialogControl
    {
        /// <summary>
        /// Height of the details box, by which the dialog grows when the details are unfolded.
        /// </summary>
        private const int DETAILS_HEIGHT = 150;

        private PictureBox pictureBox;
        private Label lblText;
        private TextBox txtDetails;
        private RoundButtonControl btnDetails;
        /// <summary>
        /// The button picked by MsgBoxEventArgs.DefaultButton (the first for None); Load makes it
        /// the accept button of the hosting form.
        /// </summary>
        private RoundButtonControl m_defaultButton;

        public MsgBoxControl(MsgBoxEventArgs e)
        {
            Text = e.Caption;
            Size = new Size(438, 160);

            // With no icon the text starts where the icon would be.
            int textLeft = 20;
            if (e.Icon != MsgBoxIcon.None)
            {
                pictureBox = new PictureBox();
                pictureBox.Location = new Point(20, 50);
                pictureBox.Size = new Size(32, 32);
                pictureBox.SizeMode = PictureBoxSizeMode.Zoom;
                switch (e.Icon)
                {
                    case MsgBoxIcon.Info:
                        pictureBox.Image = SystemIcons.Information.ToBitmap();
                        break;
                    case MsgBoxIcon.Warning:
                        pictureBox.Image = Dorrevia.HRV.PCToolUI.Properties.Resources.warning;
                        break;
                    case MsgBoxIcon.Error:
                        pictureBox.Image = SystemIcons.Error.ToBitmap();
                        break;
                }
                Controls.Add(pictureBox);
                textLeft = 64;
            }

            // The text wraps at the dialog's width and the dialog grows to fit it.
            lblText = new Label();
            lblText.Font = GDI.FONT_LABEL_TEXT;
            lblText.Location = new Point(textLeft, 50);
            lblText.Text = e.Text;
            lblText.Size = new Size(Width - textLeft - 20,
                Math.Max(32, TextRenderer.MeasureText(e.Text, lblText.Font, new Size(Width - textLeft - 20, 0), TextFormatFlags.WordBreak).Height));
            Controls.Add(lblText);
            Height = lblText.Bottom + 60;

            DialogResult[] results = MsgBoxHelper.GetDialogResults(e.Buttons);

            // Buttons sit in a row at the bottom right, in the order of the enum's name.
            int defaultIndex = Math.Max(0, (int)e.DefaultButton - 1);
            for (int i = 0; i < results.Length; i++)
            {
                RoundButtonControl button = new RoundButtonControl();
                button.DialogResult = results[i];
                button.Text = ButtonText(results[i]);
                button.Size = new Size(80, 26);
                button.Location = new Point(Width - 20 - (results.Length - i) * 90 + 10, Height - 40);
                button.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
                Controls.Add(button);
                // A default beyond the last button leaves the first one the default.
                if (i == 0 || i == defaultIndex)
                {
                    m_defaultButton = button;
                }
            }

            if (e.Details != null)
            {
                txtDetails = new TextBox();
                txtDetails.Multiline = true;
                txtDetails.ReadOnly = true;
                txtDetails.ScrollBars = ScrollBars.Both;
                txtDetails.WordWrap = false;
                txtDetails.Text = e.Details.ToString();
                txtDetails.Location = new Point(20, lblText.Bottom + 10);
                txtDetails.Size = new Size(Width - 40, DETAILS_HEIGHT - 10);
                txtDetails.Visible = false;
                Controls.Add(txtDetails);

                btnDetails = new RoundButtonControl();
                btnDetails.Text = Common.Button_Details;
                btnDetails.Size = new Size(40, 26);
                btnDetails.Location = new Point(20, Height - 40);
                btnDetails.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
                btnDetails.Click += new EventHandler(btnDetails_Click);
                Controls.Add(btnDetails);
            }

            Load += new EventHandler(MsgBoxControl_Load);
        }

        private static string ButtonText(DialogResult result)
        {
            switch (result)
            {
                case DialogResult.Cancel:
                    return Common.Button_Cancel;
                case DialogResult.Abort:
                    return Common.Button_Abort;
                case DialogResult.Retry:
                    return Common.Button_Retry;
                case DialogResult.Ignore:
                    return Common.Button_Ignore;
                case DialogResult.Yes:
                    return Common.Button_Yes;
                case DialogResult.No:
                    return Common.Button_No;
                default:
                    return Common.Button_OK;
            }
        }

        private void MsgBoxControl_Load(object sender, EventArgs e)
        {
            ParentForm.AcceptButton = m_defaultButton;
            m_defaultButton.Select();
        }

        /// <summary>
        /// Unfolds or folds the details; the hosting form grows or shrinks by the details height
        /// and the bottom-anchored buttons move with it.
        /// </summary>
        private void btnDetails_Click(object sender, EventArgs e)
        {
            txtDetails.Visible = !txtDetails.Visible;
            ParentForm.Height += txtDetails.Visible ? DETAILS_HEIGHT : -DETAILS_HEIGHT;
        }
    }
}
