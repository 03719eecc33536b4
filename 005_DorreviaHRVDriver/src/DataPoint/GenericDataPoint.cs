namespace Dorrevia.HRV.Driver.DataPoint
{
	using System;
	using System.Threading;

	/// <summary>
	/// The <b>GenericDataPoint`1</b> class represents a unit data point.
	/// </summary>
	/// <typeparam name="TValue">The type of the value.</typeparam>
	public class GenericDataPoint<TValue> : IDataPoint, IDataPointControl
	{
		private readonly SynchronizationContext m_syncContext;
		private readonly string m_name;
		private readonly TValue m_defaultValue;
		private TValue m_value;

		/// <summary>
		/// Initializes a new instance of the <see cref="GenericDataPoint{TValue}"/> class.
		/// </summary>
		/// <param name="name">The name.</param>
		/// <param name="defaultValue">The default value.</param>
		internal GenericDataPoint(string name, TValue defaultValue)
		{
			m_syncContext = SynchronizationContext.Current;
			m_name = name;
			m_defaultValue = defaultValue;
			m_value = defaultValue;
			m_valid = false;
			LastChanged = DateTime.MinValue;
		}

		/// <summary>
		/// Fires whenever the data point value changes.
		/// </summary>
		public event DataPointValueChangedEventHandler ValueChanged;

		/// <summary>
		/// Gets the name of the data point.
		/// </summary>
		/// <value>The name.</value>
		public string Name
		{
			get { return m_name; }
		}

		/// <summary>
		/// Gets the timestamp of when the data point was last changed.
		/// </summary>
		/// <value>The date time.</value>
		public DateTime LastChanged { get; private set; }

		/// <summary>
		/// Gets a value indicating whether the data point is valid.
		/// </summary>
		/// <value><c>true</c> if this instance is valid; otherwise, <c>false</c>.</value>
		public bool IsValid
		{
			get { return m_valid; }
		}

		/// <summary>
		/// Gets the value of the data point.
		/// </summary>
		/// <value>The value.</value>
		public TValue Value
		{
			get { return m_value; }
		}

		/// <summary>
		/// Gets the default value.
		/// </summary>
		/// <value>The default value.</value>
		public TValue DefaultValue
		{
			get { return m_defaultValue; }
		}

		internal bool SetValue(TValue value)
		{
			if (!m_value.Equals(value) || !m_valid)
			{
				m_value = value;
				bool validChanged = m_valid;
				LastChanged = DateTime.Now;
				m_valid = true;
				RaiseValueChangedEvent(!validChanged);
				return true;
			}
			return false;
		}

		internal void Reset()
		{
			((IDataPointControl)this).Reset();
		}

        protected internal bool m_valid;
		
		protected internal void RaiseValueChangedEvent(bool validChanged)
		{
			DataPointValueChangedEventHandler handler = ValueChanged;
			if (handler != null)
			{
				if (m_syncContext == null)
				{
					handler(this, validChanged);
				}
				else
				{
					m_syncContext.Send(unusedState =>
						{
							if (handler != null)
							{
								handler(this, validChanged);
							}
						}, null);
				}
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
			return m_value.ToString();
		}

		void IDataPointControl.Reset()
		{
			bool validChanged = m_valid;
			m_valid = false;
			m_value = m_defaultValue;
			LastChanged = DateTime.MinValue;
			if (validChanged)
			{
				RaiseValueChangedEvent(validChanged);
			}
		}
	}
}
