namespace Dorrevia.HRV.Driver.CCM
{
    /// <summary>Event handler for parameter updated events</summary>
    public delegate void ParameterUpdatedEventHandler(IParameter parameter);

    /// <summary>Event handler for parameter value changed events</summary>
    public delegate void ParameterValueChangedEventHandler(IParameter parameter, bool validChanged);
}
