namespace Dorrevia.HRV.PCToolUI.Service
{
	partial class ServiceMainControl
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
			if(disposing && (components != null))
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
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ServiceMainControl));
			this.lblGroupFanData = new System.Windows.Forms.Label();
			this.lblCurrentFanStepExtract = new System.Windows.Forms.Label();
			this.lblCurrentFanRPMExtract = new System.Windows.Forms.Label();
			this.lblCurrentFanStepSupply = new System.Windows.Forms.Label();
			this.lblCurrentFanRPMSupply = new System.Windows.Forms.Label();
			this.lblBasicStepExhaust = new System.Windows.Forms.Label();
			this.lblBasicStepSupply = new System.Windows.Forms.Label();
			this.lblGroupTemperatureAndThermalEfficiency = new System.Windows.Forms.Label();
			this.lblTotalRunningHours = new System.Windows.Forms.Label();
			this.lblActiveAlarms = new System.Windows.Forms.Label();
			this.lblAway = new System.Windows.Forms.Label();
			this.lblBoost = new System.Windows.Forms.Label();
			this.lblDefrostActive = new System.Windows.Forms.Label();
			this.lblMode = new System.Windows.Forms.Label();
			this.lblBypass = new System.Windows.Forms.Label();
			this.lblGroupStatus = new System.Windows.Forms.Label();
			this.lblRemainingFilterLife = new System.Windows.Forms.Label();
			this.lblGroupEvaluationOfDiagnosisData = new System.Windows.Forms.Label();
			this.lblGroupDeviceInfo = new System.Windows.Forms.Label();
			this.lblDeviceType = new System.Windows.Forms.Label();
			this.lblSerielNo = new System.Windows.Forms.Label();
			this.lblDeviceTypeValue = new System.Windows.Forms.Label();
			this.lblSerialNoValue = new System.Windows.Forms.Label();
			this.flowTempAndThermal = new System.Windows.Forms.FlowLayoutPanel();
			this.temperaturesAndThermalEfficiencyControl = new Dorrevia.HRV.PCToolUI.Service.TemperaturesAndThermalEfficiencyControl();
			this.roundPanelControl5 = new Dorrevia.HRV.PCToolUI.Controls.RoundPanelControl();
			this.lblBasicStepSupplyValue = new Dorrevia.HRV.PCToolUI.Controls.DataPointLabel();
			this.lblBasicStepExtractValue = new Dorrevia.HRV.PCToolUI.Controls.DataPointLabel();
			this.lblCurrentFanRPMSupplyValue = new Dorrevia.HRV.PCToolUI.Controls.DataPointLabel();
			this.lblCurrentFanStepSupplyValue = new Dorrevia.HRV.PCToolUI.Controls.DataPointLabel();
			this.lblCurrentFanRPMExtractValue = new Dorrevia.HRV.PCToolUI.Controls.DataPointLabel();
			this.lblCurrentFanStepExtractValue = new Dorrevia.HRV.PCToolUI.Controls.DataPointLabel();
			this.lblRemainingFilterLifeValue = new Dorrevia.HRV.PCToolUI.Controls.DataPointLabel();
			this.lblTotalRunningHoursValue = new Dorrevia.HRV.PCToolUI.Controls.DataPointLabel();
			this.lblActiveAlarmsValue = new Dorrevia.HRV.PCToolUI.Controls.DataPointLabel();
			this.lblAwayValue = new Dorrevia.HRV.PCToolUI.Controls.DataPointLabel();
			this.lblBoostValue = new Dorrevia.HRV.PCToolUI.Controls.DataPointLabel();
			this.lblDefrostActiveValue = new Dorrevia.HRV.PCToolUI.Controls.DataPointLabel();
			this.lblModeValue = new Dorrevia.HRV.PCToolUI.Controls.DataPointLabel();
			this.lblBypassValue = new Dorrevia.HRV.PCToolUI.Controls.DataPointLabel();
			this.roundPanelControl3 = new Dorrevia.HRV.PCToolUI.Controls.RoundPanelControl();
			this.roundPanelControl2 = new Dorrevia.HRV.PCToolUI.Controls.RoundPanelControl();
			this.roundPanelControl1 = new Dorrevia.HRV.PCToolUI.Controls.RoundPanelControl();
			this.btnShowAllParameters = new Dorrevia.HRV.PCToolUI.Controls.RoundButtonControl();
			this.guideControl = new Dorrevia.HRV.PCToolUI.Controls.GuideControl();
			this.roundPanelControl4 = new Dorrevia.HRV.PCToolUI.Controls.RoundPanelControl();
			this.flowTempAndThermal.SuspendLayout();
			this.SuspendLayout();
			// 
			// lblGroupFanData
			// 
			resources.ApplyResources(this.lblGroupFanData, "lblGroupFanData");
			this.lblGroupFanData.BackColor = System.Drawing.Color.Transparent;
			this.lblGroupFanData.Name = "lblGroupFanData";
			// 
			// lblCurrentFanStepExtract
			// 
			resources.ApplyResources(this.lblCurrentFanStepExtract, "lblCurrentFanStepExtract");
			this.lblCurrentFanStepExtract.Name = "lblCurrentFanStepExtract";
			// 
			// lblCurrentFanRPMExtract
			// 
			resources.ApplyResources(this.lblCurrentFanRPMExtract, "lblCurrentFanRPMExtract");
			this.lblCurrentFanRPMExtract.Name = "lblCurrentFanRPMExtract";
			// 
			// lblCurrentFanStepSupply
			// 
			resources.ApplyResources(this.lblCurrentFanStepSupply, "lblCurrentFanStepSupply");
			this.lblCurrentFanStepSupply.Name = "lblCurrentFanStepSupply";
			// 
			// lblCurrentFanRPMSupply
			// 
			resources.ApplyResources(this.lblCurrentFanRPMSupply, "lblCurrentFanRPMSupply");
			this.lblCurrentFanRPMSupply.Name = "lblCurrentFanRPMSupply";
			// 
			// lblBasicStepExhaust
			// 
			resources.ApplyResources(this.lblBasicStepExhaust, "lblBasicStepExhaust");
			this.lblBasicStepExhaust.Name = "lblBasicStepExhaust";
			// 
			// lblBasicStepSupply
			// 
			resources.ApplyResources(this.lblBasicStepSupply, "lblBasicStepSupply");
			this.lblBasicStepSupply.Name = "lblBasicStepSupply";
			// 
			// lblGroupTemperatureAndThermalEfficiency
			// 
			resources.ApplyResources(this.lblGroupTemperatureAndThermalEfficiency, "lblGroupTemperatureAndThermalEfficiency");
			this.lblGroupTemperatureAndThermalEfficiency.BackColor = System.Drawing.Color.Transparent;
			this.lblGroupTemperatureAndThermalEfficiency.Name = "lblGroupTemperatureAndThermalEfficiency";
			// 
			// lblTotalRunningHours
			// 
			resources.ApplyResources(this.lblTotalRunningHours, "lblTotalRunningHours");
			this.lblTotalRunningHours.Name = "lblTotalRunningHours";
			// 
			// lblActiveAlarms
			// 
			resources.ApplyResources(this.lblActiveAlarms, "lblActiveAlarms");
			this.lblActiveAlarms.Name = "lblActiveAlarms";
			// 
			// lblAway
			// 
			resources.ApplyResources(this.lblAway, "lblAway");
			this.lblAway.Name = "lblAway";
			// 
			// lblBoost
			// 
			resources.ApplyResources(this.lblBoost, "lblBoost");
			this.lblBoost.Name = "lblBoost";
			// 
			// lblDefrostActive
			// 
			resources.ApplyResources(this.lblDefrostActive, "lblDefrostActive");
			this.lblDefrostActive.Name = "lblDefrostActive";
			// 
			// lblMode
			// 
			resources.ApplyResources(this.lblMode, "lblMode");
			this.lblMode.Name = "lblMode";
			// 
			// lblBypass
			// 
			resources.ApplyResources(this.lblBypass, "lblBypass");
			this.lblBypass.Name = "lblBypass";
			// 
			// lblGroupStatus
			// 
			resources.ApplyResources(this.lblGroupStatus, "lblGroupStatus");
			this.lblGroupStatus.BackColor = System.Drawing.Color.Transparent;
			this.lblGroupStatus.Name = "lblGroupStatus";
			// 
			// lblRemainingFilterLife
			// 
			resources.ApplyResources(this.lblRemainingFilterLife, "lblRemainingFilterLife");
			this.lblRemainingFilterLife.Name = "lblRemainingFilterLife";
			// 
			// lblGroupEvaluationOfDiagnosisData
			// 
			resources.ApplyResources(this.lblGroupEvaluationOfDiagnosisData, "lblGroupEvaluationOfDiagnosisData");
			this.lblGroupEvaluationOfDiagnosisData.BackColor = System.Drawing.Color.Transparent;
			this.lblGroupEvaluationOfDiagnosisData.Name = "lblGroupEvaluationOfDiagnosisData";
			// 
			// lblGroupDeviceInfo
			// 
			resources.ApplyResources(this.lblGroupDeviceInfo, "lblGroupDeviceInfo");
			this.lblGroupDeviceInfo.BackColor = System.Drawing.Color.Transparent;
			this.lblGroupDeviceInfo.Name = "lblGroupDeviceInfo";
			// 
			// lblDeviceType
			// 
			resources.ApplyResources(this.lblDeviceType, "lblDeviceType");
			this.lblDeviceType.Name = "lblDeviceType";
			// 
			// lblSerielNo
			// 
			resources.ApplyResources(this.lblSerielNo, "lblSerielNo");
			this.lblSerielNo.Name = "lblSerielNo";
			// 
			// lblDeviceTypeValue
			// 
			resources.ApplyResources(this.lblDeviceTypeValue, "lblDeviceTypeValue");
			this.lblDeviceTypeValue.Name = "lblDeviceTypeValue";
			// 
			// lblSerialNoValue
			// 
			resources.ApplyResources(this.lblSerialNoValue, "lblSerialNoValue");
			this.lblSerialNoValue.Name = "lblSerialNoValue";
			// 
			// flowTempAndThermal
			// 
			resources.ApplyResources(this.flowTempAndThermal, "flowTempAndThermal");
			this.flowTempAndThermal.Controls.Add(this.temperaturesAndThermalEfficiencyControl);
			this.flowTempAndThermal.Name = "flowTempAndThermal";
			// 
			// temperaturesAndThermalEfficiencyControl
			// 
			resources.ApplyResources(this.temperaturesAndThermalEfficiencyControl, "temperaturesAndThermalEfficiencyControl");
			this.temperaturesAndThermalEfficiencyControl.Name = "temperaturesAndThermalEfficiencyControl";
			// 
			// roundPanelControl5
			// 
			this.roundPanelControl5.BackColor = System.Drawing.Color.Transparent;
			resources.ApplyResources(this.roundPanelControl5, "roundPanelControl5");
			this.roundPanelControl5.Name = "roundPanelControl5";
			this.roundPanelControl5.PenWidth = 2;
			// 
			// lblBasicStepSupplyValue
			// 
			resources.ApplyResources(this.lblBasicStepSupplyValue, "lblBasicStepSupplyValue");
			this.lblBasicStepSupplyValue.DataPoint = null;
			this.lblBasicStepSupplyValue.Name = "lblBasicStepSupplyValue";
			// 
			// lblBasicStepExtractValue
			// 
			resources.ApplyResources(this.lblBasicStepExtractValue, "lblBasicStepExtractValue");
			this.lblBasicStepExtractValue.DataPoint = null;
			this.lblBasicStepExtractValue.Name = "lblBasicStepExtractValue";
			// 
			// lblCurrentFanRPMSupplyValue
			// 
			resources.ApplyResources(this.lblCurrentFanRPMSupplyValue, "lblCurrentFanRPMSupplyValue");
			this.lblCurrentFanRPMSupplyValue.DataPoint = null;
			this.lblCurrentFanRPMSupplyValue.Name = "lblCurrentFanRPMSupplyValue";
			// 
			// lblCurrentFanStepSupplyValue
			// 
			resources.ApplyResources(this.lblCurrentFanStepSupplyValue, "lblCurrentFanStepSupplyValue");
			this.lblCurrentFanStepSupplyValue.DataPoint = null;
			this.lblCurrentFanStepSupplyValue.Name = "lblCurrentFanStepSupplyValue";
			// 
			// lblCurrentFanRPMExtractValue
			// 
			resources.ApplyResources(this.lblCurrentFanRPMExtractValue, "lblCurrentFanRPMExtractValue");
			this.lblCurrentFanRPMExtractValue.DataPoint = null;
			this.lblCurrentFanRPMExtractValue.Name = "lblCurrentFanRPMExtractValue";
			// 
			// lblCurrentFanStepExtractValue
			// 
			resources.ApplyResources(this.lblCurrentFanStepExtractValue, "lblCurrentFanStepExtractValue");
			this.lblCurrentFanStepExtractValue.DataPoint = null;
			this.lblCurrentFanStepExtractValue.Name = "lblCurrentFanStepExtractValue";
			// 
			// lblRemainingFilterLifeValue
			// 
			resources.ApplyResources(this.lblRemainingFilterLifeValue, "lblRemainingFilterLifeValue");
			this.lblRemainingFilterLifeValue.DataPoint = null;
			this.lblRemainingFilterLifeValue.Name = "lblRemainingFilterLifeValue";
			// 
			// lblTotalRunningHoursValue
			// 
			resources.ApplyResources(this.lblTotalRunningHoursValue, "lblTotalRunningHoursValue");
			this.lblTotalRunningHoursValue.DataPoint = null;
			this.lblTotalRunningHoursValue.Name = "lblTotalRunningHoursValue";
			// 
			// lblActiveAlarmsValue
			// 
			resources.ApplyResources(this.lblActiveAlarmsValue, "lblActiveAlarmsValue");
			this.lblActiveAlarmsValue.DataPoint = null;
			this.lblActiveAlarmsValue.Name = "lblActiveAlarmsValue";
			// 
			// lblAwayValue
			// 
			resources.ApplyResources(this.lblAwayValue, "lblAwayValue");
			this.lblAwayValue.DataPoint = null;
			this.lblAwayValue.Name = "lblAwayValue";
			// 
			// lblBoostValue
			// 
			resources.ApplyResources(this.lblBoostValue, "lblBoostValue");
			this.lblBoostValue.DataPoint = null;
			this.lblBoostValue.Name = "lblBoostValue";
			// 
			// lblDefrostActiveValue
			// 
			resources.ApplyResources(this.lblDefrostActiveValue, "lblDefrostActiveValue");
			this.lblDefrostActiveValue.DataPoint = null;
			this.lblDefrostActiveValue.Name = "lblDefrostActiveValue";
			// 
			// lblModeValue
			// 
			resources.ApplyResources(this.lblModeValue, "lblModeValue");
			this.lblModeValue.DataPoint = null;
			this.lblModeValue.Name = "lblModeValue";
			// 
			// lblBypassValue
			// 
			resources.ApplyResources(this.lblBypassValue, "lblBypassValue");
			this.lblBypassValue.DataPoint = null;
			this.lblBypassValue.Name = "lblBypassValue";
			// 
			// roundPanelControl3
			// 
			this.roundPanelControl3.BackColor = System.Drawing.Color.Transparent;
			resources.ApplyResources(this.roundPanelControl3, "roundPanelControl3");
			this.roundPanelControl3.Name = "roundPanelControl3";
			this.roundPanelControl3.PenWidth = 2;
			// 
			// roundPanelControl2
			// 
			this.roundPanelControl2.BackColor = System.Drawing.Color.Transparent;
			resources.ApplyResources(this.roundPanelControl2, "roundPanelControl2");
			this.roundPanelControl2.Name = "roundPanelControl2";
			this.roundPanelControl2.PenWidth = 2;
			// 
			// roundPanelControl1
			// 
			this.roundPanelControl1.BackColor = System.Drawing.Color.Transparent;
			resources.ApplyResources(this.roundPanelControl1, "roundPanelControl1");
			this.roundPanelControl1.Name = "roundPanelControl1";
			this.roundPanelControl1.PenWidth = 2;
			// 
			// btnShowAllParameters
			// 
			resources.ApplyResources(this.btnShowAllParameters, "btnShowAllParameters");
			this.btnShowAllParameters.Name = "btnShowAllParameters";
			this.btnShowAllParameters.Click += new System.EventHandler(this.btnShowAllParameters_Click);
			// 
			// guideControl
			// 
			this.guideControl.BackColor = System.Drawing.Color.Transparent;
			resources.ApplyResources(this.guideControl, "guideControl");
			this.guideControl.Name = "guideControl";
			// 
			// roundPanelControl4
			// 
			this.roundPanelControl4.BackColor = System.Drawing.Color.Transparent;
			resources.ApplyResources(this.roundPanelControl4, "roundPanelControl4");
			this.roundPanelControl4.Name = "roundPanelControl4";
			this.roundPanelControl4.PenWidth = 2;
			// 
			// ServiceMainControl
			// 
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
			this.Controls.Add(this.flowTempAndThermal);
			this.Controls.Add(this.lblSerialNoValue);
			this.Controls.Add(this.lblDeviceTypeValue);
			this.Controls.Add(this.lblSerielNo);
			this.Controls.Add(this.lblDeviceType);
			this.Controls.Add(this.lblGroupDeviceInfo);
			this.Controls.Add(this.roundPanelControl5);
			this.Controls.Add(this.lblBasicStepSupplyValue);
			this.Controls.Add(this.lblBasicStepExtractValue);
			this.Controls.Add(this.lblCurrentFanRPMSupplyValue);
			this.Controls.Add(this.lblCurrentFanStepSupplyValue);
			this.Controls.Add(this.lblCurrentFanRPMExtractValue);
			this.Controls.Add(this.lblCurrentFanStepExtractValue);
			this.Controls.Add(this.lblRemainingFilterLifeValue);
			this.Controls.Add(this.lblTotalRunningHoursValue);
			this.Controls.Add(this.lblActiveAlarmsValue);
			this.Controls.Add(this.lblAwayValue);
			this.Controls.Add(this.lblBoostValue);
			this.Controls.Add(this.lblDefrostActiveValue);
			this.Controls.Add(this.lblModeValue);
			this.Controls.Add(this.lblBypassValue);
			this.Controls.Add(this.lblGroupEvaluationOfDiagnosisData);
			this.Controls.Add(this.lblRemainingFilterLife);
			this.Controls.Add(this.lblTotalRunningHours);
			this.Controls.Add(this.lblActiveAlarms);
			this.Controls.Add(this.lblAway);
			this.Controls.Add(this.lblBoost);
			this.Controls.Add(this.lblDefrostActive);
			this.Controls.Add(this.lblMode);
			this.Controls.Add(this.lblBypass);
			this.Controls.Add(this.lblGroupStatus);
			this.Controls.Add(this.lblGroupTemperatureAndThermalEfficiency);
			this.Controls.Add(this.roundPanelControl3);
			this.Controls.Add(this.roundPanelControl2);
			this.Controls.Add(this.lblBasicStepSupply);
			this.Controls.Add(this.lblBasicStepExhaust);
			this.Controls.Add(this.lblCurrentFanRPMSupply);
			this.Controls.Add(this.lblCurrentFanStepSupply);
			this.Controls.Add(this.lblCurrentFanRPMExtract);
			this.Controls.Add(this.lblCurrentFanStepExtract);
			this.Controls.Add(this.lblGroupFanData);
			this.Controls.Add(this.roundPanelControl1);
			this.Controls.Add(this.btnShowAllParameters);
			this.Controls.Add(this.guideControl);
			this.Controls.Add(this.roundPanelControl4);
			resources.ApplyResources(this, "$this");
			this.Name = "ServiceMainControl";
			this.Load += new System.EventHandler(this.ServiceMainControl_Load);
			this.flowTempAndThermal.ResumeLayout(false);
			this.ResumeLayout(false);
			this.PerformLayout();

		}

		#endregion

		private Dorrevia.HRV.PCToolUI.Controls.RoundButtonControl btnShowAllParameters;
		private Dorrevia.HRV.PCToolUI.Controls.RoundPanelControl roundPanelControl1;
		private System.Windows.Forms.Label lblGroupFanData;
		private System.Windows.Forms.Label lblCurrentFanStepExtract;
		private System.Windows.Forms.Label lblCurrentFanRPMExtract;
		private System.Windows.Forms.Label lblCurrentFanStepSupply;
		private System.Windows.Forms.Label lblCurrentFanRPMSupply;
		private System.Windows.Forms.Label lblBasicStepExhaust;
		private System.Windows.Forms.Label lblBasicStepSupply;
		private Dorrevia.HRV.PCToolUI.Controls.RoundPanelControl roundPanelControl2;
		private Dorrevia.HRV.PCToolUI.Controls.RoundPanelControl roundPanelControl3;
		private System.Windows.Forms.Label lblGroupTemperatureAndThermalEfficiency;
		private System.Windows.Forms.Label lblTotalRunningHours;
		private System.Windows.Forms.Label lblActiveAlarms;
		private System.Windows.Forms.Label lblAway;
		private System.Windows.Forms.Label lblBoost;
		private System.Windows.Forms.Label lblDefrostActive;
		private System.Windows.Forms.Label lblMode;
		private System.Windows.Forms.Label lblBypass;
		private System.Windows.Forms.Label lblGroupStatus;
		private System.Windows.Forms.Label lblRemainingFilterLife;
		private Dorrevia.HRV.PCToolUI.Controls.RoundPanelControl roundPanelControl4;
		private System.Windows.Forms.Label lblGroupEvaluationOfDiagnosisData;

		private Dorrevia.HRV.PCToolUI.Controls.DataPointLabel lblRemainingFilterLifeValue;
		private Dorrevia.HRV.PCToolUI.Controls.DataPointLabel lblTotalRunningHoursValue;
		private Dorrevia.HRV.PCToolUI.Controls.DataPointLabel lblActiveAlarmsValue;
		private Dorrevia.HRV.PCToolUI.Controls.DataPointLabel lblAwayValue;
		private Dorrevia.HRV.PCToolUI.Controls.DataPointLabel lblBoostValue;
		private Dorrevia.HRV.PCToolUI.Controls.DataPointLabel lblDefrostActiveValue;
		private Dorrevia.HRV.PCToolUI.Controls.DataPointLabel lblModeValue;
		private Dorrevia.HRV.PCToolUI.Controls.DataPointLabel lblBypassValue;
		private Dorrevia.HRV.PCToolUI.Controls.DataPointLabel lblBasicStepSupplyValue;
		private Dorrevia.HRV.PCToolUI.Controls.DataPointLabel lblBasicStepExtractValue;
		private Dorrevia.HRV.PCToolUI.Controls.DataPointLabel lblCurrentFanRPMSupplyValue;
		private Dorrevia.HRV.PCToolUI.Controls.DataPointLabel lblCurrentFanStepSupplyValue;
		private Dorrevia.HRV.PCToolUI.Controls.DataPointLabel lblCurrentFanRPMExtractValue;
		private Dorrevia.HRV.PCToolUI.Controls.DataPointLabel lblCurrentFanStepExtractValue;
		private Dorrevia.HRV.PCToolUI.Controls.GuideControl guideControl;
		private Dorrevia.HRV.PCToolUI.Controls.RoundPanelControl roundPanelControl5;
		private System.Windows.Forms.Label lblGroupDeviceInfo;
		private System.Windows.Forms.Label lblDeviceType;
		private System.Windows.Forms.Label lblSerielNo;
		private System.Windows.Forms.Label lblDeviceTypeValue;
		private System.Windows.Forms.Label lblSerialNoValue;
		private System.Windows.Forms.FlowLayoutPanel flowTempAndThermal;
		private TemperaturesAndThermalEfficiencyControl temperaturesAndThermalEfficiencyControl;

	}
}
