/*
 * Forwards every ILog call to a log4net ILogger and translates the levels: Debug, Info, Error and
 * Fatal map to the same-named log4net levels, and Warning maps to Warn. The members are explicit
 * interface implementations, so they are reachable only through an ILog reference. The Loc
 * variants fold the location into the message text, because log4net's Log call has no separate
 * location argument, and they pass no exception.
 */
using System;
using log4net.Core;

namespace SELTEVIA.Util.Logging.Log4Net
{
    internal class Log4NetLogWrapper : ILog
    {
        #region - Members -

        /// <summary>
        /// Passed as the boundary type on every Log call, so log4net can tell which stack frames
        /// belong to this wrapper when it works out the caller location.
        /// </summary>
        private static readonly Type ThisDeclaringType = typeof(Log4NetLogWrapper);

        private readonly string m_name;
        private readonly ILogger m_logger;

        #endregion

        #region - Constructor -

        internal Log4NetLogWrapper(string name, ILogger logger)
        {
            m_name = name;
            m_logger = logger;
        }
        #endregion

        #region ILog Members

        string ILog.Name
        {
            get { return m_name; }
        }

        /// <summary>
        /// Each Is...Enabled property asks log4net directly, so level thresholds come from
        /// log4net's configuration and not from LogSettings.
        /// </summary>
        bool ILog.IsDebugEnabled
        {
            get { return m_logger.IsEnabledFor(Level.Debug); }
        }

        bool ILog.IsInfoEnabled
        {
            get { return m_logger.IsEnabledFor(Level.Info); }
        }

        /// <summary>
        /// log4net names this level Warn; Warning and LocWarning log at it as well.
        /// </summary>
        bool ILog.IsWarningEnabled
        {
            get { return m_logger.IsEnabledFor(Level.Warn); }
        }

        bool ILog.IsErrorEnabled
        {
            get { return m_logger.IsEnabledFor(Level.Error); }
        }

        bool ILog.IsFatalEnabled
        {
            get { return m_logger.IsEnabledFor(Level.Fatal); }
        }

        void ILog.Debug(string message, Exception exception)
        {
            m_logger.Log(ThisDeclaringType, Level.Debug, message, exception);
        }

        /// <summary>
        /// Overloads without an exception pass null, producing the same event as the two-argument
        /// form with no exception.
        /// </summary>
        void ILog.Debug(string message)
        {
            m_logger.Log(ThisDeclaringType, Level.Debug, message, null);
        }

        void ILog.Info(string message, Exception exception)
        {
            m_logger.Log(ThisDeclaringType, Level.Info, message, exception);
        }

        void ILog.Info(string message)
        {
            m_logger.Log(ThisDeclaringType, Level.Info, message, null);
        }

        void ILog.Warning(string message, Exception exception)
        {
            m_logger.Log(ThisDeclaringType, Level.Warn, message, exception);
        }

        void ILog.Warning(string message)
        {
            m_logger.Log(ThisDeclaringType, Level.Warn, message, null);
        }

        void ILog.Error(string message, Exception exception)
        {
            m_logger.Log(ThisDeclaringType, Level.Error, message, exception);
        }

        void ILog.Error(string message)
        {
            m_logger.Log(ThisDeclaringType, Level.Error, message, null);
        }

        void ILog.Fatal(string message, Exception exception)
        {
            m_logger.Log(ThisDeclaringType, Level.Fatal, message, exception);
        }

        void ILog.Fatal(string message)
        {
            m_logger.Log(ThisDeclaringType, Level.Fatal, message, null);
        }

        void ILog.LocDebug(string location, string message)
        {
            m_logger.Log(ThisDeclaringType, Level.Debug, String.Format("{0} (@{1})", message, location), null);
        }

        void ILog.LocError(string location, string message)
        {
            m_logger.Log(ThisDeclaringType, Level.Error, String.Format("{0} (@{1})", message, location), null);
        }

        void ILog.LocFatal(string location, string message)
        {
            m_logger.Log(ThisDeclaringType, Level.Fatal, String.Format("{0} (@{1})", message, location), null);
        }

        void ILog.LocInfo(string location, string message)
        {
            m_logger.Log(ThisDeclaringType, Level.Info, String.Format("{0} (@{1})", message, location), null);
        }

        void ILog.LocWarning(string location, string message)
        {
            m_logger.Log(ThisDeclaringType, Level.Warn, String.Format("{0} (@{1})", message, location), null);
        }
        #endregion
    }
}
