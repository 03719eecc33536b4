namespace Dorrevia.HRV.Driver.Data
{
	using System;

	/// <summary>
	/// Encapsulates the bypass settings.
	/// </summary>
	public sealed class BypassSettings
	{
		internal static readonly BypassSettings Empty = new BypassSettings(-1, -1, 0, OnOffStatus.Unknown);

        /// <summary>
        /// Initializes a new instance of the <see cref="BypassSettings"/> class.
        /// </summary>
        /// <param name="roomTemperature">The room temperature.</param>
        /// <param name="outdoorTemperature">The outdoor temperature.</param>
        /// <param name="timer">The bypass timer.</param>
        /// <param name="autoEnabled">Auto mode.</param>
        internal BypassSettings(int roomTemperature, int outdoorTemperature, int timer, OnOffStatus autoEnabled)
		{
			RoomTemperature = roomTemperature;
			OutdoorTemperature = outdoorTemperature;
			Timer = timer;
			AutoEnabled = autoEnabled;
		}

		/// <summary>
		/// Gets the room temperature in °C with a precision of 10^(-1).
		/// </summary>
		/// <value>The room temperature.</value>
		public int RoomTemperature { get; private set; }

		/// <summary>
		/// Gets the outdoor temperature in °C with a precision of 10^(-1).
		/// </summary>
		/// <value>The outdoor temperature.</value>
		public int OutdoorTemperature { get; private set; }

		/// <summary>
		/// Gets the bypass timer in minutes.
		/// </summary>
		/// <value>The timer.</value>
		public int Timer { get; private set; }

		/// <summary>
		/// Gets a value indicating whether or not bypass is allowed to be activated automatically.
		/// </summary>
		/// <value>The on off status.</value>
		public OnOffStatus AutoEnabled { get; private set; }

		/// <summary>
		/// Create a new instance of the <see cref="BypassSettings"/> class.
		/// </summary>
		/// <param name="roomTemperature">The room temperature to activate summer mode.</param>
		/// <param name="outdoorTemperature">The outdoor temperature to activate summer mode.</param>
		/// <param name="timer">The bypass timer in minutes.</param>
		/// <param name="autoEnabled">If enabled, summer mode activation is automatically.</param>
		/// <returns>A <b>BypassSettings</b> object initialized with the actual values.</returns>
		public static BypassSettings FromValues(int roomTemperature, int outdoorTemperature, int timer, OnOffStatus autoEnabled)
		{
			return new BypassSettings(roomTemperature, outdoorTemperature, timer, autoEnabled);
		}

		/// <summary>
		/// Determines whether the specified <see cref="System.Object"/> is equal to this instance.
		/// </summary>
		/// <param name="obj">The <see cref="System.Object"/> to compare with this instance.</param>
		/// <returns><c>true</c> if the specified <see cref="System.Object"/> is equal to this instance; otherwise, <c>false</c>.</returns>
		public override bool Equals(object obj)
		{
			if (obj == null || GetType() != obj.GetType())
			{
				return false;
			}
			BypassSettings self = this;
			BypassSettings other = obj as BypassSettings;
			if (self.RoomTemperature.CompareTo(other.RoomTemperature) != 0)
			{
				return false;
			}
			if (self.OutdoorTemperature.CompareTo(other.OutdoorTemperature) != 0)
			{
				return false;
			}
			if (self.Timer.CompareTo(other.Timer) != 0)
			{
				return false;
			}
			return self.AutoEnabled.Equals(other.AutoEnabled);
		}

		/// <summary>
		/// Returns a hash code for this instance.
		/// </summary>
		/// <returns>A hash code for this instance, suitable for use in hashing algorithms and data structures like a hash table.</returns>
		public override int GetHashCode()
		{
			unchecked
			{
				int hash = 17;
				hash = (hash * 31) + RoomTemperature.GetHashCode();
				hash = (hash * 31) + OutdoorTemperature.GetHashCode();
				hash = (hash * 31) + Timer.GetHashCode();
				hash = (hash * 31) + AutoEnabled.GetHashCode();
				return hash;
			}
		}

		/// <summary>
		/// Returns a <see cref="System.String"/> that represents this instance.
		/// </summary>
		/// <returns>
		/// A <see cref="System.String"/> that represents this instance.
		/// </returns>
		public override string ToString()
		{
			return string.Format("[RoomTemp={0}, OutdoorTemp={1}, Timer={2:00}:00, Auto={3}]", RoomTemperature, OutdoorTemperature, Timer, AutoEnabled);
		}
	}
}
