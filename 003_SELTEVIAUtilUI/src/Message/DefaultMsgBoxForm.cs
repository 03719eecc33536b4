/*
 * The message box shown for MsgBox calls while no IMsgBoxProvider is set, e.g. before the main
 * window has loaded: caption, icon, text and the requested buttons, each closing the form with its
 * DialogResult, the default button being the accept button. Details, when given, sit behind a
 * Details button that unfolds them below the text, and with MsgBox.DetailsToolTipEnabled they are
 * also the text's tooltip.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
namespace SELTEVIA.UtilUI.Message
{
	internal class DefaultMsgBoxForm : Form
	{
		private const int DETAILS_HEIGHT = 150;
		private TextBox txtDetails;
		private DefaultMsgBoxForm(MsgBoxEventArgs e)
		{
			this.Text = e.Caption;
			base.FormBorderStyle = FormBorderStyle.FixedDialog;
			base.MaximizeBox = false;
			base.MinimizeBox = false;
			base.ShowInTaskbar = false;
			base.StartPosition = FormStartPosition.CenterScreen;
			base.ClientSize = new Size(420, 100);
			int textLeft = 12;
			if (e.Icon != MsgBoxIcon.None)
			{
				PictureBox pictureBox = new PictureBox();
				pictureBox.SetBounds(12, 12, 32, 32);
				pictureBox.Image = (e.Icon == MsgBoxIcon.Info ? SystemIcons.Information : (e.Icon == MsgBoxIcon.Warning ? SystemIcons.Warning : SystemIcons.Error)).ToBitmap();
				base.Controls.Add(pictureBox);
				textLeft = 56;
			}
			Label lblText = new Label();
			lblText.Text = e.Text;
			lblText.SetBounds(textLeft, 12, 408 - textLeft, Math.Max(32, TextRenderer.MeasureText(e.Text, this.Font, new Size(408 - textLeft, 0), TextFormatFlags.WordBreak).Height));
			base.Controls.Add(lblText);
			base.ClientSize = new Size(420, lblText.Bottom + 47);
			DialogResult[] results = MsgBoxHelper.GetDialogResults(e.Buttons);
			// The buttons are named after their result; a default beyond the last button leaves
			// the first one the default.
			for (int i = 0; i < results.Length; i++)
			{
				Button button = new Button();
				button.DialogResult = results[i];
				button.Text = results[i].ToString();
				button.SetBounds(420 - (results.Length - i) * 81, base.ClientSize.Height - 35, 75, 23);
				button.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
				base.Controls.Add(button);
				if (i == 0 || i == (int)e.DefaultButton - 1)
				{
					base.AcceptButton = button;
				}
			}
			if (e.Details != null)
			{
				this.txtDetails = new TextBox();
				this.txtDetails.Multiline = true;
				this.txtDetails.ReadOnly = true;
				this.txtDetails.ScrollBars = ScrollBars.Both;
				this.txtDetails.WordWrap = false;
				this.txtDetails.Text = e.Details.ToString();
				this.txtDetails.SetBounds(12, lblText.Bottom + 6, 396, DETAILS_HEIGHT - 6);
				this.txtDetails.Visible = false;
				base.Controls.Add(this.txtDetails);
				Button btnDetails = new Button();
				btnDetails.Text = "Details";
				btnDetails.SetBounds(12, base.ClientSize.Height - 35, 75, 23);
				btnDetails.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
				btnDetails.Click += new EventHandler(this.btnDetails_Click);
				base.Controls.Add(btnDetails);
				if (MsgBox.DetailsToolTipEnabled)
				{
					new ToolTip().SetToolTip(lblText, e.Details.ToString());
				}
			}
		}
		public static DialogResult ShowDialog(MsgBoxEventArgs e)
		{
			using (DefaultMsgBoxForm form = new DefaultMsgBoxForm(e))
			{
				return form.ShowDialog(e.Owner);
			}
		}
		private void btnDetails_Click(object sender, EventArgs e)
		{
			this.txtDetails.Visible = !this.txtDetails.Visible;
			base.Height += (this.txtDetails.Visible ? DETAILS_HEIGHT : -DETAILS_HEIGHT);
		}
	}
}
