/*
 * Maps a data point unit to the short text suffix that the data point formatters print after a
 * value.
 */
namespace Dorrevia.HRV.Driver.DataPoint
{
	internal static class DataPointHelper
	{
		public static string GetUnitString(DataPointUnit unit)
		{
			switch (unit)
			{
				case DataPointUnit.Celsius:
					return "°C";
				case DataPointUnit.Percent:
					return "%";
				case DataPointUnit.Rpm:
					return "rpm";
				case DataPointUnit.Hours:
					return "hrs.";
				case DataPointUnit.None:
					return string.Empty;
			}
			// Any unit without a case here falls back to its enum member name.
			return unit.ToString();
		}
	}
}
