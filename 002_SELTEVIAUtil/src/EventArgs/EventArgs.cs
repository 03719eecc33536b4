/*
 * Wraps one value of any type as event arguments, set once in the constructor and read-only
 * afterwards.
 */
using System;

namespace SELTEVIA.Util.EventArgs
{
    public class EventArgs<TValue> : System.EventArgs
    {
        private readonly TValue m_value;

        public EventArgs(TValue value)
        {
            m_value = value;
        }

        public TValue Value
        {
            get { return m_value; }
        }
    }
}
