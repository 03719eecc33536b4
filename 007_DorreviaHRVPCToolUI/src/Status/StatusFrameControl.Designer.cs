namespace Dorrevia.HRV.PCToolUI.Status
{
    partial class StatusFrameControl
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
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(StatusFrameControl));
            this.lblStatus = new System.Windows.Forms.Label();
            this.lblFanSpeed = new System.Windows.Forms.Label();
            this.lblFilterLife = new System.Windows.Forms.Label();
            this.lblPower = new System.Windows.Forms.Label();
            this.toolTip = new System.Windows.Forms.ToolTip(this.components);
            this.pnlHideBatteri = new System.Windows.Forms.Panel();
            this.statusIconsControl1 = new Dorrevia.HRV.PCToolUI.Status.StatusIconsControl();
            this.batteryLifeControl = new Dorrevia.HRV.PCToolUI.RemainingLifeControl();
            this.filterLifeControl = new Dorrevia.HRV.PCToolUI.RemainingLifeControl();
            this.fanSpeedControl = new Dorrevia.HRV.PCToolUI.FanSpeedControl();
            this.SuspendLayout();
            // 
            // lblStatus
            // 
            this.lblStatus.ForeColor = System.Drawing.Color.White;
            resources.ApplyResources(this.lblStatus, "lblStatus");
            this.lblStatus.Name = "lblStatus";
            // 
            // lblFanSpeed
            // 
            this.lblFanSpeed.ForeColor = System.Drawing.Color.White;
            resources.ApplyResources(this.lblFanSpeed, "lblFanSpeed");
            this.lblFanSpeed.Name = "lblFanSpeed";
            // 
            // lblFilterLife
            // 
            this.lblFilterLife.ForeColor = System.Drawing.Color.White;
            resources.ApplyResources(this.lblFilterLife, "lblFilterLife");
            this.lblFilterLife.Name = "lblFilterLife";
            // 
            // lblPower
            // 
            this.lblPower.ForeColor = System.Drawing.Color.White;
            resources.ApplyResources(this.lblPower, "lblPower");
            this.lblPower.Name = "lblPower";
            // 
            // toolTip
            // 
            this.toolTip.AutoPopDelay = 60000;
            this.toolTip.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(73)))), ((int)(((byte)(153)))));
            this.toolTip.ForeColor = System.Drawing.Color.White;
            this.toolTip.InitialDelay = 500;
            this.toolTip.IsBalloon = true;
            this.toolTip.ReshowDelay = 100;
            // 
            // pnlHideBatteri
            // 
            this.pnlHideBatteri.BackColor = System.Drawing.Color.White;
            resources.ApplyResources(this.pnlHideBatteri, "pnlHideBatteri");
            this.pnlHideBatteri.Name = "pnlHideBatteri";
            // 
            // statusIconsControl1
            // 
            this.statusIconsControl1.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.statusIconsControl1, "statusIconsControl1");
            this.statusIconsControl1.Name = "statusIconsControl1";
            this.statusIconsControl1.ShowAfterheater = false;
            this.statusIconsControl1.ShowAlarm = false;
            this.statusIconsControl1.ShowAway = false;
            this.statusIconsControl1.ShowBoost = false;
            this.statusIconsControl1.ShowBypass = false;
            this.statusIconsControl1.ShowDefrost = false;
            this.statusIconsControl1.ShowElectricPreHeater = false;
            this.statusIconsControl1.ShowGeoPreheat = false;
            this.statusIconsControl1.ShowRunMode = Dorrevia.HRV.Driver.Data.RunMode.Unknown;
            // 
            // batteryLifeControl
            // 
            this.batteryLifeControl.BatteryIndicator = true;
            resources.ApplyResources(this.batteryLifeControl, "batteryLifeControl");
            this.batteryLifeControl.Name = "batteryLifeControl";
            this.batteryLifeControl.MouseEnter += new System.EventHandler(this.Control_MouseEnter);
            // 
            // filterLifeControl
            // 
            this.filterLifeControl.BatteryIndicator = false;
            resources.ApplyResources(this.filterLifeControl, "filterLifeControl");
            this.filterLifeControl.Name = "filterLifeControl";
            this.filterLifeControl.MouseEnter += new System.EventHandler(this.Control_MouseEnter);
            // 
            // fanSpeedControl
            // 
            resources.ApplyResources(this.fanSpeedControl, "fanSpeedControl");
            this.fanSpeedControl.Name = "fanSpeedControl";
            this.fanSpeedControl.MouseEnter += new System.EventHandler(this.Control_MouseEnter);
            // 
            // StatusFrameControl
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.Transparent;
            this.BackgroundImage = global::Dorrevia.HRV.PCToolUI.Properties.Resources.Vinduer_samlet;
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this.statusIconsControl1);
            this.Controls.Add(this.batteryLifeControl);
            this.Controls.Add(this.filterLifeControl);
            this.Controls.Add(this.fanSpeedControl);
            this.Controls.Add(this.lblPower);
            this.Controls.Add(this.lblFilterLife);
            this.Controls.Add(this.lblFanSpeed);
            this.Controls.Add(this.lblStatus);
            this.Controls.Add(this.pnlHideBatteri);
            this.DoubleBuffered = true;
            this.Name = "StatusFrameControl";
            this.Load += new System.EventHandler(this.StatusFrameControl_Load);
            this.VisibleChanged += new System.EventHandler(this.StatusFrameControl_VisibleChanged);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
        private System.Windows.Forms.Label lblStatus;
        private System.Windows.Forms.Label lblFanSpeed;
        private System.Windows.Forms.Label lblFilterLife;
        private System.Windows.Forms.Label lblPower;
        private FanSpeedControl fanSpeedControl;
        private RemainingLifeControl filterLifeControl;
        private RemainingLifeControl batteryLifeControl;
        private System.Windows.Forms.ToolTip toolTip;
        private StatusIconsControl statusIconsControl1;
        private System.Windows.Forms.Panel pnlHideBatteri;
    }
}
