using System;
using System.Collections;
using System.Threading;

namespace Dorrevia.HRV.Driver.CCM
{
    /// <summary>Class that represents a device parameter with a known type</summary>
    /// <typeparam name="TValue">The managed type.</typeparam>
    public sealed class Parameter<TValue> : IParameter, IParameterControl
    {
        #region Fields

        private readonly SynchronizationContext m_syncContext;

        private readonly ParameterStatistics m_statistics;

        private TValue m_value;

        #endregion

        #region Constructors

        /// <summary>Initializes a new instance of the Parameter class.</summary>
        /// <param name="name">The parameter name.</param>
        /// <param name="endpoint">The parameter endpoint.</param>
        /// <param name="number">The parameter number.</param>
        /// <param name="type">The parameter type.</param>
        /// <param name="flags">Parameter flags.</param>
        /// <param name="ccmVersion">CCM version that supports the parameter.</param>
        internal Parameter(string name, byte endpoint, ushort number, ParameterType type, ParameterFlags flags, int ccmVersion)
        {
            m_syncContext = SynchronizationContext.Current;
            m_statistics = new ParameterStatistics();

            ID = ParameterListBase.GetParameterID(endpoint, number);
            Name = name;
            Endpoint = endpoint;
            Number = number;
            Type = type;
            Flags = flags;
            IsValid = false;
            CcmVersion = ccmVersion;
        }

        #endregion

        #region Events

        /// <summary>Event that is raised when the parameter is updated</summary>
        public event ParameterUpdatedEventHandler Updated;

        /// <summary>Event that is raised when the parameter value changes</summary>
        public event ParameterValueChangedEventHandler ValueChanged;

        #endregion

        #region Properties

        /// <summary>Gets the parameter ID.</summary>
        /// <value>The id.</value>
        public int ID { get; private set; }

        /// <summary> Gets the parameter flags.</summary>
        /// <value>The flags.</value>
        public ParameterFlags Flags { get; private set; }

        /// <value>The parameter name</value>
        public string Name { get; private set; }

        /// <summary>Gets the endpoint.</summary>
        /// <value>The endpoint.</value>
        public byte Endpoint { get; private set; }

        /// <summary>Gets the parameter number.</summary>
        /// <value>The number.</value>
        public ushort Number { get; private set; }

        /// <summary>Gets the type.</summary>
        /// <value>The type.</value>
        public ParameterType Type { get; private set; }

        /// <summary>Gets the last time when the parameter was updated.</summary>
        /// <value>The last updated.</value>
        public DateTime LastUpdated { get; private set; }

        /// <summary>Gets the last time when the parameter's value changed.</summary>
        /// <value>The last changed.</value>
        public DateTime LastChanged { get; private set; }

        /// <summary>Gets or sets a value indicating whether the parameter is valid.</summary>
        /// <value><c>true</c> if the parameter has a known value; otherwise, <c>false</c>.</value>
        public bool IsValid { get; internal set; }

        /// <summary>Gets the parameter value.</summary>
        /// <value>This value is meaningful only if <see cref="IsValid"/> is <see langword="true"/></value>
        public TValue Value
        {
            get { return m_value; }
        }

        /// <summary> Statistics information for the parameter</summary>
        public ParameterStatistics Statistics
        {
            get { return m_statistics; }
        }

        /// <summary>Gets the CCM version that supports the parameter.</summary>
        /// <value>The CCM version.</value>
        public int CcmVersion { get; private set; }

        #endregion

        #region Methods

        /// <summary>Gets a human-readable value of the parameter.</summary>
        /// <returns>The formatted parameter value.</returns>
        /// <remarks>
        /// The value of <see cref="IsValid"/> should be check prior to using this method.
        /// </remarks>
        public string GetFormattedValue()
        {
            // Check if the value is unkown
            if (!IsValid || (m_value == null))
                return null;

            switch (Type)
            {
                case ParameterType.BYTE:
                case ParameterType.WORD:
                case ParameterType.DWORD:
                {
                    if (Type == ParameterType.BYTE)
                        return string.Format("{0} / {1:X02}", m_value, m_value);
                    else if (Type == ParameterType.WORD)
                        return string.Format("{0} / {1:X04}", m_value, m_value);
                    else
                        return string.Format("{0} / {1:X08}", m_value, m_value);
                }

                case ParameterType.STRING:
                case ParameterType.UTF8STRING:
                    return m_value.ToString();

                case ParameterType.BYTEFIELD:
                {
                    var bytes = m_value as byte[];

                    var sb = new System.Text.StringBuilder();
                    sb.Append("[");
                    for (var i = 0; i < bytes.Length; i++)
                    {
                        if (i == 0)
                            sb.Append(bytes[i]);
                        else
                            sb.AppendFormat(", {0}", bytes[i]);
                    }

                    sb.Append("] / [");
                    for (var i = 0; i < bytes.Length; i++)
                    {
                        if (i == 0)
                            sb.AppendFormat("{0:X02}", bytes[i]);
                        else
                            sb.AppendFormat(", {0:X02}", bytes[i]);
                    }

                    sb.Append("]");
                    return sb.ToString();
                }

                case ParameterType.BITFIELD:
                case ParameterType.BITFIELD256:
                {
                    var bitArray = m_value as BitArray;
                    var sb = new System.Text.StringBuilder();

                    sb.AppendFormat("Bit {0}->0: ", bitArray.Count - 1);
                    for (var i = 0; i < bitArray.Count; i++)
                    {
                        if ((i > 0) && (i % 8) == 0)
                            sb.Append(" ");

                        if (bitArray.Get(bitArray.Count - i - 1))
                            sb.Append("1");
                        else
                            sb.Append("0");
                    }
                    return sb.ToString();
                }

                case ParameterType.DATETIME:
                    return (m_value.Equals(DateTime.MinValue)) ? "N/A" : m_value.ToString();

                case ParameterType.TEMPERATURE:
                    return string.Format("{0:0.00} °C", Converter.TemperatureToDouble(Convert.ToInt16(m_value)));

                case ParameterType.PERCENT:
                    return string.Format("{0:0.0} %", Converter.HumidityToDouble(Convert.ToByte(m_value)));
            }

            return m_value.ToString();
        }

        /// <summary>Sets a new parameter value.</summary>
        /// <param name="newValue">The new value.</param>
        internal void SetValue(TValue newValue)
        {
            var valueChanged = !IsValid;
            var previousValid = IsValid;
            if ((m_value == null) && (newValue != null))
                valueChanged = true;
            else if ((m_value != null) && (newValue == null))
                valueChanged = true;
            else if (m_value != null)
            {
                var comparable = newValue as IComparable;
                if (comparable != null)
                    valueChanged |= (comparable.CompareTo(m_value) != 0);
                else if ((m_value is BitArray) || (m_value is IStructuralEquatable))
                    valueChanged |= ContentsDiffer(m_value, newValue);
                else
                    valueChanged |= (m_value.ToString().CompareTo(newValue.ToString()) != 0);
            }

            m_value = newValue;
            LastUpdated = DateTime.Now;
            IsValid = true;

            if (valueChanged)
                LastChanged = LastUpdated;

            //Raise events
            RaiseUpdatedEvent();
            if (valueChanged)
                RaiseValueChangedEvent(!previousValid);
        }

        /// <summary>Resets the parameter to the unknown value.</summary>
        void IParameterControl.Reset()
        {
            if (IsValid)
            {
                IsValid = false;
                LastUpdated = DateTime.MinValue;
                LastChanged = LastUpdated;
                m_statistics.Reset();

                //Raise events
                RaiseUpdatedEvent();
                RaiseValueChangedEvent(true);
            }
        }

        /// <summary>
        /// Returns a <see cref="T:System.String"/> that represents the current <see cref="T:System.Object"/>.
        /// </summary>
        /// <returns>
        /// A <see cref="T:System.String"/> that represents the current <see cref="T:System.Object"/>.
        /// </returns>
        public override string ToString()
        {
            return string.Format("[Endpoint: {0}, Number={1}, Type={2}, Value={3}, CCM Version={4}]", Endpoint, Number, Type, Value, CcmVersion);
        }

        private static bool ContentsDiffer(object oldValue, object newValue)
        {
            var oldBits = oldValue as BitArray;
            var newBits = newValue as BitArray;
            if ((oldBits != null) && (newBits != null))
            {
                if (oldBits.Count != newBits.Count)
                    return true;
                for (var i = 0; i < oldBits.Count; i++)
                {
                    if (oldBits.Get(i) != newBits.Get(i))
                        return true;
                }
                return false;
            }

            return !StructuralComparisons.StructuralEqualityComparer.Equals(oldValue, newValue);
        }

        private void RaiseUpdatedEvent()
        {
            var handler = Updated;
            if (handler == null)
                return;

            if (m_syncContext == null)
            {
                // Invoke directly
                handler(this);
            }
            else
            {
                // We need to use send not post, because we're dealing with data that will go out of scope after event has been raised
                m_syncContext.Send(unusedState =>
                                       {
                                           if (handler != null)
                                               handler(this);
                                       }, null);
            }
        }

        private void RaiseValueChangedEvent(bool validChanged)
        {
            var handler = ValueChanged;
            if (handler == null)
                return;

            if (m_syncContext == null)
            {
                // Invoke directly
                handler(this, validChanged);
            }
            else
            {
                // We need to use send not post, because we're dealing with data that will go out of scope after event has been raised
                m_syncContext.Send(unusedState =>
                                       {
                                           if (handler != null)
                                               handler(this, validChanged);
                                       }, null);
            }
        }

        #endregion
    }
}
