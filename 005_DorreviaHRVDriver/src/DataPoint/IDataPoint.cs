using System;

namespace Dorrevia.HRV.Driver.DataPoint
{
    #region IDataPoint Interface

    /// <summary>Interface that represents a device datapoint</summary>
    public interface IDataPoint
    {
        #region Events

        /// <summary>Event that is raised when the datapoints's value changes</summary>
        event DataPointValueChangedEventHandler ValueChanged;

        #endregion

        string Name { get; }

        /// <summary>Gets the last time when the datapoint's value changed.</summary>
        /// <value>The last changed.</value>
        DateTime LastChanged { get; }

        /// <summary>Gets or sets a value indicating whether the datapoint is valid.</summary>
        /// <value><c>true</c> if the datapoint has a known value; otherwise, <c>false</c>.</value>
        bool IsValid { get; }
    }

    #endregion

    #region IDataPointControl interface

    /// <summary>Interface for controlling certain aspects of the datapoint on behalf the driver</summary>
    internal interface IDataPointControl
    {
        /// <summary>Resets the datapoint to the unknown value.</summary>
        void Reset();
    }

    #endregion
}
