/*
 * Wraps communication-channel failures in a serializable exception that carries one error code
 * from a fixed set. The message is the resource text for that code, with the inner exception's
 * message added on a new line when there is one. GetObjectData writes the code as an int under
 * "ErrorCode", and the serialization constructor reads it back under the same key, so the code
 * survives a serialization round trip.
 */
using System;
using System.Runtime.Serialization;
using SELTEVIA.CommChannel.Properties;


namespace SELTEVIA.CommChannel
{
    /// <summary>
    /// Serializable subclass of <see cref="System.Exception"/> that will be thrown in a <see cref="ICommChannel"/> object
    /// in response to an error that occurs in an operation performed on the communication channel.
    /// </summary>
    [Serializable]
	public class CommChannelException : Exception
	{
		/// <summary>
		/// Codes are serialized by their numeric value, so reordering or inserting members changes
		/// what an already-serialized code reads back as.
		/// </summary>
		public enum ErrorCodes
		{
			OpenError,
			CloseError,
			IOError,
			CommunicationClosed,
			CommunicationClosedByRemoteEnd,
			EndOfReadBufferReached,
			ReadBufferOverrun,
			WriteBufferOverrun,
		}

		CommChannelException.ErrorCodes m_errorCode;


        protected CommChannelException(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
            // Reads the int that GetObjectData stored; the key must match exactly or
            // deserialization throws.
            m_errorCode = (CommChannelException.ErrorCodes)info.GetInt32("ErrorCode");
        }


        public override void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            // The base call stores the message, inner exception and stack trace before the code is
            // added.
            base.GetObjectData(info, context);
            info.AddValue("ErrorCode", (int)m_errorCode);
        }


        public CommChannelException(CommChannelException.ErrorCodes errorCode)
            : base(GetErrorCodeMessage(errorCode))
        {
            m_errorCode = errorCode;
        }


        public CommChannelException(CommChannelException.ErrorCodes errorCode, Exception innerException)
            : base(GetExceptionMessage(errorCode, innerException), innerException)
        {
            m_errorCode = errorCode;
        }


        public CommChannelException.ErrorCodes ErrorCode
        {
            get
            {
                return (m_errorCode);
            }
        }


        /// <summary>
        /// Each defined code maps to one resource string. An undefined value, for example a cast
        /// from 99, throws ArgumentException; inside a constructor that replaces the intended
        /// exception.
        /// </summary>
        public static string GetErrorCodeMessage(CommChannelException.ErrorCodes errorCode)
        {
            switch (errorCode)
            {
                case CommChannelException.ErrorCodes.OpenError: return (Resources.OpenError);
                case CommChannelException.ErrorCodes.CloseError: return (Resources.CloseError);
                case CommChannelException.ErrorCodes.IOError: return (Resources.AnIOErrorHasOccurred);
                case CommChannelException.ErrorCodes.CommunicationClosed: return (Resources.CommunicationClosed);
                case CommChannelException.ErrorCodes.CommunicationClosedByRemoteEnd: return (Resources.CommunicationClosedByRemoteEnd);
                case CommChannelException.ErrorCodes.EndOfReadBufferReached: return (Resources.EndOfReadBufferReached);
                case CommChannelException.ErrorCodes.ReadBufferOverrun: return (Resources.ReadBufferOverrun);
                case CommChannelException.ErrorCodes.WriteBufferOverrun: return (Resources.WriteBufferOverrun);
                default: throw new ArgumentException(string.Format("Unknown error code: {0}.", errorCode));
            }
        }


        static string GetExceptionMessage(CommChannelException.ErrorCodes errorCode, Exception innerException)
        {
            // For example, OpenError with an inner message of "Access denied" yields the OpenError
            // text, a newline, then "Access denied". A null inner exception or an empty message
            // yields only the code text.
            if (innerException != null && innerException.Message != null && innerException.Message.Length > 0)
                return (string.Format("{0}{1}{2}", GetErrorCodeMessage(errorCode), Environment.NewLine, innerException.Message));
            else
                return (GetErrorCodeMessage(errorCode));
        }
	}
}
