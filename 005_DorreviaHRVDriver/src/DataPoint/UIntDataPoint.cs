namespace Dorrevia.HRV.Driver.DataPoint
{
	using System;
	using System.Globalization;

	/// <summary>
	/// The <b>UIntDataPoint</b> class represents a generic 32-bit unsigned integer data point.
	/// </summary>
	public sealed class UIntDataPoint : GenericDataPoint<uint>, IFormattable
	{
		internal UIntDataPoint(string name, DataPointUnit unit)
			: base(name, uint.MaxValue)
		{
			Unit = unit;
		}

		/// <summary>
		/// Gets the engineer unit, if any, associated with the integer;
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
		/// Converts the value of the current <see cref="UIntDataPoint"/> object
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
