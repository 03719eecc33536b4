/*
 * Stores a typed value with the error, cancellation flag and user state given to the base, and
 * Value calls RaiseExceptionIfNecessary first; it behaves like AsyncCompletedEventArgsEx<TValue>,
 * which the Obsolete attribute names.
 */
using System;

namespace SELTEVIA.Util.EventArgs
{
    [Obsolete("Use SELTEVIA.Util.EventArgs.AsyncCompletedEventArgsEx<TValue> instead.")]
    public class ValueAsyncCompletedEventArgs<TValue> : AsyncCompletedEventArgsEx
    {
        private readonly TValue m_value;

        public ValueAsyncCompletedEventArgs(Exception error, bool cancelled, object userState, TValue value)
            : base(error, cancelled, userState)
        {
            m_value = value;
        }

        public TValue Value
        {
            get
            {
                RaiseExceptionIfNecessary();
                return m_value;
            }
        }
    }
}
