/*
 * Wraps one read-only value set in the constructor, behaving like EventArgs<TValue>, which the
 * Obsolete attribute points callers to.
 */
using System;

namespace SELTEVIA.Util.EventArgs
{
    [Obsolete("Use SELTEVIA.Util.EventArgs.EventArgs<TValue> instead.")]
    public class ValueEventArgs<TValue> : System.EventArgs
    {
        private readonly TValue m_value;

        public ValueEventArgs(TValue value)
        {
            m_value = value;
        }

        public TValue Value
        {
            get { return m_value; }
        }
    }
}
