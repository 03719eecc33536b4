/*
 * Immutable record of one log call, created by LogImpl and then formatted by LogEntryHandler and
 * handed to its subscribers. The time stamp is taken in the constructor, so it marks when the
 * entry was created, not when it is written. A null location or message becomes an empty string,
 * so consumers can format them without null checks; details stay as given and may be null.
 */
using System;
using SELTEVIA.Util;

namespace SELTEVIA.Util.Logging
{
    public sealed class LogEntry
    {
        #region Members

        private readonly ILog m_log;
        private readonly DateTime m_timeStamp;
        private readonly LogLevels m_level;
        private readonly string m_location;
        private readonly string m_message;
        private readonly object m_details;
        #endregion

        #region Constructor

        internal LogEntry(ILog log, LogLevels level, string location, string message, object details)
        {
            m_log = log;
            // Local time, not UTC; the file format later appends its offset through %K.
            m_timeStamp = DateTime.Now;
            m_level = level;
            m_location = location ?? String.Empty;
            m_message = message ?? String.Empty;
            m_details = details;
        }

        internal LogEntry(ILog log, LogLevels level, string location, string message)
            : this(log, level, location, message, null)
        { }
        #endregion

        #region Properties

        public ILog Logger
        {
            get { return m_log; }
        }
        public DateTime TimeStamp
        {
            get { return m_timeStamp; }
        }
        public LogLevels Level
        {
            get { return m_level; }
        }
        public string Location
        {
            get { return m_location; }
        }
        public string Message
        {
            get { return m_message; }
        }
        public object Details
        {
            get { return m_details; }
        }
        #endregion
    }
}
