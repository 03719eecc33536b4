/*
 * Default ILog implementation: each call that passes its level check builds a LogEntry and hands
 * it to LogEntryHandler, which formats and writes it on its own thread. Debug and Info are queued
 * only when LogSettings enables them. The plain methods derive the location from a stack trace of
 * their caller, which costs one stack walk per entry, while the Loc methods take the location from
 * the caller instead. The members are explicit interface implementations, reachable only through
 * ILog.
 */
using System;

namespace SELTEVIA.Util.Logging
{
    internal sealed class LogImpl : ILog
    {
        /// <summary>
        /// Returned as Name, and used in the fallback location when no stack frame is available.
        /// </summary>
        private readonly string m_name;

        internal LogImpl(string name)
        {
            m_name = name;
        }

        #region Private Methods

        /// <summary>
        /// Describes frame 0 of the given trace as declaring type, a dot, method name and a
        /// comma-separated parameter list, adding line and file only when the frame carries a file
        /// name. Method names that already start with a dot, such as .ctor, get no extra dot, so a
        /// parameterless constructor of MyApp.Worker reads MyApp.Worker.ctor().
        /// </summary>
        private string GetLocation(System.Diagnostics.StackTrace st)
        {
            if (st != null && st.FrameCount > 0)
            {
                System.Diagnostics.StackFrame sf = st.GetFrame(0);
                System.Reflection.MethodBase mi = sf.GetMethod();
                System.Text.StringBuilder sb = new System.Text.StringBuilder(100);
                sb.Append(mi.DeclaringType.ToString());
                if (mi.Name.StartsWith("."))
                {
                    sb.Append(mi.Name);
                }
                else
                {
                    sb.Append(".");
                    sb.Append(mi.Name);
                }
                sb.Append("(");
                System.Reflection.ParameterInfo[] pi = mi.GetParameters();
                for (int i = 0; i < pi.Length; i++)
                {
                    if (i > 0)
                    {
                        sb.Append(", ");
                    }
                    sb.Append(pi[i].ToString());
                }
                sb.Append(")");
                string fn = sf.GetFileName();
                if (!String.IsNullOrEmpty(fn))
                {
                    sb.Append(String.Format(", line {0} in {1}", sf.GetFileLineNumber(), fn));
                }
                return sb.ToString();
            }
            else
            {
                // With no frames, a logger named MyApp.Worker gives the location "MyApp.Worker -
                // UNKNOWN METHOD".
                return String.Format("{0} - UNKNOWN METHOD", m_name);
            }
        }
        #endregion

        #region ILog Members

        string ILog.Name
        {
            get
            {
                return m_name;
            }
        }

        /// <summary>
        /// Each Is...Enabled property reads LogSettings on every call, so toggling LogDebug or
        /// LogInfo takes effect immediately.
        /// </summary>
        bool ILog.IsDebugEnabled
        {
            get
            {
                return LogSettings.Instance.LogDebug;
            }
        }

        bool ILog.IsInfoEnabled
        {
            get
            {
                return LogSettings.Instance.LogInfo;
            }
        }

        bool ILog.IsWarningEnabled
        {
            get
            {
                return LogSettings.Instance.LogWarning;
            }
        }

        bool ILog.IsErrorEnabled
        {
            get
            {
                return LogSettings.Instance.LogError;
            }
        }

        bool ILog.IsFatalEnabled
        {
            get
            {
                return LogSettings.Instance.LogFatal;
            }
        }

        void ILog.Debug(string message)
        {
            // StackTrace(1) skips this method's own frame, so frame 0 is the code that called
            // Debug; the settings check comes first, so a disabled Debug call skips the stack
            // walk.
            if (LogSettings.Instance.LogDebug)
            {
                LogEntryHandler.AddLogEntry(new LogEntry((ILog)this, LogLevels.Debug, GetLocation(new System.Diagnostics.StackTrace(1)), message));
            }
        }

        void ILog.Debug(string message, Exception exception)
        {
            if (LogSettings.Instance.LogDebug)
            {
                LogEntryHandler.AddLogEntry(new LogEntry((ILog)this, LogLevels.Debug, GetLocation(new System.Diagnostics.StackTrace(1)), message, exception));
            }
        }

        void ILog.Info(string message)
        {
            if (LogSettings.Instance.LogInfo)
            {
                LogEntryHandler.AddLogEntry(new LogEntry((ILog)this, LogLevels.Info, GetLocation(new System.Diagnostics.StackTrace(1)), message));
            }
        }

        void ILog.Info(string message, Exception exception)
        {
            if (LogSettings.Instance.LogInfo)
            {
                LogEntryHandler.AddLogEntry(new LogEntry((ILog)this, LogLevels.Info, GetLocation(new System.Diagnostics.StackTrace(1)), message, exception));
            }
        }

        void ILog.Warning(string message)
        {
            // No settings check here: LogWarning, LogError and LogFatal are fixed to true, so
            // Warning, Error and Fatal entries are always queued.
            LogEntryHandler.AddLogEntry(new LogEntry((ILog)this, LogLevels.Warning, GetLocation(new System.Diagnostics.StackTrace(1)), message));
        }

        void ILog.Warning(string message, Exception exception)
        {
            LogEntryHandler.AddLogEntry(new LogEntry((ILog)this, LogLevels.Warning, GetLocation(new System.Diagnostics.StackTrace(1)), message, exception));
        }

        void ILog.Error(string message)
        {
            LogEntryHandler.AddLogEntry(new LogEntry((ILog)this, LogLevels.Error, GetLocation(new System.Diagnostics.StackTrace(1)), message));
        }

        void ILog.Error(string message, Exception exception)
        {
            LogEntryHandler.AddLogEntry(new LogEntry((ILog)this, LogLevels.Error, GetLocation(new System.Diagnostics.StackTrace(1)), message, exception));
        }

        void ILog.Fatal(string message)
        {
            LogEntryHandler.AddLogEntry(new LogEntry((ILog)this, LogLevels.Fatal, GetLocation(new System.Diagnostics.StackTrace(1)), message));
        }

        void ILog.Fatal(string message, Exception exception)
        {
            LogEntryHandler.AddLogEntry(new LogEntry((ILog)this, LogLevels.Fatal, GetLocation(new System.Diagnostics.StackTrace(1)), message, exception));
        }

        void ILog.LocDebug(string location, string message)
        {
            if (LogSettings.Instance.LogDebug)
            {
                // The location string is stored as given, with no stack walk; LogEntry turns null
                // into an empty string.
                LogEntryHandler.AddLogEntry(new LogEntry((ILog)this, LogLevels.Debug, location, message));
            }
        }

        void ILog.LocInfo(string location, string message)
        {
            if (LogSettings.Instance.LogInfo)
            {
                LogEntryHandler.AddLogEntry(new LogEntry((ILog)this, LogLevels.Info, location, message));
            }
        }

        void ILog.LocWarning(string location, string message)
        {
            // Like Warning, the LocWarning, LocError and LocFatal methods queue without any
            // settings check.
            LogEntryHandler.AddLogEntry(new LogEntry((ILog)this, LogLevels.Warning, location, message));
        }

        void ILog.LocError(string location, string message)
        {
            LogEntryHandler.AddLogEntry(new LogEntry((ILog)this, LogLevels.Error, location, message));
        }

        void ILog.LocFatal(string location, string message)
        {
            LogEntryHandler.AddLogEntry(new LogEntry((ILog)this, LogLevels.Fatal, location, message));
        }
        #endregion
    }
}
