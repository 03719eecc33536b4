namespace Dorrevia.HRV.Driver.Data
{
	using System;

	/// <summary>
	/// Encapsulates the boost settings.
	/// </summary>
	public sealed class BoostSettings
	{
		internal static readonly BoostSettings Empty = new BoostSettings(-1, 0, OnOffStatus.Unknown);

		/// <summary>
		/// Initializes a new instance of the <see cref="BoostSettings"/> class.
		/// </summary>
		/// <param name="maxStep">The max step.</param>
		/// <param name="timer">The timer.</param>
		/// <param name="autoEnabled">Auto enabled.</param>
		internal BoostSettings(int maxStep, int timer, OnOffStatus autoEnabled)
		{
			MaxStep = maxStep;
			Timer = timer;
			AutoEnabled = autoEnabled;
		}

		/// <summary>
		/// Gets the maximum fan step.
		/// </summary>
		/// <value>The maximum fan step.</value>
		public int MaxStep { get; private set; }

		/// <summary>
		/// Gets the boost timer in minutes.
		/// </summary>
		/// <value>The timer.</value>
		public int Timer { get; private set; }

		/// <summary>
		/// Gets a value indicating if boost is active.
		/// </summary>
		/// <value>The on off status.</value>
		public OnOffStatus AutoEnabled { get; private set; }

		/// <summary>
		/// Creates a new instance of the <see cref="BoostSettings"/> class.
		/// </summary>
		/// <param name="maxStep">The maximum fan step.</param>
		/// <param name="timer">The boost timer in minutes.</param>
		/// <param name="autoEnabled">Flag to indicate if boost is active.</param>
		/// <returns>A <b>BoostSettings</b> object initialized with the actual values.</returns>
		public static BoostSettings FromValues(int maxStep, int timer, OnOffStatus autoEnabled)
		{
			return new BoostSettings(maxStep, timer, autoEnabled);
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
			BoostSettings self = this;
			BoostSettings other = obj as BoostSettings;
			if (self.MaxStep.CompareTo(other.MaxStep) != 0)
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
			return unchecked(((MaxStep * 397) ^ Timer) * 397 ^ AutoEnabled.GetHashCode());
		}

		/// <summary>
		/// Returns a <see cref="System.String"/> that represents this instance.
		/// </summary>
		/// <returns>
		/// A <see cref="System.String"/> that represents this instance.
		/// </returns>
		public override string ToString()
		{
			return string.Format("[MaxStep={0}, Timer={1:00}:00, Auto={2}]", MaxStep, Timer, AutoEnabled);
		}
	}
}
