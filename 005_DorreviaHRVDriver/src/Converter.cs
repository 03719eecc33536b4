namespace Dorrevia.HRV.Driver
{
	using System;

	/// <summary>
	/// Provides conversation between primitive data types.
	/// </summary>
	internal class Converter
	{
		/// <summary>
		/// Converts a humidity byte value to a single value.
		/// </summary>
		/// <param name="value">The byte value.</param>
		/// <returns>A single value or <see cref="float.NaN"/>, if value is not valid. </returns>
		public static float HumidityToFloat(byte value)
		{
			unchecked
			{
				if (value > 0)
				{
					return (value * 100f) / 255;
				}
				return float.NaN;
			}
		}

		/// <summary>
		/// Converts a humidity byte value to a double value.
		/// </summary>
		/// <param name="value">The byte value.</param>
		/// <returns>A double value or <see cref="double.NaN"/>, if value is not valid.</returns>
		public static double HumidityToDouble(byte value)
		{
			unchecked
			{
				if (value > 0)
				{
					return (value * 100f) / 255;
				}
				return double.NaN;
			}
		}

		/// <summary>
		/// Converts a temperature value to a single value.
		/// </summary>
		/// <param name="value">The temperature value.</param>
		/// <returns>A single value or <see cref="float.NaN"/>, if value is not valid. </returns>
		public static float TemperatureToFloat(short value)
		{
			unchecked
			{
				if (-32768 < value)
				{
					return value / 100f;
				}
				return float.NaN;
			}
		}

		/// <summary>
		/// Converts a temperature value to a double value.
		/// </summary>
		/// <param name="value">The temperature value.</param>
		/// <returns>A double value or <see cref="double.NaN"/>, if value is not valid.</returns>
		public static double TemperatureToDouble(short value)
		{
			unchecked
			{
				if (-32768 < value)
				{
					return value / 100f;
				}
				return double.NaN;
			}
		}

		/// <summary>
		/// Converts a temperature double value to a short value.
		/// </summary>
		/// <param name="value">The temperature value.</param>
		/// <returns>A short value in °C with precision of 10^(-2).</returns>
		public static short TemperatureToShort(double value)
		{
			unchecked
			{
				if (double.IsNaN(value))
				{
					return -32768;
				}
				return Convert.ToInt16(value * 100);
			}
		}
	}
}
