/*
 * Builds the service page: fixed labels show the unit's live readings, and a guide panel gives
 * advice worked out from those readings. The Load handler binds each value label to its device
 * data point and fills the guide with every advice text. The host's PageSelected setter calls
 * UpdateValues, which fills in the device type and serial number, clears the guide and adds only
 * the advice that matches the current readings. All data comes from DeviceMgr.Current. That object
 * must exist by the time the control loads or is selected.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Dorrevia.HRV.Driver.Data;
using Dorrevia.HRV.PCTool;
using Dorrevia.HRV.Resources.strings;

using SELTEVIA.Util.Logging;


namespace Dorrevia.HRV.PCToolUI.Service
{
    using Service = Dorrevia.HRV.Resources.strings.Service;

	/// <summary>
	/// Service tab page
	/// </summary>
	public partial class ServiceMainControl : UserControl, IPageControl
	{
		#region members

		private ILog m_log;

		#endregion

		/// <summary>
		/// Constructor
		/// </summary>
		public ServiceMainControl()
		{
			m_log = LogManager.GetLogger(this);

			// The controls are created here, so this call must come before the font assignments
			// below; otherwise those fields would still be null.
			InitializeComponent();

			this.guideControl.Font = GDI.FONT_SMALL_TEXT;
			this.lblActiveAlarms.Font = GDI.FONT_SMALL_TEXT;
			this.lblActiveAlarmsValue.Font = GDI.FONT_SMALL_TEXT;
			this.lblAway.Font = GDI.FONT_SMALL_TEXT;
			this.lblAwayValue.Font = GDI.FONT_SMALL_TEXT;
			this.lblBasicStepExhaust.Font = GDI.FONT_SMALL_TEXT;
			this.lblBasicStepExtractValue.Font = GDI.FONT_SMALL_TEXT;
			this.lblBasicStepSupply.Font = GDI.FONT_SMALL_TEXT;
			this.lblBasicStepSupplyValue.Font = GDI.FONT_SMALL_TEXT;
			this.lblBoost.Font = GDI.FONT_SMALL_TEXT;
			this.lblBoostValue.Font = GDI.FONT_SMALL_TEXT;
			this.lblBypass.Font = GDI.FONT_SMALL_TEXT;
			this.lblBypassValue.Font = GDI.FONT_SMALL_TEXT;
			this.lblCurrentFanRPMExtract.Font = GDI.FONT_SMALL_TEXT;
			this.lblCurrentFanRPMExtractValue.Font = GDI.FONT_SMALL_TEXT;
			this.lblCurrentFanRPMSupply.Font = GDI.FONT_SMALL_TEXT;
			this.lblCurrentFanRPMSupplyValue.Font = GDI.FONT_SMALL_TEXT;
            this.lblCurrentFanStepExtract.Font = GDI.FONT_SMALL_TEXT;
            this.lblCurrentFanStepExtractValue.Font = GDI.FONT_SMALL_TEXT;
            this.lblCurrentFanStepSupply.Font = GDI.FONT_SMALL_TEXT;
            this.lblCurrentFanStepSupplyValue.Font = GDI.FONT_SMALL_TEXT;
			this.lblDefrostActive.Font = GDI.FONT_SMALL_TEXT;
			this.lblDefrostActiveValue.Font = GDI.FONT_SMALL_TEXT;
			this.lblDeviceType.Font = GDI.FONT_SMALL_TEXT;
			this.lblDeviceTypeValue.Font = GDI.FONT_SMALL_TEXT;
			this.lblGroupDeviceInfo.Font = GDI.FONT_LABEL_BOLD_TEXT;
			this.lblGroupEvaluationOfDiagnosisData.Font = GDI.FONT_LABEL_BOLD_TEXT;
			this.lblGroupFanData.Font = GDI.FONT_LABEL_BOLD_TEXT;
			this.lblGroupStatus.Font = GDI.FONT_LABEL_BOLD_TEXT;
			this.lblGroupTemperatureAndThermalEfficiency.Font = GDI.FONT_LABEL_BOLD_TEXT;
			this.lblMode.Font = GDI.FONT_SMALL_TEXT;
			this.lblModeValue.Font = GDI.FONT_SMALL_TEXT;
			this.lblRemainingFilterLife.Font = GDI.FONT_SMALL_TEXT;
			this.lblRemainingFilterLifeValue.Font = GDI.FONT_SMALL_TEXT;
			this.lblRemainingFilterLifeValue.Font = GDI.FONT_SMALL_TEXT;
			this.lblSerialNoValue.Font = GDI.FONT_SMALL_TEXT;
			this.lblSerielNo.Font = GDI.FONT_SMALL_TEXT;
			this.lblTotalRunningHours.Font = GDI.FONT_SMALL_TEXT;
			this.lblTotalRunningHoursValue.Font = GDI.FONT_SMALL_TEXT;
			this.temperaturesAndThermalEfficiencyControl.Font = GDI.FONT_SMALL_TEXT;

		}

		/// <summary>
		/// Init guide texts
		/// </summary>
		private void ServiceMainControl_Load(object sender, EventArgs e)
		{
			// Each DataPointLabel is given its data point once, in Load, so DeviceMgr.Current must
			// already be set when the control is first shown.
			lblCurrentFanStepExtractValue.DataPoint = DeviceMgr.Current.SystemStatus.FanCurrentExtractStep;
			lblCurrentFanRPMExtractValue.DataPoint = DeviceMgr.Current.SystemStatus.FanCurrentExtractSpeed;
			lblCurrentFanStepSupplyValue.DataPoint = DeviceMgr.Current.SystemStatus.FanCurrentSupplyStep;
			lblCurrentFanRPMSupplyValue.DataPoint = DeviceMgr.Current.SystemStatus.FanCurrentSupplySpeed;
			lblBasicStepExtractValue.DataPoint = DeviceMgr.Current.SystemConfiguration.BasicExtractStep;
			lblBasicStepSupplyValue.DataPoint = DeviceMgr.Current.SystemConfiguration.BasicSupplyStep;
			lblModeValue.DataPoint = DeviceMgr.Current.SystemStatus.RunMode;
			lblBypassValue.DataPoint = DeviceMgr.Current.SystemSettings.BypassStatus;
			lblRemainingFilterLifeValue.DataPoint = DeviceMgr.Current.SystemStatus.RemainingFilterLife;
			lblTotalRunningHoursValue.DataPoint = DeviceMgr.Current.SystemStatus.TotalRunningHours;
			lblActiveAlarmsValue.DataPoint = DeviceMgr.Current.SystemStatus.AlarmActive;
			lblAwayValue.DataPoint = DeviceMgr.Current.SystemStatus.AwayPeriodActive;
			lblBoostValue.DataPoint = DeviceMgr.Current.SystemSettings.BoostStatus;
			lblDefrostActiveValue.DataPoint = DeviceMgr.Current.SystemStatus.DefrostActive;
			
			// Until the page is first selected, the guide shows every advice text, each pair
			// followed by a separator line; diagRole3c is not among them. UpdateValues later
			// clears all of this.
			guideControl.AddText(Service.diagRole1a);
			guideControl.AddText(Service.diagRole1b);
			guideControl.AddLine();

			guideControl.AddText(Service.diagRole2a);
			guideControl.AddText(Service.diagRole2b);
			guideControl.AddLine();

			guideControl.AddText(Service.diagRole3a);
			guideControl.AddText(Service.diagRole3b);
			guideControl.AddLine();

			guideControl.AddText(Service.diagRole4a);
			guideControl.AddText(Service.diagRole4b);
			guideControl.AddText(Service.diagRole4c);
		}

		/// <summary>
		/// Update control
		/// </summary>
		private void UpdateValues()
		{
			bool fanStepLessThanBasicMessageActive = false;
			bool fanStepHigherOrEqualThanBasicMessageActive = false;
			bool temperatureDeviationMessageActive = false;
			bool noTemperatureDeviationMessageActive = false;
			bool thermalEfficiencyLowerMessageActive = false;
			bool thermalEfficiencyHigherMessageActive = false;
			bool bypassDeactivatedMessageActive = false;


			// Each reading is taken as a Value plus an IsValid flag. The temperature, efficiency
			// and filter advice below is given only when the matching flag is true.
			Dorrevia.HRV.Driver.Data.SystemStatus systemStatus = DeviceMgr.Current.SystemStatus;
			Dorrevia.HRV.Driver.Data.SystemConfiguration systemConfiguration = DeviceMgr.Current.SystemConfiguration;

			int basicExtractStep = systemConfiguration.BasicExtractStep.Value;
			bool basicExtractStepIsValid = systemConfiguration.BasicExtractStep.IsValid;

			int basicSupplyStep = systemConfiguration.BasicSupplyStep.Value;
			bool basicSupplyStepIsValid = systemConfiguration.BasicSupplyStep.IsValid;

			double outdoorTemperature = systemStatus.OutdoorTemperature.Value;
			bool outdoorTemperatureIsValid = systemStatus.OutdoorTemperature.IsValid;

			double roomTemperature = systemStatus.RoomTemperature.Value;
			bool roomTemperatureIsValid = systemStatus.RoomTemperature.IsValid;

			double extractTemperature = systemStatus.ExtractTemperature.Value;
			bool extractTemperatureIsValid = systemStatus.ExtractTemperature.IsValid;

			double thermalEfficiency = systemStatus.ApparentThermalEfficiency.Value;
			bool thermalEfficiencyIsValid = systemStatus.ApparentThermalEfficiency.IsValid;

			int remainingFilterLife = systemStatus.RemainingFilterLife.Value;
			bool remainingFilterLifeIsValid = systemStatus.RemainingFilterLife.IsValid;

			// An open bypass reads OnOffStatus.On; that case selects diagRole3c further down.
			bool bypassIsOpen = DeviceMgr.Current.SystemSettings.BypassStatus.Value == OnOffStatus.On;

			// The device type and serial number are set only here, so they keep their designer
			// text until the page is first selected.
			lblDeviceTypeValue.Text = Formatter.ToString(DeviceMgr.Current.DeviceInfo.UnitID);
			lblSerialNoValue.Text = DeviceMgr.Current.DeviceInfo.UnitSerialNumber;



			// The guide is rebuilt from scratch on each call, so advice from an earlier selection
			// never builds up.
			guideControl.Clear();

			// Only the exact pair extract 60 and supply 55 gives diagRole1a; any other pair, such
			// as 60 and 50, gives diagRole1b.
			if(basicExtractStep == 60 && basicSupplyStep == 55)
			{
				fanStepHigherOrEqualThanBasicMessageActive = true;
				guideControl.AddText(Service.diagRole1a);
			}
			else
			{
				fanStepLessThanBasicMessageActive = true;
				guideControl.AddText(Service.diagRole1b);
			}

			// One of the two branches above always sets its flag, so this separator is always
			// added.
			if(fanStepLessThanBasicMessageActive || fanStepHigherOrEqualThanBasicMessageActive)
			{
				guideControl.AddLine();
			}

			if(roomTemperatureIsValid)
			{
				if(extractTemperatureIsValid)
				{
					// The difference is room minus extract: 22.0 and 18.5 give 3.5, which is at
					// least 3.0, so diagRole2a; 22.0 and 23.0 give -1.0, so diagRole2b. If the
					// difference is NaN, neither test holds and no text or line is added.
					if(roomTemperature - extractTemperature >= 3.0)
					{
						temperatureDeviationMessageActive = true;
						guideControl.AddText(Service.diagRole2a);
					}
					else if(roomTemperature - extractTemperature < 3.0)
					{
						noTemperatureDeviationMessageActive = true;
						guideControl.AddText(Service.diagRole2b);
					}
					if(temperatureDeviationMessageActive || noTemperatureDeviationMessageActive)
					{
						guideControl.AddLine();
					}
				}
			}

			// The bypass check comes first: when it is true, the efficiency is not checked at all.
			if(bypassIsOpen)
			{
				bypassDeactivatedMessageActive = true;
				guideControl.AddText(Service.diagRole3c);
			}
			else if(thermalEfficiencyIsValid)
			{
				if(outdoorTemperatureIsValid)
				{
					double thermalEfficiencyMinValue;
					// The lower limit depends on outdoor temperature. At 3.0 °C the limit is 84,
					// so an efficiency of 82 gives diagRole3a; at 5.0 °C or above the limit is 80,
					// so the same 82 gives diagRole3b.
					if(outdoorTemperature < 5.0)
					{
						thermalEfficiencyMinValue = 84.0;
					}
					else //GA >= 5.0
					{
						thermalEfficiencyMinValue = 80.0;
					}

					if(thermalEfficiency < thermalEfficiencyMinValue)
					{
						thermalEfficiencyLowerMessageActive = true;
						guideControl.AddText(Service.diagRole3a);
					}
					else
					{
						thermalEfficiencyHigherMessageActive = true;
						guideControl.AddText(Service.diagRole3b);
					}
				}
			}

			// If the bypass is not open and either the efficiency or the outdoor temperature is
			// invalid, no thermal text is added, and this skips the separator too.
			if(thermalEfficiencyLowerMessageActive || thermalEfficiencyHigherMessageActive || bypassDeactivatedMessageActive)
			{
				guideControl.AddLine();
			}


			if(remainingFilterLifeIsValid)
			{
				// Filter life is an int, so the three ranges cover every value: 0 or 1 (or below)
				// gives diagRole4a, 2 to 9 gives diagRole4b, and 10 or more gives diagRole4c.
				if(remainingFilterLife <= 1)
				{
					guideControl.AddText(Service.diagRole4a);
				}
				else if(remainingFilterLife > 1 && remainingFilterLife < 10)
				{
					guideControl.AddText(Service.diagRole4b);
				}
				else if(remainingFilterLife >= 10)
				{
					guideControl.AddText(Service.diagRole4c);
				}
			}

			// This blank entry is added even when the filter reading is invalid, so the guide
			// always ends with it.
			guideControl.AddText(" ");
		}

		/// <summary>
		/// Shows All Parameters
		/// </summary>
		private void btnShowAllParameters_Click(object sender, EventArgs e)
		{
			// Each click opens a new modeless window, so several parameter lists can be open at
			// once.
			ParametersForm p = new ParametersForm();
			p.Show();
		}

		#region IPageControl

		public string PageCaption
		{
			get { return Service.TapCaption; }

		}

		public System.Windows.Forms.Control PageControl
		{
			get { return this; }

		}

		public bool PageSelected
		{
			// The assigned value is ignored; setting it to true or false both rebuild the page
			// from the current device data.
			set { this.UpdateValues(); }

		}

		public void ResetPage()
		{

		}

		public void StopPage()
		{	

		}

		#endregion
	}
}
