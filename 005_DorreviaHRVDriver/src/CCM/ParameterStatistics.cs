namespace Dorrevia.HRV.Driver.CCM
{
	using System;
	using System.Threading;

	/// <summary>
	/// The <b>ParameterStatistics</b> object provides statistical data about the
	/// parameter communication.
	/// </summary>
	public sealed class ParameterStatistics
	{
		private readonly SynchronizationContext m_syncContext;
		private readonly SimpleMovingAverage m_readResponseTime;
		private readonly SimpleMovingAverage m_writeResponseTime;

		/// <summary>
		/// Initializes a new instance of the <see cref="ParameterStatistics"/>
		/// class.
		/// </summary>
		internal ParameterStatistics()
		{
			m_syncContext = SynchronizationContext.Current;
			m_readResponseTime = new SimpleMovingAverage();
			m_writeResponseTime = new SimpleMovingAverage();
		}

		/// <summary>
		/// Fired whenever the statistical data changes.
		/// </summary>
		public event EventHandler Updated;

		/// <summary>
		/// Gets the number of parameter read operations, which succeeded.
		/// </summary>
		/// <value>The read ok count.</value>
		public int ReadOkCount { get; private set; }

		/// <summary>
		/// Gets the number of parameter read operations, which failed.
		/// </summary>
		/// <value>The read failed count.</value>
		public int ReadFailedCount { get; private set; }

		/// <summary>
		/// Gets the average read response time [ms].
		/// </summary>
		/// <value>The read response time avg.</value>
		public int ReadResponseTimeAvg { get; private set; }

		/// <summary>
		/// Gets the maximum read response time [ms].
		/// </summary>
		/// <value>The read response time max.</value>
		public int ReadResponseTimeMax { get; private set; }

		/// <summary>
		/// Gets the number of parameter write operations, which succeeded.
		/// </summary>
		/// <value>The write ok count.</value>
		public int WriteOkCount { get; private set; }

		/// <summary>
		/// Gets the number of parameter write operations, which failed.
		/// </summary>
		/// <value>The write failed count.</value>
		public int WriteFailedCount { get; private set; }

		/// <summary>
		/// Gets the average write response time [ms].
		/// </summary>
		/// <value>The write response time avg.</value>
		public int WriteResponseTimeAvg { get; private set; }

		/// <summary>
		/// Gets the maximum write response time [ms].
		/// </summary>
		/// <value>The write response time max.</value>
		public int WriteResponseTimeMax { get; private set; }

		/// <summary>
		/// Registers a succeeded read operation in the statistical data
		/// collection.
		/// </summary>
		/// <param name="elapsed">The elapsed.</param>
		internal void ReadOk(TimeSpan elapsed)
		{
			m_readResponseTime.Add(elapsed.TotalMilliseconds);
			ReadResponseTimeAvg = Convert.ToInt32(m_readResponseTime.Avg);
			ReadResponseTimeMax = Math.Max(ReadResponseTimeMax, Convert.ToInt32(elapsed.TotalMilliseconds));
			ReadOkCount++;
			RaiseUpdatedEvent();
		}

		/// <summary>
		/// Registers a failed read operation in the statistical data collection.
		/// </summary>
		internal void ReadFailed()
		{
			ReadFailedCount++;
			RaiseUpdatedEvent();
		}

		/// <summary>
		/// Registers a succeeded write operation in the statistical data
		/// collection.
		/// </summary>
		/// <param name="elapsed">The elapsed.</param>
		internal void WriteOk(TimeSpan elapsed)
		{
			m_writeResponseTime.Add(elapsed.TotalMilliseconds);
			WriteResponseTimeAvg = Convert.ToInt32(m_writeResponseTime.Avg);
			WriteResponseTimeMax = Math.Max(WriteResponseTimeMax, Convert.ToInt32(elapsed.TotalMilliseconds));
			WriteOkCount++;
			RaiseUpdatedEvent();
		}

		/// <summary>
		/// Registers a failed write operation in the statistical data collection.
		/// </summary>
		internal void WriteFailed()
		{
			WriteFailedCount++;
			RaiseUpdatedEvent();
		}

		/// <summary>
		/// Resets the complete statistical data collection.
		/// </summary>
		internal void Reset()
		{
			ReadOkCount = 0;
			ReadFailedCount = 0;
			WriteOkCount = 0;
			WriteFailedCount = 0;
			m_readResponseTime.Reset();
			ReadResponseTimeAvg = 0;
			ReadResponseTimeMax = 0;
			m_writeResponseTime.Reset();
			WriteResponseTimeAvg = 0;
			WriteResponseTimeMax = 0;
			RaiseUpdatedEvent();
		}

		private void RaiseUpdatedEvent()
		{
			if (m_syncContext == null)
			{
				EventHandler handler = Updated;
				if (handler != null)
				{
					handler(this, EventArgs.Empty);
				}
			}
			else
			{
				m_syncContext.Send(unusedState =>
					{
						EventHandler handler = Updated;
						if (handler != null)
						{
							handler(this, EventArgs.Empty);
						}
					}, null);
			}
		}

		/// <summary>
		/// Private helper class to calculate the simple moving average.
		/// </summary>
		private class SimpleMovingAverage
		{
			private int m_count;
			private double m_avg;

			/// <summary>
			/// Gets number of additions performed by the calculator.
			/// </summary>
			/// <value>The count.</value>
			public int Count
			{
				get { return m_count; }
			}

			/// <summary>
			/// Gets the calculated average.
			/// </summary>
			/// <value>The avg.</value>
			public double Avg
			{
				get { return m_avg; }
			}

			/// <summary>
			/// Adds a specified double value to the calculation.
			/// </summary>
			/// <param name="value">The value.</param>
			public void Add(double value)
			{
				m_count++;
				if (m_count == 1)
				{
					m_avg = value;
				}
				else
				{
					m_avg = m_avg - (m_avg / m_count) + (value / m_count);
				}
			}

			/// <summary>
			/// Resets the calculator.
			/// </summary>
			public void Reset()
			{
				m_count = 0;
				m_avg = 0;
			}
		}
	}
}
