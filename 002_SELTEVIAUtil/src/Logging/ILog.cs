/*
 * Declares a named logger with an enabled check and two write methods for each of five levels,
 * debug to fatal, one of them also taking an exception, plus a Loc variant per level that takes a
 * location string beside the message.
 */
using System;

namespace SELTEVIA.Util.Logging
{
    /// <summary>
    /// A named logger; obtained from <see cref="LogFactory"/>.
    /// </summary>
    public interface ILog
    {
        string Name { get; }

        /// <summary>
        /// These let a caller test a level before building its message.
        /// </summary>
        bool IsDebugEnabled { get; }
        bool IsInfoEnabled { get; }
        bool IsWarningEnabled { get; }
        bool IsErrorEnabled { get; }
        bool IsFatalEnabled { get; }

        void Debug(string message);
        void Debug(string message, Exception exception);
        void Info(string message);
        void Info(string message, Exception exception);
        void Warning(string message);
        void Warning(string message, Exception exception);
        void Error(string message);
        void Error(string message, Exception exception);
        void Fatal(string message);
        void Fatal(string message, Exception exception);

        void LocDebug(string location, string message);
        void LocInfo(string location, string message);
        void LocWarning(string location, string message);
        void LocError(string location, string message);
        void LocFatal(string location, string message);
    }
}
