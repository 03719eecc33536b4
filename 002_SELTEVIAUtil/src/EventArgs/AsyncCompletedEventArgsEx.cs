/*
 * Adds a Success flag to the standard arguments passed when an asynchronous operation completes.
 */
using System;
using System.ComponentModel;

namespace SELTEVIA.Util.EventArgs
{
    /// <summary>
    /// AsyncCompletedEventArgsEx extends AsyncCompletedEventArgs with a success indicator.
    /// </summary>
    public class AsyncCompletedEventArgsEx : AsyncCompletedEventArgs
    {
        public AsyncCompletedEventArgsEx(Exception error, bool cancelled, object userState) : 
			base (error, cancelled, userState)
        {                
        }

		/// <summary>
		/// True only when the operation was not cancelled and has no Error.
		/// </summary>
		public bool Success
		{
			get { return !Cancelled && Error == null; }
		}
    }
}
