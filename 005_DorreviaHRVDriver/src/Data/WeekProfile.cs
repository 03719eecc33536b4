using System;
using System.Linq;
using System.Text;
using System.Diagnostics.CodeAnalysis;

namespace Dorrevia.HRV.Driver.Data
{
	/// <summary>
	/// A weekday or weekend program of hourly percentages for the profile logic time channel.
	/// </summary>
	/// <remarks>
	/// This resembles the schedule in the HRV unit itself somewhat, but has one important distinction:
	/// This class implements hour periods based on a fixed number of 24 hours pr. day, since the HRV unit
	/// does not support daylight savings time. This is why the HRV API for the corresponding data point
	/// is using the generic type array instead of returning a non-generic type such as WeekDayProgram.
	/// </remarks>
	[SuppressMessage("Microsoft.Usage", "CA2214:DoNotCallOverridableMethodsInConstructors", Justification="False positive")]
	public class WeekProfile
	{
		private readonly int[] m_percentages;

		internal static readonly WeekProfile Empty = new WeekProfile();

		/// <summary>
		/// Creates a new instance.
		/// </summary>
		public WeekProfile()
		{
			m_percentages = new int[24];
			for (int i = 0; i < m_percentages.Length; i++)
			{
				m_percentages[i] = -1;
			}
		}

		/// <summary>
		/// Sets the percentage for the specified hour.
		/// </summary>
		/// <param name="hour">The hour.</param>
		/// <param name="percentage">The percentage, or -1 to indicate no percentage.</param>
		public void SetPercentage(int hour, int percentage)
		{
			if (hour < 0 || hour >= m_percentages.Length) 
			{
				throw new ArgumentOutOfRangeException("hour");
			}

			m_percentages[hour] = percentage;
		}

		/// <summary>
		/// Gets the percentage for the specified hour.
		/// </summary>
		/// <param name="hour">The hour.</param>
		/// <returns>The percentage, or -1 to indicate no percentage.</returns>
		public int GetPercentage(int hour)
		{
			if (hour < 0 || hour >= m_percentages.Length)
			{
				throw new ArgumentOutOfRangeException("hour");
			}

			return m_percentages[hour];
		}

		/// <summary>
		/// Returns the percentages as an array.
		/// </summary>
		public int[] GetPercentages()
		{
			return m_percentages;
		}

		/// <summary>
		/// Determines whether the specified <see cref="T:System.Object"/> is equal to the current <see cref="T:System.Object"/>.
		/// </summary>
		/// <returns>
		/// true if the specified object  is equal to the current object; otherwise, false.
		/// </returns>
		/// <param name="obj">The object to compare with the current object. </param>
		public override bool Equals(object obj)
		{
			if (null == obj || GetType() != obj.GetType())
			{
				return false;
			}

			WeekProfile current = this;
			WeekProfile other = obj as WeekProfile;

			for (int i = 0; i < m_percentages.Length; i++)
			{
				if (current.m_percentages[i] != other.m_percentages[i])
				{
					return false;
				}
			}

			return true;
		}

		/// <summary>
		/// Serves as a hash function for a particular type.
		/// </summary>
		/// <returns>
		/// A hash code for the current <see cref="T:System.Object"/>.
		/// </returns>
		public override int GetHashCode()
		{
			return m_percentages.Aggregate(17, (h, p) => unchecked(h * 31 + p));
		}

		/// <summary>
		/// Returns a <see cref="T:System.String"/> that represents the current <see cref="T:System.Object"/>.
		/// </summary>
		/// <returns>
		/// A <see cref="T:System.String"/> that represents the current <see cref="T:System.Object"/>.
		/// </returns>
		public override string ToString()
		{
			StringBuilder bld = new StringBuilder();

			bld.Append("[");

			for (int i = 0; i < m_percentages.Length; i++)
			{
				if (i == 0)
				{
					bld.AppendFormat(System.Globalization.CultureInfo.InvariantCulture, "{0}", m_percentages[i]);
				}
				else
				{
					bld.AppendFormat(System.Globalization.CultureInfo.InvariantCulture, ", {0}", m_percentages[i]);
				}
			}

			bld.Append("]");

			return bld.ToString();
		}
	}
}
