namespace Dorrevia.HRV.Driver.DataPoint
{
	using System;
	using System.Globalization;

	/// <summary>
	/// The <b>DoubleDataPoint</b> class represents a generic double data point.
	/// </summary>
	public sealed class DoubleDataPoint : GenericDataPoint<double>, IFormattable
	{
		internal DoubleDataPoint(string name, DataPointUnit unit)
			: base(name, double.NaN)
		{
			Unit = unit;
		}

		/// <summary>
		/// Gets the engineer unit, if any, associated with the value;
		/// otherwise <code>DataPointUnit.None</code>.
		/// </summary>
		public DataPointUnit Unit { get; private set; }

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
		/// Converts the value of the current <see cref="DoubleDataPoint"/> object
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
		/// <exception cref="FormatException">
		/// If the format contans an unsupported value.
		/// </exception>
		/// <remarks>
		/// The <paramref name="format"/> string may contain one of the following
		/// pattern characters.
		/// <list type="table">
		/// <listheader><description>Pattern</description><description> Result</description></listheader> 
		/// <item><description>F0</description><description> The value is formatted having no digits after the decimal separator.</description></item> 
		/// <item><description>F0U</description><description> The value is formatted with no digits after the decimal separator and the engineer unit power follows. If specified, no engineer unit will be added.</description></item> 
		/// <item><description>F1</description><description> The value is formatted with one digit after the decimal separator.</description></item> 
		/// <item><description>F1U</description><description> The value is formatted with one digit after the decimal separator and the engineer unit power follows. If specified, no engineer unit will be added.</description></item> 
		/// <item><description>F2</description><description> The value is formatted with two digits after the decimal separator.</description></item> 
		/// <item><description>F2U</description><description> The value is formatted with two digits after the decimal separator and the engineer unit power follows. If specified, no engineer unit will be added.</description></item> 
		/// </list>
		/// </remarks>
		public string ToString(string format, IFormatProvider formatProvider)
		{
			if (string.IsNullOrEmpty(format))
			{
				format = "F1U";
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
				case "F0":
					return string.Format(formatProvider, "{0:0}", Value);
				case "F0U":
					return string.Format(formatProvider, "{0:0} {1}", Value, DataPointHelper.GetUnitString(Unit));
				case "F1":
					return string.Format(formatProvider, "{0:0.0}", Value);
				case "F1U":
					return string.Format(formatProvider, "{0:0.0} {1}", Value, DataPointHelper.GetUnitString(Unit));
				case "F2":
					return string.Format(formatProvider, "{0:0.00}", Value);
				case "F2U":
					return string.Format(formatProvider, "{0:0.00} {1}", Value, DataPointHelper.GetUnitString(Unit));
				default:
					throw new FormatException(string.Format("The format string '{0}' is not supported.", format));
			}
		}
	}
}
