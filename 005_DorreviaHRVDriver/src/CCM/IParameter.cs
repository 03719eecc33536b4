using System;

namespace Dorrevia.HRV.Driver.CCM
{
    #region IParameter Interface

    /// <summary>Interface that represents a generic device prameter</summary>
    public interface IParameter
    {
        #region Events

        /// <summary>Event that is raised when the parameter is updated</summary>
        event ParameterUpdatedEventHandler Updated;

        /// <summary>Event that is raised when the parameter value changes</summary>
        event ParameterValueChangedEventHandler ValueChanged;

        #endregion

        #region Properties

        /// <summary>Gets the parameter ID.</summary>
        /// <value>The id.</value>
        int ID { get; }
        
        string Name { get; }

        /// <summary>Gets the endpoint.</summary>
        /// <value>The endpoint.</value>
        byte Endpoint { get; }

        /// <summary>Gets the parameter number.</summary>
        /// <value>The number.</value>
        ushort Number { get; }

        /// <summary>Gets the type.</summary>
        /// <value>The type.</value>
        ParameterType Type { get; }

        /// <summary> Gets the parameter flags.</summary>
        /// <value>The flags.</value>
        ParameterFlags Flags { get; }

        /// <summary>Gets the last time when the parameter was updated.</summary>
        /// <value>The last updated.</value>
        DateTime LastUpdated { get; }

        /// <summary>Gets the last time when the parameter's value changed.</summary>
        /// <value>The last changed.</value>
        DateTime LastChanged { get; }

        /// <summary>Gets or sets a value indicating whether the parameter is valid.</summary>
        /// <value><c>true</c> if the parameter has a known value; otherwise, <c>false</c>.</value>
        bool IsValid { get; }
        
        #endregion
        
        #region Methods
        
        /// <summary>Gets a human-readable value of the parameter.</summary>
        /// <returns>The formatted parameter value.</returns>
        /// <remarks>
        /// The value of <see cref="IsValid"/> should be check prior to using this method.
        /// </remarks>
        string GetFormattedValue();

        /// <summary> Statistics information for the parameter</summary>
        ParameterStatistics Statistics { get; }

        /// <summary>Gets the CCM version that supports the parameter.</summary>
        /// <value>The CCM version.</value>
        int CcmVersion { get; }

        #endregion

    }

    #endregion

    #region IParameterControl interface

    /// <summary>Interface for controlling certain aspects of the parameter on behalf the driver</summary>
    internal interface IParameterControl
    {
        /// <summary>Resets the parameter to the unknown value.</summary>
        void Reset();
    }

    #endregion
}
