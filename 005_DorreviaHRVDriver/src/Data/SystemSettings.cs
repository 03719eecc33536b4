using Dorrevia.HRV.Driver.DataPoint;

namespace Dorrevia.HRV.Driver.Data
{
	/// <summary>
	/// A collection of settings that comprise the model. These are values that can be set by the user in the main menu.
	/// </summary>
	/// <remarks>
	/// Do not confuse settings with configuration. Configuration contains setup information that is seldom changed (typically
	/// only at the installation).
	/// </remarks>
	public sealed class SystemSettings : DataPointList
	{
		internal SystemSettings()
		{
			Away = AddDataPoint("Away", AwaySettings.Empty);
			RunMode = AddDataPoint("Run mode", RunModeSettings.Default);
			RoomTemperature = AddIntDataPoint("Room temperature", DataPointUnit.Celsius);
			SupplyTemperature = AddIntDataPoint("Supply temperature", DataPointUnit.Celsius);
			BoostStatus = AddDataPoint("Boost status", OnOffStatus.Unknown);
			Boost = AddDataPoint("Boost", BoostSettings.Empty);
			BypassStatus = AddDataPoint("Bypass status", OnOffStatus.Unknown);
			Bypass = AddDataPoint("Bypass", BypassSettings.Empty);
			NightCoolingStatus = AddDataPoint("Night Cooling status", OnOffStatus.Unknown);
			ChangeBatteryLimit = AddIntDataPoint("Change battery limit", DataPointUnit.Percent);
			ChangeFilterLimit = AddIntDataPoint("Change filter limit", DataPointUnit.Percent);
			WeekdayProfile = AddDataPoint("Weekday profile", WeekProfile.Empty);
			WeekendProfile = AddDataPoint("Weekend profile", WeekProfile.Empty);
		}

		/// <summary>
		/// The Away settings. This is a built-in weekly timer that allows the user to define a timer interval.
		/// </summary>
		public GenericDataPoint<AwaySettings> Away { get; private set; }

		/// <summary>
		/// The run mode. This decides which programmed profile to run.
		/// </summary>
		public GenericDataPoint<RunModeSettings> RunMode { get; private set; }

		/// <summary>
		/// The room temperature set point.
		/// </summary>
		public IntDataPoint RoomTemperature { get; private set; }

		/// <summary>
		/// The supply temperature set point.
		/// </summary>
		public IntDataPoint SupplyTemperature { get; private set; }

		/// <summary>
		/// The boost status. 
		/// </summary>
		public GenericDataPoint<OnOffStatus> BoostStatus { get; private set; }

		/// <summary>
		/// The boost settings.
		/// </summary>
		public GenericDataPoint<BoostSettings> Boost { get; private set; }

		/// <summary>
		/// The bypass status.
		/// </summary>
		public GenericDataPoint<OnOffStatus> BypassStatus { get; private set; }

		/// <summary>
		/// The bypass settings.
		/// </summary>
		public GenericDataPoint<BypassSettings> Bypass { get; private set; }

		/// <summary>
		/// The night cooling status.
		/// </summary>
		public GenericDataPoint<OnOffStatus> NightCoolingStatus { get; private set; }

		/// <summary>
		/// The change battery limit.
		/// </summary>
		public IntDataPoint ChangeBatteryLimit { get; private set; }

		/// <summary>
		/// The change filer limit.
		/// </summary>
		public IntDataPoint ChangeFilterLimit { get; private set; }

		/// <summary>
		/// The weekday program. Containing hourly percentage settings of profile logic time channel.
		/// </summary>
		public GenericDataPoint<WeekProfile> WeekdayProfile { get; private set; }

		/// <summary>
		/// The weekend profile. Containing hourly percentage settings of profile logic time channel.
		/// </summary>
		public GenericDataPoint<WeekProfile> WeekendProfile { get; private set; }
	}
}
