namespace Dorrevia.HRV.Driver.Data
{
    #region HeatingSurfaceEnrollmentStates enum

    public enum HeatingSurfaceEnrollmentStates
    {
        Idle = 0,
        GeothermalSurfaceFound = 1,
        /// <summary> Electric pre heater found in ground heat exchanger</summary>
        ElectricPreHeaterFound = 2,
        /// <summary> Electric after heater found</summary>
        ElectricAfterHeaterFound = 3,
        ElectricAfterHeaterInProgress = 4,
        /// <summary> Water after heater found</summary>
        WaterAfterHeaterFound = 5,
        WaterAfterHeaterInProgress = 6,
        Unknown = 7,
    }

    #endregion

    #region HeatingSurfaceMode enum

    public enum HeatingSurfaceMode
    {
        Comfort = 0,
        Heating = 1,
        Unknown = 2,
    }

    #endregion

    #region HeatingSurfaceStatus enum

    public enum HeatingSurfaceStatus
    {
        NotMounted = 0,
        MountedActive = 1,
        MountedNotActive = 2,
        Unknown = 3,
    }

    #endregion

    #region OnOffStatus enum

    public enum OnOffStatus
    {
        On = 0,
        Off = 1,
        Unknown = 2,
    }

    #endregion

    #region Program enum

    /// <summary>
    /// The unit's numbered run programs; the driver writes program 6 when the week program is chosen.
    /// </summary>
    public enum Program
    {
        Program_Week = 6,
    }

    #endregion

    #region RunMode enum

    /// <summary> Unit run modes</summary>
    public enum RunMode
    {
        Demand = 0,
        Program = 1,
        Manual = 2,
        Unknown = 3,
    }

    #endregion

    #region TrendCurveValueType enum

    /// <summary> Trend curve value types</summary>
    public enum TrendCurveValueType
    {
        /// <summary>The outdoor air temperature</summary>
        OutdoorTemp = 0,

        /// <summary>The supply air temperature</summary>
        SupplyTemp = 1,

        /// <summary>The extract air temperature</summary>
        ExtractTemp = 2,

        /// <summary>The exhaust air temperature</summary>
        ExhaustTemp = 3,

        /// <summary>The room air temperature</summary>
        RoomTemp = 4,

        /// <summary>The humidity</summary>
        Humidity = 5,
    }

    #endregion

    #region UnitID enum

    /// <summary>Dorrevia ventilation unit types</summary>
    public enum UnitID
    {
        /// <summary>Not defined</summary>
        None = 0,

        /// <summary>W1 heat recovery unit, old generation</summary>
        w1Old = 1,

        /// <summary>W1 heat recovery unit, new generation</summary>
        w1New = 2,

        /// <summary>W2 or A2 heat recovery unit, unknown generation</summary>
        w2a2Unspecified = 3,

        /// <summary>W2 heat recovery unit</summary>
        w2 = 4,

        /// <summary>A2 heat recovery unit</summary>
        a2 = 5,

        /// <summary>A3 heat recovery unit</summary>
        a3 = 6,

        /// <summary>N1 heat recovery unit</summary>
        n1 = 7,

        /// <summary>Unknown unit type</summary>
        Unknown = 8,
    }

    #endregion

    #region YesNoStatus enum

    public enum YesNoStatus
    {
        Yes = 0,
        No = 1,
        Unknown = 2,
    }

    #endregion
}
