namespace Dorrevia.HRV.Driver.DataPoint
{
	using System;
	using System.Globalization;

	/// <summary>
	/// The <b>IntDataPoint</b> class represents a generic 32-bit signed integer data point.
	/// </summary>
	public sealed class IntDataPoint : GenericDataPoint<int>, IFormattable
	{
		internal IntDataPoint(string name, DataPointUnit unit)
			: base(name, int.MinValue)
		{
			Unit = unit;
		}

		/// <summary>
		/// Gets the engineer unit, if any, associated with the integer;
		/// otherwise <code>DataPointUnit.None</code>.
		/// </summary>
		public DataPointUnit Unit { get; private set; }

		internal bool SetValue(double value)
		{
			return base.SetValue(Convert.ToInt32(Math.Round(value)));
		}

        /// <summary>
        /// Returns a <see cref="System.String"/> that represents this instance.
        /// </summary>
        /// <returns>
        /// A <see cref="System.String"/> that represents this instance.
        /// </returns>
        public override string ToString()
		{
			return ToString(null, CultureInfo.CurrentCulture);
		}

		/// <summary>
		/// Converts the value of the current <see cref="IntDataPoint"/> object
		/// to its equivalent string representation using the specified format.
		/// </summary>
		/// <param name="format">The format.</param>
		/// <param name="formatProvider">
		/// The format provider. If formatProvider is <see langword="null"/>, the
		/// current culture is used.
		/// </param>
		/// <returns>
		/// The string representation of this object.
		/// </returns>
		/// <remarks>
		/// The <paramref name="format"/> string may contain one of the following
		/// pattern characters.
		/// <list type="table">
		/// <listheader><description>Pattern</description><description> Result</description></listheader> 
		/// <item><description>U</description><description> The current value followed by the engineer unit power.</description></item> 
		/// <item><description>Any other</description><description> The ToString() value.</description></item> 
		/// </list>
		/// </remarks>
		public string ToString(string format, IFormatProvider formatProvider)
		{
			if (string.IsNullOrEmpty(format))
			{
				format = "U";
			}
			if (formatProvider == null)
			{
				formatProvider = CultureInfo.CurrentCulture;
			}
			format = format.ToUpperInvariant();
			if (Unit == DataPointUnit.None && format.EndsWith("U"))
			{
				format = format.Remove(format.Length - 1, 1);
			}
			switch (format)
			{
				case "U":
					return string.Format(formatProvider, "{0} {1}", Value, DataPointHelper.GetUnitString(Unit));
				default:
					return Value.ToString();
			}
		}
	}
}
