using System;
using Dorrevia.HRV.Driver.CCM;

namespace Dorrevia.HRV.Driver.Data
{
    public sealed class TrendCurveItem
    {
        #region Private Fields

        private readonly Int32 m_index;

        private Boolean m_isValid;
        private DateTime m_timestamp;
        private int m_revision;
        private float m_outdoorTemp;
        private float m_supplyTemp;
        private float m_extractTemp;
        private float m_exhaustTemp;
        private float m_roomTemp;
        private float m_humidity;

        #endregion

        #region Construction

        internal TrendCurveItem(int index)
        {
            m_index = index;
            Reset();
        }
        #endregion

         #region Public Properties

        /// <summary>
        /// Gets a value indicating whether this instance contains valid values.
        /// </summary>
        /// <value><c>true</c> if this instance is valid; otherwise, <c>false</c>.</value>
        public Boolean IsValid { get { return m_isValid; } }

        /// <summary>
        /// Gets the timestamp for the item.
        /// </summary>
        /// <value>The timestamp.</value>
        public DateTime Timestamp { get { return m_timestamp; } }

        /// <summary>
        /// Gets the index of the item.
        /// </summary>
        /// <value>The index.</value>
        public Int32 Index { get { return m_index; } }

        /// <summary>
        /// Gets the revision of the item.
        /// </summary>
        public int Revision { get { return m_revision; } }

        /// <summary>
        /// Outdoor temperature measured by the HRV.
        /// </summary>
        public float OutdoorTemp { get { return m_outdoorTemp; } }

        /// <summary>
        /// Supply air temperature measured by the HRV.
        /// </summary>
        public float SupplyTemp { get { return m_supplyTemp; } }

        /// <summary>
        /// Extract air temperature measured by the HRV.
        /// </summary>
        public float ExtractTemp { get { return m_extractTemp; } }

        /// <summary>
        /// Exhaust air temperature measured by the HRV.
        /// </summary>
        public float ExhaustTemp { get { return m_exhaustTemp; } }

        /// <summary>
        /// Room temperature. Value will come from the controller (i.e. the sensor connected to CAU*, or if not present the cloned temperature sensor value from CAU3)
        /// </summary>
        public float RoomTemp { get { return m_roomTemp; } }

        /// <summary>
        /// Gets the humidity. 
        /// </summary>
        public float Humidity { get { return m_humidity; } }
        #endregion

        #region Public Methods

        /// <summary>
        /// Gets the Temperature or Humidity value for a specific TrendCurveValueType.
        /// </summary>
        /// <param name="valueType"><see cref="TrendCurveValueType"/> for which the value should be returned.</param>
        /// <param name="value">An out parameter containing the value of the specified <see cref="TrendCurveValueType"/>.</param>
        /// <returns>True if a value is defined for the specified <see cref="TrendCurveValueType"/>, otherwise false.</returns>
        public bool GetValue(TrendCurveValueType valueType, out float value)
        {
            value = Single.NaN;

            switch (valueType)
            {
                case TrendCurveValueType.OutdoorTemp:
                    value = m_outdoorTemp;
                    break;

                case TrendCurveValueType.SupplyTemp:
                    value = m_supplyTemp;
                    break;

                case TrendCurveValueType.ExtractTemp:
                    value = m_extractTemp;
                    break;

                case TrendCurveValueType.ExhaustTemp:
                    value = m_exhaustTemp;
                    break;

                case TrendCurveValueType.RoomTemp:
                    value = m_roomTemp;
                    break;

                case TrendCurveValueType.Humidity:
                    value = m_humidity;
                    break;

                default:
                    throw new ArgumentOutOfRangeException("valueType");
            }

            return !Single.IsNaN(value);
        }

        /// <summary>
        /// Determines whether Temperature value or Humidity value that corresponds to provided TrendCurveValueType.
        /// Will return true a temperature value is expected
        /// </summary>
        public static bool IsTemperatureValue(TrendCurveValueType valueType)
        {
            switch (valueType)
            {
                case TrendCurveValueType.OutdoorTemp:
                case TrendCurveValueType.SupplyTemp:
                case TrendCurveValueType.ExtractTemp:
                case TrendCurveValueType.ExhaustTemp:
                case TrendCurveValueType.RoomTemp:
                    return true;

                default:
                    return false;
            }
        }
        #endregion

        #region Internal Methods

        internal void Reset()
        {
            m_isValid = false;
            m_timestamp = DateTime.MinValue;

            m_revision = -1;
            m_outdoorTemp = Single.NaN;
            m_supplyTemp = Single.NaN;
            m_extractTemp = Single.NaN;
            m_exhaustTemp = Single.NaN;
            m_roomTemp = Single.NaN;
            m_humidity = Single.NaN;
        }

        internal void Update(DateTime now, TrendCurveEntry entry)
        {
            m_isValid = entry.IsValid;
            m_timestamp =
                new DateTime(now.Year, now.Month, now.Day, now.Hour, 0, 0, DateTimeKind.Local).Subtract(
                    TimeSpan.FromHours(m_index));

            m_revision = entry.Revision;
            m_outdoorTemp = Converter.TemperatureToFloat(entry.OutdoorTemp);
            m_supplyTemp = Converter.TemperatureToFloat(entry.SupplyTemp);
            m_extractTemp = Converter.TemperatureToFloat(entry.ExtractTemp);
            m_exhaustTemp = Converter.TemperatureToFloat(entry.ExhaustTemp);
            m_roomTemp = Converter.TemperatureToFloat(entry.RoomTemp);
            m_humidity = Converter.HumidityToFloat(entry.Humidity);
        }
        public override string ToString()
        {
            return string.Format("[IsValid={0}, Timestamp={1}, Index {2}, Revison={3}, OutdoorTemp={4:0.00}, SupplyTemp={5:0.00}, ExtractTemp={6:0.00}, ExhaustTemp={7:0.00}, RoomTemp={8:0.00}, Humidity={9:0.0}]", IsValid, Timestamp, Index, Revision, OutdoorTemp, SupplyTemp,                                ExtractTemp, ExhaustTemp, RoomTemp, Humidity);
        }

        #endregion
    }
}
