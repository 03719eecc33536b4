namespace Dorrevia.HRV.PCToolUI.WeekPlanner
{
    partial class TimeControl
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(TimeControl));
            this.lblPeriod = new System.Windows.Forms.Label();
            this.toControl = new Dorrevia.HRV.PCToolUI.WeekPlanner.ValueInputControl();
            this.fromControl = new Dorrevia.HRV.PCToolUI.WeekPlanner.ValueInputControl();
            this.SuspendLayout();
            // 
            // lblPeriod
            // 
            resources.ApplyResources(this.lblPeriod, "lblPeriod");
            this.lblPeriod.Name = "lblPeriod";
            // 
            // toControl
            // 
            this.toControl.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.toControl, "toControl");
            this.toControl.Max = 0;
            this.toControl.Min = 0;
            this.toControl.Name = "toControl";
            this.toControl.ShowTime = false;
            this.toControl.Value = 0;
            // 
            // fromControl
            // 
            this.fromControl.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.fromControl, "fromControl");
            this.fromControl.Max = 0;
            this.fromControl.Min = 0;
            this.fromControl.Name = "fromControl";
            this.fromControl.ShowTime = false;
            this.fromControl.Value = 0;
            // 
            // TimeControl
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.Transparent;
            this.Controls.Add(this.lblPeriod);
            this.Controls.Add(this.toControl);
            this.Controls.Add(this.fromControl);
            resources.ApplyResources(this, "$this");
            this.Name = "TimeControl";
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label lblPeriod;
        private ValueInputControl toControl;
        private ValueInputControl fromControl;
    }
}
