/*
 * Carries a typed result alongside the error, cancellation flag and user state handed to the base
 * class; Value calls the base RaiseExceptionIfNecessary before returning it.
 */
using System;

namespace SELTEVIA.Util.EventArgs
{
    public class AsyncCompletedEventArgsEx<TValue> : AsyncCompletedEventArgsEx
    {
        private readonly TValue m_value;

        public AsyncCompletedEventArgsEx(Exception error, bool cancelled, object userState, TValue value)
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
