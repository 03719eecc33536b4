/*
 * Keeps the typed parameters that a subclass declares in AddParameters, indexed by an ID packed
 * from endpoint and number. The constructor runs AddParameters to fill the dictionary, then
 * freezes a read-only list of its values. Count, Reset and enumeration use that list, while the
 * typed lookups go through the dictionary.
 */
using System;
using System.Collections.Generic;
using System.Collections;

namespace Dorrevia.HRV.Driver.CCM
{
    public abstract class ParameterListBase : IEnumerable<IParameter>
    {
        /// <summary>
        /// Maps the packed ID to its parameter; a second parameter with the same ID makes
        /// Dictionary.Add throw ArgumentException.
        /// </summary>
        private readonly Dictionary<int, IParameter> m_map;
        private readonly IList<IParameter> m_list;

        protected internal abstract void AddParameters();

        protected internal ParameterListBase()
        {
            m_map = new Dictionary<int, IParameter>();

            // Runs before the derived constructor's body, so overrides may only rely on state set
            // by field initializers.
            AddParameters();

            // The list is a snapshot: parameters added after this point reach the map, and so
            // GetParameter, but not Count, Reset or the enumerator.
            m_list = new List<IParameter>(m_map.Values).AsReadOnly();
        }

        /// <summary>
        /// The number of parameters in this list.
        /// </summary>
        public int Count
        {
            get { return m_list.Count; }
        }

        protected internal Parameter<TValue> AddParameter<TValue>(string name, byte endpoint, ushort number, ParameterType type, ParameterFlags flags, int CcmVersion)
        {
            Parameter<TValue> parameter = new Parameter<TValue>(name, endpoint, number, type, flags, CcmVersion);
            // Stored under parameter.ID, while GetParameter searches by GetParameterID(endpoint,
            // number), so the two must agree for the parameter to be found.
            m_map.Add(parameter.ID, parameter);
            return parameter;
        }

        protected internal Parameter<TValue> GetParameter<TValue>(byte endpoint, ushort number)
        {
            // Throws InvalidCastException if the stored parameter was added with a different value
            // type.
            return (Parameter<TValue>)GetParameter(endpoint, number);
        }

        protected internal TValue GetValue<TValue>(byte endpoint, ushort number)
        {
            return GetParameter<TValue>(endpoint, number).Value;
        }

        protected internal IParameter GetParameter(byte endpoint, ushort number)
        {
            IParameter parameter;
            // TryGetValue leaves parameter null on a miss, which the next line turns into an
            // ArgumentException.
            m_map.TryGetValue(GetParameterID(endpoint, number), out parameter);
            if (parameter == null) { throw new ArgumentException(String.Format("Parameter number {0} for endpoint={1} not found.", number, endpoint)); }
            return parameter;
        }

        internal void Reset()
        {
            // Every parameter in the list must implement IParameterControl, or the cast throws
            // InvalidCastException.
            foreach (IParameter parameter in m_list)
            {
                ((IParameterControl)parameter).Reset();
            }
        }

        internal static int GetParameterID(byte endpoint, ushort number)
        {
            // Endpoint goes to bits 16 to 23 and the 16-bit number sits below it, so each pair
            // gets a distinct ID; endpoint 2 with number 5 gives 0x20005, that is 131077.
            return (endpoint << 16) + number;
        }

        public IEnumerator<IParameter> GetEnumerator()
        {
            return m_list.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return m_list.GetEnumerator();
        }
    }
}
