namespace Dorrevia.HRV.Driver.Data
{
	using System;

	/// <summary>
	/// The <b>AlarmLogEntry</b> class represents a single entry in the
	/// alarm-log.
	/// </summary>
	public sealed class AlarmLogEntry
	{
		/// <summary>
		/// Initializes a new instance of the <see cref="AlarmLogEntry"/> class.
		/// </summary>
		/// <param name="context">The context.</param>
		/// <param name="code">The code.</param>
		/// <param name="timeStamp">The time stamp.</param>
		internal AlarmLogEntry(int context, int code, DateTime timeStamp)
		{
			Context = context;
			Code = code;
			TimeStamp = timeStamp;
		}

		/// <summary>
		/// Gets the context of the alarm.
		/// </summary>
		/// <value>The context.</value>
		public int Context { get; private set; }

		/// <summary>
		/// Gets the alarm code.
		/// </summary>
		/// <value>The code.</value>
		public int Code { get; private set; }

		/// <summary>
		/// Gets the timestamp of the entry.
		/// </summary>
		/// <value>The time stamp.</value>
		public DateTime TimeStamp { get; private set; }

		/// <summary>
		/// Returns a <see cref="System.String"/> that represents this instance.
		/// </summary>
		/// <returns>
		/// A <see cref="System.String"/> that represents this instance.
		/// </returns>
		public override string ToString()
		{
			return string.Format("[Context={0}, Code={1}, TimeStamp={2}]", Context, Code, TimeStamp);
		}
	}
}
