/*
 * Gives each picture a fixed integer through HRVImages, whose members after None take consecutive
 * values in declaration order, so each member's number depends on everything declared above it.
 */
namespace Dorrevia.HRV.Resources
{
	public enum HRVImages
	{
		/// <summary>
		/// None is 0, the default value of any unset HRVImages variable or field.
		/// </summary>
		None = 0,

		/// <summary>
		/// Counting starts explicitly at 1 and rises by one per member, so WeekShower is 2 and
		/// WeekSelectCreate is 9.
		/// </summary>
		WeekBoost = 1,
		WeekShower,
		WeekCook,
		WeekHeating,
		WeekHome,
		WeekSave,
		WeekCancel,
		WeekSelectEdit,
		WeekSelectCreate,

		/// <summary>
		/// The eight frames are consecutive, 10 through 17, so frame n equals WorkProgressImage1
		/// plus n minus 1.
		/// </summary>
		WorkProgressImage1,
		WorkProgressImage2,
		WorkProgressImage3,
		WorkProgressImage4,
		WorkProgressImage5,
		WorkProgressImage6,
		WorkProgressImage7,
		WorkProgressImage8,

		SettingsAway,
		SettingsBoost,
		SettingsBypass,
		SettingsRunMode,
		SettingsTemperature,

		AdvancedBoost,
		AdvancedAlarmLog,
		AdvancedAutoBypass,
		AdvancedForcedBypass,
		AdvancedCooling,
		AdvancedDiagnostics,
        AdvancedZWave,

		GraphArrow,		
		GraphLegendSupplyCheck,
		GraphLegendSupplyUncheck,
		GraphLegendExhaustCheck,
		GraphLegendExhaustUncheck,
		GraphLegendDischargeCheck,
		GraphLegendDischargeUncheck,
		GraphLegendHumidityCheck,
		GraphLegendHumidityUncheck,
		GraphLegendOutdoorCheck,
		GraphLegendOutdoorUncheck,
		GraphLegendRoomCheck,
		GraphLegendRoomUncheck,

		ReportUnCheckedBox,
		ReportCheckedBox,

		WizardNavPrev,
		WizardNavNext,
		
		SystemPrinter,
		SystemUSB,
		SystemEthernet,
		SystemUSBWithAlarm,
		SystemEthernetWithAlarm,
		SystemOK,

		RunModeDemand,
		RunModeProgram,
		RunModeManual,

		StatusAway,
		StatusBoost,		
		StatusBypass,
		StatusDefrost,
		StatusGeoPreheat,

		StatusAlarm,

		StatusRunning,		
		StatusElectricPreHeater,
		StatusAfterHeater,
		StatusCookingHood,
		StatusHumudityAlarm,
		StepControlArrowUp,
		StepControlArrowDown,
		StepControlFrame,

		PointWallExhaustH1,
		PointWallSupplyH1,
		PointAtticExhaustH1,
		PointAtticSupplyH1,

		PointWallExhaustV1,
		PointWallSupplyV1,
		PointAtticExhaustV1,
		PointAtticSupplyV1,

		PointWallExhaustH2,
		PointWallSupplyH2,
		PointAtticExhaustH2,
		PointAtticSupplyH2,

		PointWallExhaustV2,
		PointWallSupplyV2,
		PointAtticExhaustV2,
		PointAtticSupplyV2,

		PointWallExhaustH3,
		PointWallSupplyH3,
		PointAtticExhaustH3,
		PointAtticSupplyH3,

		PointWallExhaustV3,
		PointWallSupplyV3,
		PointAtticExhaustV3,
		PointAtticSupplyV3,

		PDFLogo,
		PDFHomeCleaverHome,
		House,

		FlagDK,
		FlagDE,
		FlagUK,
		FlagPL,

		/// <summary>
		/// Members appended after this group take new numbers and leave earlier ones unchanged;
		/// inserting one higher up shifts every later number by one.
		/// </summary>
		ZWaveIconAdd,
		ZWaveIconDelete,
		ZWaveIconSendNode,
		ZWaveIconShiftController,

	}

}
