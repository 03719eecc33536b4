using System;
using System.Linq;

namespace Dorrevia.HRV.Driver.Data
{
	/// <summary>
	/// Away settings.
	/// </summary>
	public sealed class AwaySettings
	{
		internal static readonly AwaySettings Empty = new AwaySettings(DateTime.MinValue, DateTime.MinValue);

		internal AwaySettings(DateTime startTime, DateTime endTime)
		{
			//
			// NOTE: The seconds part have been zeroed out when passing 
			//       the date/time to the HRV unit, so we do it here
			//       to make it clear why comparing timers won't always
			//       work using == and Equals between something from
			//       DateTime.Now and the resulting StartTime and EndTime
			//       properties.
			//
			if (startTime == DateTime.MinValue)
			{
				StartTime = startTime;
			}
			else
			{
				StartTime = new DateTime(startTime.Year, startTime.Month, startTime.Day, startTime.Hour, startTime.Minute, 0, startTime.Kind);
			}

			if (endTime == DateTime.MinValue)
			{
				EndTime = DateTime.MinValue;
			}
			else
			{
				EndTime = new DateTime(endTime.Year, endTime.Month, endTime.Day, endTime.Hour, endTime.Minute, 0, endTime.Kind);
			}
		}

		/// <summary>
		/// Gets the away start time as a DateTime.
		/// </summary>
		public DateTime StartTime { get; private set; }

		/// <summary>
		/// Gets the away end time as a DateTime.
		/// </summary>
		public DateTime EndTime { get; private set; }

		/// <summary>
		/// Creates an instance from the specified start and end date and hour.
		/// </summary>
		/// <param name="startDate">The start date.</param>
		/// <param name="startHour">The start hour.</param>
		/// <param name="endDate">The end date.</param>
		/// <param name="endHour">The end hour.</param>
		/// <returns>An instance.</returns>
		public static AwaySettings FromDateHour(DateTime startDate, int startHour, DateTime endDate, int endHour)
		{
			return new AwaySettings(new DateTime(startDate.Year, startDate.Month, startDate.Day, startHour, 0, 0, startDate.Kind),
									new DateTime(endDate.Year, endDate.Month, endDate.Day, endHour, 0, 0, endDate.Kind));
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

			AwaySettings current = this;
			AwaySettings other = obj as AwaySettings;

			if (current.StartTime.CompareTo(other.StartTime) != 0)
			{
				return false;
			}

			if (current.EndTime.CompareTo(other.EndTime) != 0)
			{
				return false;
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
			unchecked
			{
				return (StartTime.GetHashCode() * 397) ^ EndTime.GetHashCode();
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
			return string.Format("[{0} - {1}]", StartTime.ToString("g"), EndTime.ToString("g"));
		}
	}
}
