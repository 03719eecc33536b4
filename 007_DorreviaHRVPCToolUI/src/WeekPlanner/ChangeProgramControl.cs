/*
 * Yes/No question asked before a week profile is written, when the unit does not already run the
 * week program: should the unit be switched to it? The buttons return DialogResult Yes or No, and
 * the caller passes Yes on as the changeRunMode argument of the write. Laid out as
 * ShowWizardControl, in code.
 */
using System.Drawing;
using System.Windows.Forms;
using Dorrevia.HRV.PCToolUI.Controls;
using strings = Dorrevia.HRV.Resources.strings;

namespace Dorrevia.HRV.PCToolUI.WeekPlanner
{
    public class ChangeProgramControl : DialogControl
    {
        private Label lblText;
        private RoundButtonControl btnYes;
        private RoundButtonControl btnNo;

        public ChangeProgramControl()
        {
            InitializeComponent();

            Text = strings.WeekProgram.WeekProgram_Caption;
            lblText.Text = strings.WeekProgram.ChangeProgram_Question;
            btnYes.Text = strings.Common.Button_Yes;
            btnNo.Text = strings.Common.Button_No;
            lblText.Font = GDI.FONT_LABEL_BOLD_TEXT;
        }

        private void InitializeComponent()
        {
            this.lblText = new Label();
            this.btnYes = new RoundButtonControl();
            this.btnNo = new RoundButtonControl();
            this.SuspendLayout();
            // 
            // lblText
            // 
            this.lblText.ForeColor = GDI.COLOR_DORREVIA_BLUE;
            this.lblText.Location = new Point(20, 45);
            this.lblText.Name = "lblText";
            this.lblText.Size = new Size(320, 60);
            // 
            // btnYes
            // 
            this.btnYes.DialogResult = DialogResult.Yes;
            this.btnYes.Location = new Point(130, 135);
            this.btnYes.Name = "btnYes";
            this.btnYes.Size = new Size(100, 30);
            // 
            // btnNo
            // 
            this.btnNo.DialogResult = DialogResult.No;
            this.btnNo.Location = new Point(240, 135);
            this.btnNo.Name = "btnNo";
            this.btnNo.Size = new Size(100, 30);
            // 
            // ChangeProgramControl
            // 
            this.AutoScaleMode = AutoScaleMode.None;
            this.BackColor = Color.Transparent;
            this.Controls.Add(this.lblText);
            this.Controls.Add(this.btnYes);
            this.Controls.Add(this.btnNo);
            this.Name = "ChangeProgramControl";
            this.Size = new Size(360, 180);
            this.ResumeLayout(false);
        }
    }
}
