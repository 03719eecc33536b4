namespace Dorrevia.HRV.Driver.CCM
{
    /// <summary>Trend curve entry</summary>
    public sealed class TrendCurveEntry
    {
        #region Fields

        /// <summary>
        /// The index
        /// </summary>
        private readonly ushort m_index;

        /// <summary>
        /// The revision
        /// </summary>
        private readonly byte m_revision;

        /// <summary>The outdoor temperature in centi deg C</summary>
        private readonly short m_outdoorTemp;

        /// <summary>The supply temperature in centi deg C</summary>
        private readonly short m_supplyTemp;

        /// <summary>The extract temperature in centi deg C</summary>
        private readonly short m_extractTemp;

        /// <summary>The exhaust temperature in centi deg C</summary>
        private readonly short m_exhaustTemp;

        /// <summary>The room temperature in centi deg C (optional)</summary>
        private readonly short m_roomTemp;

        /// <summary>The humidity percent (optional)</summary>
        private readonly byte m_humidity;

        /// <summary>Is the trend curve entry valid</summary>
        private readonly bool m_isValid;

        #endregion

        #region Constructors

        /// <summary>Initializes a new instance of the <see cref="TrendCurveEntry"/> class.</summary>
        /// <param name="index">The trend curve entry index.</param>
        /// <param name="revision">The trend curve entry revision number.</param>
        /// <param name="outdoorTemp">The outdoor temp.</param>
        /// <param name="supplyTemp">The supply temp.</param>
        /// <param name="extractTemp">The extract temp.</param>
        /// <param name="exhaustTemp">The exhaust temp.</param>
        /// <param name="roomTemp">The room temp.</param>
        /// <param name="humidity">The humidity.</param>
        internal TrendCurveEntry(ushort index, byte revision, short outdoorTemp, short supplyTemp, short extractTemp, short exhaustTemp, short roomTemp, byte humidity)
        {
            m_index = index;
            m_revision = revision;
            m_outdoorTemp = outdoorTemp;
            m_supplyTemp = supplyTemp;
            m_extractTemp = extractTemp;
            m_exhaustTemp = exhaustTemp;
            m_roomTemp = roomTemp;
            m_humidity = humidity;
            m_isValid = (outdoorTemp != short.MinValue ) ||
                        (supplyTemp != short.MinValue ) ||
                        (extractTemp != short.MinValue) ||
                        (exhaustTemp != short.MinValue) ||
                        (roomTemp != short.MinValue) ||
                        (humidity > 0);
        }

        #endregion

        #region Properties

        /// <summary>Gets the trend curve table index.</summary>
        /// <value>The index.</value>
        public ushort Index
        {
            get { return m_index; }
        }

        /// <summary>Gets the revision number.</summary>
        /// <value>The revision.</value>
        public byte Revision
        {
            get { return m_revision; }
        }

        /// <summary>Gets the outdoor temperature C.</summary>
        /// <value>The outdoor temp.</value>
        public short OutdoorTemp
        {
            get { return m_outdoorTemp; }
        }

        /// <summary>Gets the supply temperature C.</summary>
        /// <value>The supply temp.</value>
        public short SupplyTemp
        {
            get { return m_supplyTemp; }
        }

        /// <summary>Gets the extract temperature C.</summary>
        /// <value>The extract temp.</value>
        public short ExtractTemp
        {
            get { return m_extractTemp; }
        }

        /// <summary>Gets the exhaust temp C.</summary>
        /// <value>The exhaust temp.</value>
        public short ExhaustTemp
        {
            get { return m_exhaustTemp; }
        }

        /// <summary>Gets the room temp C.</summary>
        /// <value>The room temp.</value>
        public short RoomTemp
        {
            get { return m_roomTemp; }
        }

        /// <summary>Gets the humidity.</summary>
        /// <value>The humidity.</value>
        public byte Humidity
        {
            get { return m_humidity; }
        }

        /// <summary>Gets a value indicating whether this instance is valid.</summary>
        /// <value><c>true</c> if this instance is valid; otherwise, <c>false</c>.</value>
        public bool IsValid
        {
            get { return m_isValid; }
        }

        #endregion

        #region Methods

        /// <summary>
        /// Returns a <see cref="T:System.String"/> that represents the current <see cref="T:System.Object"/>.
        /// </summary>
        /// <returns>
        /// A <see cref="T:System.String"/> that represents the current <see cref="T:System.Object"/>.
        /// </returns>
        public override string ToString()
        {
            return string.Format("[Index {0}, Revison={1}, OutdoorTemp={2}, SupplyTemp={3}, ExtractTemp={4}, ExhaustTemp={5}, Room={6}, Hum={7}, IsValid={8}]", Index, Revision, OutdoorTemp,
                                 SupplyTemp, ExtractTemp, ExhaustTemp, RoomTemp, Humidity, IsValid);
        }

        #endregion
    }
}
