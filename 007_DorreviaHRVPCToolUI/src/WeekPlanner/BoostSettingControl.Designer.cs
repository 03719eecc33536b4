namespace Dorrevia.HRV.PCToolUI.WeekPlanner
{
    partial class BoostSettingControl
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(BoostSettingControl));
            this.miniWeekControl = new Dorrevia.HRV.PCToolUI.WeekPlanner.MiniWeekControl();
            this.btnNextPeriod = new Dorrevia.HRV.PCToolUI.Controls.RoundButtonControl();
            this.btnCancel = new Dorrevia.HRV.PCToolUI.Controls.RoundButtonControl();
            this.btnOK = new Dorrevia.HRV.PCToolUI.Controls.RoundButtonControl();
            this.timeControl1 = new TimeControl();
            this.SuspendLayout();
            // 
            // miniWeekControl
            // 
            this.miniWeekControl.BackColor = System.Drawing.Color.Transparent;
            this.miniWeekControl.HourMarkType = HourMarkType.Empty;
            resources.ApplyResources(this.miniWeekControl, "miniWeekControl");
            this.miniWeekControl.Name = "miniWeekControl";
            // 
            // btnNextPeriod
            // 
            resources.ApplyResources(this.btnNextPeriod, "btnNextPeriod");
            this.btnNextPeriod.Name = "btnNextPeriod";
            this.btnNextPeriod.Click += new System.EventHandler(this.btnNextPeriod_Click);
            // 
            // btnCancel
            // 
            resources.ApplyResources(this.btnCancel, "btnCancel");
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Name = "btnCancel";
            // 
            // btnOK
            // 
            resources.ApplyResources(this.btnOK, "btnOK");
            this.btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnOK.Name = "btnOK";
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // timeControl1
            // 
            this.timeControl1.BackColor = System.Drawing.Color.Transparent;
            this.timeControl1.End = 0;
            resources.ApplyResources(this.timeControl1, "timeControl1");
            this.timeControl1.Name = "timeControl1";
            this.timeControl1.Start = 0;
            // 
            // BoostSettingControl
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.Transparent;
            this.Controls.Add(this.miniWeekControl);
            this.Controls.Add(this.timeControl1);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.btnNextPeriod);
            this.Controls.Add(this.btnCancel);
            resources.ApplyResources(this, "$this");
            this.Name = "BoostSettingControl";
            this.Load += new System.EventHandler(this.BoostSettingControl_Load);
            this.Controls.SetChildIndex(this.btnCancel, 0);
            this.Controls.SetChildIndex(this.btnNextPeriod, 0);
            this.Controls.SetChildIndex(this.btnOK, 0);
            this.Controls.SetChildIndex(this.timeControl1, 0);
            this.Controls.SetChildIndex(this.miniWeekControl, 0);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion

        private MiniWeekControl miniWeekControl;
        private Dorrevia.HRV.PCToolUI.Controls.RoundButtonControl btnNextPeriod;
        private Dorrevia.HRV.PCToolUI.Controls.RoundButtonControl btnCancel;
        private Dorrevia.HRV.PCToolUI.Controls.RoundButtonControl btnOK;
        private TimeControl timeControl1;
    }
}
