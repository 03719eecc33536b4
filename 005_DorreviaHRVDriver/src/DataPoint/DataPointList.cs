namespace Dorrevia.HRV.Driver.DataPoint
{
	using System.Collections;
	using System.Collections.Generic;

	/// <summary>
	/// The <b>DataPointList</b> object maintains a list of unit data points.
	/// </summary>
	public abstract class DataPointList : IEnumerable<IDataPoint>
	{
		private readonly IList<IDataPoint> m_list;

		/// <summary>
		/// Initializes a new instance of the <see cref="DataPointList"/> class.
		/// </summary>
		internal DataPointList()
		{
			m_list = new List<IDataPoint>();
		}

		/// <summary>
		/// Returns an enumerator that iterates through the collection.
		/// </summary>
		/// <returns>A <see cref="IEnumerator"/> that can be used to iterate through the collection.</returns>
		public IEnumerator<IDataPoint> GetEnumerator()
		{
			return m_list.GetEnumerator();
		}

		/// <summary>
		/// Returns an enumerator that iterates through the collection.
		/// </summary>
		/// <returns>A <see cref="IEnumerator"/> that can be used to iterate through the collection.</returns>
		IEnumerator IEnumerable.GetEnumerator()
		{
			return m_list.GetEnumerator();
		}

		internal void Reset()
		{
			foreach (IDataPoint dataPoint in m_list)
			{
				((IDataPointControl)dataPoint).Reset();
			}
		}

		/// <summary>
		/// Adds a generic data point.
		/// </summary>
		/// <typeparam name="TValue">The type of the value.</typeparam>
		/// <param name="name">The name.</param>
		/// <param name="defaltValue">The defalt value.</param>
		/// <returns>The added data point.</returns>
		protected internal GenericDataPoint<TValue> AddDataPoint<TValue>(string name, TValue defaltValue)
		{
			GenericDataPoint<TValue> value = new GenericDataPoint<TValue>(name, defaltValue);
			m_list.Add(value);
			return value;
		}

		/// <summary>
		/// Adds a double data point.
		/// </summary>
		/// <param name="name">The name.</param>
		/// <param name="unit">The unit.</param>
		/// <returns>The added data point.</returns>
		protected internal DoubleDataPoint AddDoubleDataPoint(string name, DataPointUnit unit)
		{
			DoubleDataPoint value = new DoubleDataPoint(name, unit);
			m_list.Add(value);
			return value;
		}

		/// <summary>
		/// Adds a 32-bit signed integer data point.
		/// </summary>
		/// <param name="name">The name.</param>
		/// <param name="unit">The unit.</param>
		/// <returns>The added data point.</returns>
		protected internal IntDataPoint AddIntDataPoint(string name, DataPointUnit unit)
		{
			IntDataPoint value = new IntDataPoint(name, unit);
			m_list.Add(value);
			return value;
		}

		/// <summary>
		/// Adds a 32-bit unsigned integer data point.
		/// </summary>
		/// <param name="name">The name.</param>
		/// <param name="unit">The unit.</param>
		/// <returns>The added data point.</returns>
		protected internal UIntDataPoint AddUIntDataPoint(string name, DataPointUnit unit)
		{
			UIntDataPoint value = new UIntDataPoint(name, unit);
			m_list.Add(value);
			return value;
		}
	}
}
