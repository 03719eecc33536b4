namespace Dorrevia.HRV.Driver.DataPoint
{
    /// <summary>Event handler for datapoint value change events</summary>
    public delegate void DataPointValueChangedEventHandler(IDataPoint dataPoint, bool validChanged);
}
