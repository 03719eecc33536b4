/*
 * Process-wide logging settings, created once by the static constructor and shared through
 * Instance; LogEntryHandler reads them for every entry. The file name and folder start from the
 * running program and from ApplicationPaths.GetPath for common application data, with fixed
 * fallbacks when a lookup throws, and they change only in memory. LogToFile, LogDebug and LogInfo
 * start from the base Get and change through Set and TrySave. Warning, Error and Fatal cannot be
 * switched off.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Reflection;
using SELTEVIA.Util.Configuration;

namespace SELTEVIA.Util.Logging
{
    public class LogSettings : PersistentSettings
    {
        #region Static Members

        private static readonly LogSettings m_instance;
        #endregion

        #region Members

        private string m_logFileName;
        private string m_logFilesPath;
        private bool m_logToFile;
        private bool m_logDebug;
        private bool m_logInfo;

        #endregion

        /// <summary>
        /// Static constructor. This setups the m_instance field to hold a singleton object reference.
        /// </summary>
        static LogSettings()
        {
            m_instance = new LogSettings();
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="LogSettings"/> class.
        /// </summary>
        private LogSettings() : base(Environment.SpecialFolder.LocalApplicationData)
        {
            try
            {
                FileInfo fi;
                // GetEntryAssembly can return null, for example when unmanaged code hosts the
                // runtime; that case falls back to the main process module.
                Assembly asm = Assembly.GetEntryAssembly();

                if (asm != null)
                {
                    fi = new FileInfo(asm.Location);
                }
                else
                {
                    fi = new FileInfo(Process.GetCurrentProcess().MainModule.ModuleName);
                }
                // The name keeps its extension, so an entry assembly MyApp.exe yields files named
                // like MyApp.exe_yyyy-MM-dd.log.
                m_logFileName = fi.Name;
            }
            catch (Exception)
            {
                m_logFileName = "Default";
            }
            try
            {
                m_logFilesPath = ApplicationPaths.GetPath(Environment.SpecialFolder.CommonApplicationData, "Log Files");
            }
            catch (Exception)
            {
                // If the path lookup throws, log files go to the root of drive C.
                m_logFilesPath = @"C:\";
            }
            // Each switch is read through the base Get, with true as the second argument.
            m_logToFile = Get("LogToFile", true);
            m_logDebug = Get("LogDebug", true);
            m_logInfo = Get("LogInfo", true);
        }

        #region Properties

        public static LogSettings Instance
        {
            get
            {
                return m_instance;
            }
        }

        public string LogFileName
        {
            get { return m_logFileName; }
            // Null, empty, and any name containing a Path.GetInvalidFileNameChars character throw,
            // so a name with a path separator is rejected; a new name applies from the next entry
            // written.
            set
            {
                if (value == null)
                {
                    throw new ArgumentNullException("value");
                }
                if (value.Length == 0)
                {
                    throw new ArgumentException("Must be a valid file name.", "value");
                }
                if (value.IndexOfAny(Path.GetInvalidFileNameChars()) >= 0)
                {
                    throw new ArgumentException("Must be a valid file name.", "value");
                }
                m_logFileName = value;
            }
        }

        public string LogFilesPath
        {
            get { return m_logFilesPath; }
            // Only null, empty and invalid path characters are rejected; the folder need not
            // exist, because LogEntryHandler creates it when a write finds it missing.
            set
            {
                if (value == null)
                {
                    throw new ArgumentNullException("value");
                }
                if (value.Length == 0)
                {
                    throw new ArgumentException("Must be a valid path.", "value");
                }
                if (value.IndexOfAny(Path.GetInvalidPathChars()) >= 0)
                {
                    throw new ArgumentException("Must be a valid path.", "value");
                }
                m_logFilesPath = value;
            }
        }

        public bool LogToFile
        {
            get { return m_logToFile; }
            // Assigning the current value does nothing; otherwise Set is called first and the
            // field changes only when TrySave returns true, so a failed save keeps the old value
            // in effect.
            set
            {
                if (m_logToFile != value)
                {
                    Set("LogToFile", value);
                    if (TrySave())
                    {
                        m_logToFile = value;
                    }
                }
            }
        }


        public bool LogDebug
        {
            get { return m_logDebug; }
            // Same pattern as LogToFile; LogImpl reads this on each Debug and LocDebug call, so a
            // saved change applies at once.
            set
            {
                if (m_logDebug != value)
                {
                    Set("LogDebug", value);
                    if (TrySave())
                    {
                        m_logDebug = value;
                    }
                }
            }
        }

        public bool LogInfo
        {
            get { return m_logInfo; }
            set
            {
                if (m_logInfo != value)
                {
                    Set("LogInfo", value);
                    if (TrySave())
                    {
                        m_logInfo = value;
                    }
                }
            }
        }

        internal bool LogWarning
        {
            get { return true; }
        }

        internal bool LogError
        {
            get { return true; }
        }

        internal bool LogFatal
        {
            get { return true; }
        }
        #endregion
    }
}
