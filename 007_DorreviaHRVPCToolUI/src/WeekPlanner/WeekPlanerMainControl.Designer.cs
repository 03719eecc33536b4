namespace Dorrevia.HRV.PCToolUI.WeekPlanner
{
    partial class WeekPlanerMainControl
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
            this.weekPlannerControl = new Dorrevia.HRV.PCToolUI.WeekPlanner.WeekPlannerControl();
            this.weekPlannerDaySelectionControl = new Dorrevia.HRV.PCToolUI.WeekPlanner.WeekPlannerDaySelectionControl();
            this.SuspendLayout();
            // 
            // weekPlannerControl
            // 
            this.weekPlannerControl.BackColor = System.Drawing.Color.Transparent;
            this.weekPlannerControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.weekPlannerControl.Location = new System.Drawing.Point(0, 0);
            this.weekPlannerControl.Mode = Dorrevia.HRV.PCToolUI.WeekPlanner.WeekPlannerDaySelectionControl.WeekPlannerMode.Weekdays;
            this.weekPlannerControl.Name = "weekPlannerControl";
            this.weekPlannerControl.Size = new System.Drawing.Size(742, 404);
            this.weekPlannerControl.TabIndex = 1;
            this.weekPlannerControl.Visible = false;
            // 
            // weekPlannerDaySelectionControl
            // 
            this.weekPlannerDaySelectionControl.BackColor = System.Drawing.Color.Transparent;
            this.weekPlannerDaySelectionControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.weekPlannerDaySelectionControl.Location = new System.Drawing.Point(0, 0);
            this.weekPlannerDaySelectionControl.Name = "weekPlannerDaySelectionControl";
            this.weekPlannerDaySelectionControl.Size = new System.Drawing.Size(742, 404);
            this.weekPlannerDaySelectionControl.TabIndex = 0;
            // 
            // WeekPlanerMainControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.Transparent;
            this.Controls.Add(this.weekPlannerControl);
            this.Controls.Add(this.weekPlannerDaySelectionControl);
            this.Name = "WeekPlanerMainControl";
            this.Size = new System.Drawing.Size(742, 404);
            this.Load += new System.EventHandler(this.WeekPlanerMainControl_Load);
            this.ResumeLayout(false);

        }

        #endregion

        private WeekPlannerDaySelectionControl weekPlannerDaySelectionControl;
        private WeekPlannerControl weekPlannerControl;
    }
}
