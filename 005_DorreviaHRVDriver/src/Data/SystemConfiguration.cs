using Dorrevia.HRV.Driver.DataPoint;

namespace Dorrevia.HRV.Driver.Data
{
	/// <summary>
	/// A collection of data points that contain the system's configuration. Configuration information is mostly information
	/// about capability, such as whether the system supports setting of room temperature, and min/max temperatures, but also
	/// other non-status information.
	/// </summary>
	public sealed class SystemConfiguration : DataPointList
	{
		internal SystemConfiguration()
		{
			CanSetRoomTemperature = AddDataPoint("Room temperature - Can set", YesNoStatus.Unknown);
			RoomTemperatureMin = AddIntDataPoint("Room temperature - Min", DataPointUnit.Celsius);
			RoomTemperatureMax = AddIntDataPoint("Room temperature - Max", DataPointUnit.Celsius);
			CanSetSupplyTemperature = AddDataPoint("Supply temperature - Can set", YesNoStatus.Unknown);
			SupplyTemperatureMin = AddIntDataPoint("Supply temperature - Min", DataPointUnit.Celsius);
			SupplyTemperatureMax = AddIntDataPoint("Supply temperature - Max", DataPointUnit.Celsius);
			BypassExists = AddDataPoint("Bypass exists", YesNoStatus.Unknown);
			BypassRoomTemperatureMin = AddIntDataPoint("Bypass room temperature - Min", DataPointUnit.Celsius);
			BypassRoomTemperatureMax = AddIntDataPoint("Bypass room temperature - Max", DataPointUnit.Celsius);
			BypassOutdoorTemperatureMin = AddIntDataPoint("Bypass outdoor temperature - Min", DataPointUnit.Celsius);
			BypassOutdoorTemperatureMax = AddIntDataPoint("Bypass outdoor temperature - Max", DataPointUnit.Celsius);
			BypassTimerMin = AddIntDataPoint("Bypass timer - Min", DataPointUnit.Hours);
			BypassTimerMax = AddIntDataPoint("Bypass timer - Max", DataPointUnit.Hours);
			BoostTimerMin = AddIntDataPoint("Boost timer - Min", DataPointUnit.Hours);
			BoostTimerMax = AddIntDataPoint("Boost timer - Max", DataPointUnit.Hours);
			MaxBoostStepMin = AddIntDataPoint("Max boost step - Min", DataPointUnit.None);
			MaxBoostStepMax = AddIntDataPoint("Max boost step - Max", DataPointUnit.None);
			NightCoolingExists = AddDataPoint("Cooling exists", YesNoStatus.Unknown);
			BasicStep = AddIntDataPoint("Basic step", DataPointUnit.None);
			BasicSupplyStep = AddIntDataPoint("Basic supply step", DataPointUnit.Percent);
			BasicExtractStep = AddIntDataPoint("Basic extract step", DataPointUnit.Percent);
		}

		/// <summary>
		/// Whether the unit has a bypass unit.
		/// </summary>
		public GenericDataPoint<YesNoStatus> BypassExists { get; private set; }

		/// <summary>
		/// Whether the unit supports setting the room temperature.
		/// </summary>
		public GenericDataPoint<YesNoStatus> CanSetRoomTemperature { get; private set; }

		/// <summary>
		/// Whether the unit supports setting the supply temperature.
		/// </summary>
		public GenericDataPoint<YesNoStatus> CanSetSupplyTemperature { get; private set; }

		/// <summary>
		/// The minimum room temperature setting.
		/// </summary>
		public IntDataPoint RoomTemperatureMin { get; private set; }

		/// <summary>
		/// The maximum room temperature setting.
		/// </summary>
		public IntDataPoint RoomTemperatureMax { get; private set; }

		/// <summary>
		/// The minimum supply temperature setting.
		/// </summary>
		public IntDataPoint SupplyTemperatureMin { get; private set; }

		/// <summary>
		/// The maximum supply temperature setting.
		/// </summary>
		public IntDataPoint SupplyTemperatureMax { get; private set; }

		/// <summary>
		/// The minimum room temperature for the bypass function.
		/// </summary>
		public IntDataPoint BypassRoomTemperatureMin { get; private set; }

		/// <summary>
		/// The maximum room temperature for the bypass function.
		/// </summary>
		public IntDataPoint BypassRoomTemperatureMax { get; private set; }

		/// <summary>
		/// The minimum outdoor temperature for the bypass function.
		/// </summary>
		public IntDataPoint BypassOutdoorTemperatureMin { get; private set; }

		/// <summary>
		/// The maximum outdoor temperature for the bypass function.
		/// </summary>
		public IntDataPoint BypassOutdoorTemperatureMax { get; private set; }

		/// <summary>
		/// The minimum time for the bypass function.
		/// </summary>
		public IntDataPoint BypassTimerMin { get;  private set; }

		/// <summary>
		/// The maximum time for the bypass function.
		/// </summary>
		public IntDataPoint BypassTimerMax { get; private set; }

		/// <summary>
		/// The minimum time for the boost function.
		/// </summary>
		public IntDataPoint BoostTimerMin { get; private set; }

		/// <summary>
		/// The maximum time for the boost function.
		/// </summary>
		public IntDataPoint BoostTimerMax { get; private set; }

		/// <summary>
		/// The minimum fan step allowed in boost mode.
		/// </summary>
		public IntDataPoint MaxBoostStepMin { get; private set; }

		/// <summary>
		/// The maximum fan step allowed in boost mode.
		/// </summary>
		public IntDataPoint MaxBoostStepMax { get; private set; }

		/// <summary>
		/// Whether the unit has night cooling.
		/// </summary>
		public GenericDataPoint<YesNoStatus> NightCoolingExists { get; private set; }

		/// <summary>
		/// The basic step.
		/// </summary>
		public IntDataPoint BasicStep { get; private set; }

		/// <summary>
		/// The basic supply step.
		/// </summary>
		public IntDataPoint BasicSupplyStep { get; private set; }

		/// <summary>
		/// The basic extract step.
		/// </summary>
		public IntDataPoint BasicExtractStep { get; private set; }
	}
}
