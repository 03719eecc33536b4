namespace Dorrevia.HRV.PCToolUI.WeekPlanner
{
    partial class HomeSettingControl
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(HomeSettingControl));
            this.btnOK = new Dorrevia.HRV.PCToolUI.Controls.RoundButtonControl();
            this.btnCancel = new Dorrevia.HRV.PCToolUI.Controls.RoundButtonControl();
            this.btnNextPeriod = new Dorrevia.HRV.PCToolUI.Controls.RoundButtonControl();
            this.miniWeekControl = new Dorrevia.HRV.PCToolUI.WeekPlanner.MiniWeekControl();
            this.noPeronsControl = new ValueInputControl();
            this.label1 = new System.Windows.Forms.Label();
            this.timeControl1 = new TimeControl();
            this.SuspendLayout();
            // 
            // btnOK
            // 
            resources.ApplyResources(this.btnOK, "btnOK");
            this.btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnOK.Name = "btnOK";
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // btnCancel
            // 
            resources.ApplyResources(this.btnCancel, "btnCancel");
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Name = "btnCancel";
            // 
            // btnNextPeriod
            // 
            resources.ApplyResources(this.btnNextPeriod, "btnNextPeriod");
            this.btnNextPeriod.Name = "btnNextPeriod";
            this.btnNextPeriod.Click += new System.EventHandler(this.btnNextPeriod_Click);
            // 
            // miniWeekControl
            // 
            this.miniWeekControl.BackColor = System.Drawing.Color.Transparent;
            this.miniWeekControl.HourMarkType = HourMarkType.Number;
            resources.ApplyResources(this.miniWeekControl, "miniWeekControl");
            this.miniWeekControl.Name = "miniWeekControl";
            // 
            // noPeronsControl
            // 
            this.noPeronsControl.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.noPeronsControl, "noPeronsControl");
            this.noPeronsControl.Max = 0;
            this.noPeronsControl.Min = 0;
            this.noPeronsControl.Name = "noPeronsControl";
            this.noPeronsControl.ShowTime = false;
            this.noPeronsControl.Value = 0;
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // timeControl1
            // 
            this.timeControl1.BackColor = System.Drawing.Color.Transparent;
            this.timeControl1.End = 0;
            resources.ApplyResources(this.timeControl1, "timeControl1");
            this.timeControl1.Name = "timeControl1";
            this.timeControl1.Start = 0;
            // 
            // HomeSettingControl
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.Transparent;
            this.Controls.Add(this.timeControl1);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.noPeronsControl);
            this.Controls.Add(this.miniWeekControl);
            this.Controls.Add(this.btnNextPeriod);
            this.Controls.Add(this.btnCancel);
            resources.ApplyResources(this, "$this");
            this.Name = "HomeSettingControl";
            this.Load += new System.EventHandler(this.HomeSettingControl_Load);
            this.Controls.SetChildIndex(this.btnCancel, 0);
            this.Controls.SetChildIndex(this.btnNextPeriod, 0);
            this.Controls.SetChildIndex(this.miniWeekControl, 0);
            this.Controls.SetChildIndex(this.noPeronsControl, 0);
            this.Controls.SetChildIndex(this.btnOK, 0);
            this.Controls.SetChildIndex(this.label1, 0);
            this.Controls.SetChildIndex(this.timeControl1, 0);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion

        private Dorrevia.HRV.PCToolUI.Controls.RoundButtonControl btnOK;
        private Dorrevia.HRV.PCToolUI.Controls.RoundButtonControl btnCancel;
        private Dorrevia.HRV.PCToolUI.Controls.RoundButtonControl btnNextPeriod;
        private MiniWeekControl miniWeekControl;
        private ValueInputControl noPeronsControl;
        private System.Windows.Forms.Label label1;
        private TimeControl timeControl1;
    }
}
