using System;
using System.Linq;
using Dorrevia.HRV.Driver.DataPoint;

namespace Dorrevia.HRV.Driver.Data
{
	/// <summary>
	/// A collection of data points that comprise the system's status. The information is mostly sensor values and other
	/// values that change during normal operation.
	/// </summary>
	public sealed class SystemStatus : DataPointList
	{
		internal SystemStatus()
		{
			Clock = AddDataPoint("Clock", DateTime.MinValue);
			AirDialCount = AddIntDataPoint("Air Dial count", DataPointUnit.None);
			RunMode = AddDataPoint("Run mode", Data.RunMode.Unknown);
			DefrostActive = AddDataPoint("Defrost active", YesNoStatus.Unknown);
			CookingHoodActive = AddDataPoint("Cooking hood active", YesNoStatus.Unknown);
			AwayPeriodActive = AddDataPoint("Away active", YesNoStatus.Unknown);
			AwayPeriodActiveOrPlanned = AddDataPoint("Away active or planned", YesNoStatus.Unknown);
			AlarmActive = AddDataPoint("Alarm: Active", YesNoStatus.Unknown);
			AlarmCode = AddIntDataPoint("Alarm: Code", DataPointUnit.None);
			OutdoorTemperature = AddDoubleDataPoint("Outdoor temperature", DataPointUnit.Celsius);
			SupplyTemperature = AddDoubleDataPoint("Supply temperature", DataPointUnit.Celsius);
			ExtractTemperature = AddDoubleDataPoint("Extract temperature", DataPointUnit.Celsius);
			ExhaustTemperature = AddDoubleDataPoint("Exhaust temperature", DataPointUnit.Celsius);
			RoomTemperature = AddDoubleDataPoint("Room temperature", DataPointUnit.Celsius);
			RelativeHumidity = AddIntDataPoint("Relative humidity", DataPointUnit.Percent);
			ApparentThermalEfficiency = AddIntDataPoint("Apparent thermal efficiency", DataPointUnit.Percent);
			FanCurrentStep = AddIntDataPoint("Current step", DataPointUnit.None);
			FanCurrentSupplyStep = AddIntDataPoint("Current supply step", DataPointUnit.Percent);
			FanCurrentExtractStep = AddIntDataPoint("Current extract step", DataPointUnit.Percent);
			FanCurrentSupplySpeed = AddIntDataPoint("Current supply speed", DataPointUnit.Rpm);
			FanCurrentExtractSpeed = AddIntDataPoint("Current extract speed", DataPointUnit.Rpm);
			ElectricPreheaterStatus = AddDataPoint("Electric pre-heater status", HeatingSurfaceStatus.Unknown);
			ElectricPreheaterActive = AddDataPoint("Electric pre-heater active", YesNoStatus.Unknown);
			ElectricPreheaterTempBefore = AddDoubleDataPoint("Electric pre-heater temp. before", DataPointUnit.Celsius);
			ElectricPreheaterTempAfter = AddDoubleDataPoint("Electric pre-heater temp. after", DataPointUnit.Celsius);
			GeothermalSurfaceStatus = AddDataPoint("Geothermal status", HeatingSurfaceStatus.Unknown);
			GeothermalSurfaceActive = AddDataPoint("Geothermal active", YesNoStatus.Unknown);
			GeothermalSurfaceTempBefore = AddDoubleDataPoint("Geothermal temp. before", DataPointUnit.Celsius);
			GeothermalSurfaceTempAfter = AddDoubleDataPoint("Geothermal temp. after", DataPointUnit.Celsius);
			ElectricAfterheaterStatus = AddDataPoint("Electric after-heater status", HeatingSurfaceStatus.Unknown);
			ElectricAfterheaterActive = AddDataPoint("Electric after-heater active", YesNoStatus.Unknown);
			ElectricAfterheaterTempBefore = AddDoubleDataPoint("Electric after-heater temp. before", DataPointUnit.Celsius);
			ElectricAfterheaterTempAfter = AddDoubleDataPoint("Electric after-heater temp. after", DataPointUnit.Celsius);
			WaterAfterheaterStatus = AddDataPoint("Water after-heater status", HeatingSurfaceStatus.Unknown);
			WaterAfterheaterActive = AddDataPoint("Water after-heater active", YesNoStatus.Unknown);
			WaterAfterheaterTempBefore = AddDoubleDataPoint("Water after-heater temp. before", DataPointUnit.Celsius);
			WaterAfterheaterTempAfter = AddDoubleDataPoint("Water after-heater temp. after", DataPointUnit.Celsius);
			RemainingBatteryLife = AddIntDataPoint("Remaining battery life", DataPointUnit.Percent);
			RemainingFilterLife = AddIntDataPoint("Remaining filter life", DataPointUnit.Percent);
			TotalRunningHours = AddUIntDataPoint("Total running hours", DataPointUnit.Hours);
			HeatingSurfaceEnrollmentState = AddDataPoint("Heating surface enrollment state", HeatingSurfaceEnrollmentStates.Unknown);
			CcConnected = AddDataPoint("CC attached value", YesNoStatus.Unknown);
			AirDialConnected = AddDataPoint("AirDial attached value", YesNoStatus.Unknown);
			HumidityAlarm = AddDataPoint("Humidity alarm", YesNoStatus.Unknown);

		}

		/// <summary>
		/// The clock on the control card.
		/// </summary>
		public GenericDataPoint<DateTime> Clock { get; private set; }

		/// <summary>
		/// The number of Air Dial handsets on the communication channel.
		/// </summary>
		public IntDataPoint AirDialCount { get; private set; }

		/// <summary>
		/// The overall run mode.
		/// </summary>
		public GenericDataPoint<RunMode> RunMode { get; private set; }

		/// <summary>
		/// Returns YES if the system is running the defrost program.
		/// </summary>
		public GenericDataPoint<YesNoStatus> DefrostActive { get; private set; }

		/// <summary>
		/// Returns YES if the system is running the cooking hood function.
		/// </summary>
		public GenericDataPoint<YesNoStatus> CookingHoodActive { get; private set; }

		/// <summary>
		/// Returns YES if the system is currently in a period where the system will use the Away
		/// program.
		/// </summary>
		public GenericDataPoint<YesNoStatus> AwayPeriodActive { get; private set; }

		/// <summary>
		/// Returns YES if the user has asked for the away program to be run. Notice that this status item is
		/// different from AwayPeriodActive in that it also check whether there is still time left in the
		/// away program.
		/// </summary>
		public GenericDataPoint<YesNoStatus> AwayPeriodActiveOrPlanned { get; private set; }

		/// <summary>
		/// Whether an alarm is active.
		/// </summary>
		public GenericDataPoint<YesNoStatus> AlarmActive { get; private set; }

		/// <summary>
		/// The alarm code of the active alarm.
		/// </summary>
		public IntDataPoint AlarmCode { get; private set; }

		/// <summary>
		/// The remaining battery life in percent. The moisture sensor battery. 100 means full
		/// battery life, 0 means battery must be replaced.
		/// </summary>
		public IntDataPoint RemainingBatteryLife { get; private set; }

		/// <summary>
		/// The remaining filter life in percent. When the remaining filter life is 0, then it is time to
		/// change the filter. If there is no filter it will always be 100.
		/// </summary>
		public IntDataPoint RemainingFilterLife { get; private set; }

		/// <summary>
		/// The number of running hours.
		/// </summary>
		public UIntDataPoint TotalRunningHours { get; private set; }

		/// <summary>
		/// Outdoor temperature.
		/// </summary>
		public DoubleDataPoint OutdoorTemperature { get; private set; }

		/// <summary>
		/// Supply temperature.
		/// </summary>
		public DoubleDataPoint SupplyTemperature { get; private set; }

		/// <summary>
		/// Extract temperature.
		/// </summary>
		public DoubleDataPoint ExtractTemperature { get; private set; }

		/// <summary>
		/// Exhaust temperature.
		/// </summary>
		public DoubleDataPoint ExhaustTemperature { get; private set; }

		/// <summary>
		/// Room temperature.
		/// </summary>
		public DoubleDataPoint RoomTemperature { get; private set; }

		/// <summary>
		/// Relative humidity.
		/// </summary>
		public IntDataPoint RelativeHumidity { get; private set; }

		/// <summary>
		/// Apparent thermal efficiency.
		/// </summary>
		public IntDataPoint ApparentThermalEfficiency { get; private set; }

		/// <summary>
		/// The current fan step.
		/// </summary>
		public IntDataPoint FanCurrentStep { get; private set; }

		/// <summary>
		/// The current supply fan step percent.
		/// </summary>
		public IntDataPoint FanCurrentSupplyStep { get; private set; }

		/// <summary>
		/// The current exhaust fan step percent.
		/// </summary>
		public IntDataPoint FanCurrentExtractStep { get; private set; }

		/// <summary>
		/// The current fan supply speed in rpm.
		/// </summary>
		public IntDataPoint FanCurrentSupplySpeed { get; private set; }

		/// <summary>
		/// The current fan exhaust speed in rpm.
		/// </summary>
		public IntDataPoint FanCurrentExtractSpeed { get; private set; }

		/// <summary>
		/// The electric preheater status. If the electric preheater is not installed, this item has the
		/// value NotInstalled.
		/// </summary>
		public GenericDataPoint<HeatingSurfaceStatus> ElectricPreheaterStatus { get; private set; }

		/// <summary>
		/// Whether the electric preheater is active. This item has the value 'Yes' when the electric preheater is working. 
		/// Same as ElectricalPreHeaterPower
		/// </summary>
		public GenericDataPoint<YesNoStatus> ElectricPreheaterActive { get; private set; }

		/// <summary>
		/// Electric preheater temperature before the heat exchanger. If the electric heater is not
		/// installed, this item has the value -99.9.
		/// </summary>
		public DoubleDataPoint ElectricPreheaterTempBefore { get; private set; }

		/// <summary>
		/// Electric preheater temperature after the heat exchanger. If the electric heater is not installed,
		/// this item has the value -99.9.
		/// </summary>
		public DoubleDataPoint ElectricPreheaterTempAfter { get; private set; }

		/// <summary>
		/// The geothermal preheater status. If the geothermal preheater is not installed, this item has the
		/// value NotInstalled.
		/// </summary>
		public GenericDataPoint<HeatingSurfaceStatus> GeothermalSurfaceStatus { get; private set; }

		/// <summary>
		/// Whether the geothermal preheater is active. This item has the value 'true' when there is a
		/// demand for preheating.
		/// </summary>
		public GenericDataPoint<YesNoStatus> GeothermalSurfaceActive { get; private set; }

		/// <summary>
		/// Geothermal preheater temperature before the heat exchanger. If the geothermal heater is not
		/// installed, this item has the value -99.9.
		/// </summary>
		public DoubleDataPoint GeothermalSurfaceTempBefore { get; private set; }

		/// <summary>
		/// Geothermal preheater temperature after the heat exchanger. If the geothermal heater is not installed,
		/// this item has the value -99.9.
		/// </summary>
		public DoubleDataPoint GeothermalSurfaceTempAfter { get; private set; }

		// Electrical afterheater --------

		/// <summary>
		/// The electric after heater status. If the electric after heater is not installed, this item has the
		/// value NotInstalled.
		/// </summary>
		public GenericDataPoint<HeatingSurfaceStatus> ElectricAfterheaterStatus { get; private set; }

		/// <summary>
		/// Whether the electric after heater is active. This item has the value 'true' when there is a
		/// demand for post-heating.
		/// </summary>
		public GenericDataPoint<YesNoStatus> ElectricAfterheaterActive { get; private set; }

		/// <summary>
		/// Electric after heater temperature before the heat exchanger. If the electric heater is not
		/// installed, this item has the value -99.9.
		/// </summary>
		public DoubleDataPoint ElectricAfterheaterTempBefore { get; private set; }

		/// <summary>
		/// Electric after heater temperature after the heat exchanger. If the electric heater is not installed,
		/// this item has the value -99.9.
		/// </summary>
		public DoubleDataPoint ElectricAfterheaterTempAfter { get; private set; }

		// Water afterheater ------------

		/// <summary>
		/// The water after heater status. If the water after heater is not installed, this item has the
		/// value NotInstalled.
		/// </summary>
		public GenericDataPoint<HeatingSurfaceStatus> WaterAfterheaterStatus { get; private set; }

		/// <summary>
		/// Whether the water after heater is active. This item has the value 'true' when the geothermal
		/// valve is open.
		/// </summary>
		public GenericDataPoint<YesNoStatus> WaterAfterheaterActive { get; private set; }

		/// <summary>
		/// Water after heater temperature before the heat exchanger. If the water heater is not installed,
		/// this item has the value -99.9.
		/// </summary>
		public DoubleDataPoint WaterAfterheaterTempBefore { get; private set; }

		/// <summary>
		/// Water after heater temperature after the heat exchanger. If the water heater is not installed,
		/// this item has the value -99.9.
		/// </summary>
		public DoubleDataPoint WaterAfterheaterTempAfter { get; private set; }

		/// <summary>
		/// Gets the state of the heating surface. This item contains the combined state of all heating surfaces,
		/// i.e. Off, Idle or On.
		/// </summary>
		public GenericDataPoint<HeatingSurfaceEnrollmentStates> HeatingSurfaceEnrollmentState { get; private set; }

		/// <summary>
		/// Returns true if a CC is connected.
		/// </summary>
		public GenericDataPoint<YesNoStatus> CcConnected { get; private set; }

		/// <summary>
		/// Gets whether a Air Dial is connected on the data bus.
		/// </summary>
		public GenericDataPoint<YesNoStatus> AirDialConnected { get; private set; }

		/// <summary>
		/// Gets whether humidity alarm is on or off.
		/// </summary>
		public GenericDataPoint<YesNoStatus> HumidityAlarm { get; private set; }
	}
}
