namespace Dorrevia.HRV.Driver.DataPoint
{
    /// <summary>Measurement unit for datapoint values</summary>
    public enum DataPointUnit
    {
        Celsius = 0,
        Rpm = 1,
        Percent = 2,
        Hours = 3,
        /// <summary>No unit or not meaningful in this context</summary>
        None = 4
    }
}
