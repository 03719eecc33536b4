/*
 * Moves logging off the calling threads: AddLogEntry queues an entry and signals a background
 * thread, which drains the queue in order, formats each entry and writes it to the console and/or
 * a dated log file. A second queue keeps up to the newest MaxLogEntries for LogEntriesAvailable
 * subscribers, so a late subscriber still receives the backlog. While file logging is on, the
 * oldest .log files are deleted once the folder exceeds CleanupThreshold megabytes. The static
 * constructor starts the thread.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text;
using System.Threading;
using SELTEVIA.Util.Configuration;

namespace SELTEVIA.Util.Logging
{
    public static class LogEntryHandler
    {
        #region Constants

        private const string LOG_FILE_EXTENSION = "log";
        #endregion

        #region Variables

        private static readonly ILog m_log;

        /// <summary>
        /// Entries awaiting the log thread; AddLogEntry and the thread both lock on it.
        /// </summary>
        private static readonly Queue<LogEntry> m_logQueue;
        /// <summary>
        /// Entries awaiting LogEntriesAvailable subscribers; also the lock that guards subscribing
        /// and unsubscribing.
        /// </summary>
        private static readonly Queue<LogEntry> m_cachedLogQueue;

        /// <summary>
        /// Reset only under the m_logQueue lock after the thread finds the queue empty, so an entry
        /// queued after the reset sets it again and is never missed.
        /// </summary>
        private static readonly ManualResetEvent m_logEvent;
        private static readonly Thread m_logThread;

        private static int m_logFileCleanUpCounter;
        private static int m_lastCleanUpTick;
        private static int m_cleanupThreshold;
        #endregion

        /// <summary>
        /// Subscribing runs HandleCache at once on the subscriber's own thread, so the cached
        /// backlog reaches every current handler, not only the new one.
        /// </summary>
        public static event LogEntryEventHandler LogEntriesAvailable
        {
            add
            {
                lock (m_cachedLogQueue)
                {
                    LogEntriesAvailableImpl += value;
                }
                
                HandleCache();
            }
            remove
            {
                lock (m_cachedLogQueue)
                {
                    LogEntriesAvailableImpl -= value;
                }
            }
        }

        private static event LogEntryEventHandler LogEntriesAvailableImpl;

        static LogEntryHandler()
        {
            LogToConsole = false;
            m_log = LogManager.GetLogger(typeof(LogManager));
            m_logQueue = new Queue<LogEntry>();
            m_cachedLogQueue = new Queue<LogEntry>();
            m_logFileCleanUpCounter = 0;
            m_lastCleanUpTick = Environment.TickCount;
            m_cleanupThreshold = 25;
            m_logEvent = new ManualResetEvent(false);
            m_logThread = new Thread(LogThreadProc);
            // Make it a background thread, as this thread should not block
            // applications from shutting down.
            m_logThread.IsBackground = true;
            // Assign a name to the thread to make debugging easier.
            m_logThread.Name = typeof(LogManager).FullName;
            m_logThread.Start();

        }

        public static bool LogToConsole { get; set; }

        public static int MaxLogEntries
        {
            get { return 500; }
        }

        public static int CleanupThreshold
        {
            get { return m_cleanupThreshold; }
            set { m_cleanupThreshold = Math.Max(1, value); }
        }

        internal static void AddLogEntry(LogEntry logEntry)
        {
            lock (m_logQueue)
            {
                m_logQueue.Enqueue(logEntry);
            }
            m_logEvent.Set();
        }

        private static void LogThreadProc()
        {
            try
            {
                if (!Directory.Exists(LogSettings.Instance.LogFilesPath))
                {
                    Directory.CreateDirectory(LogSettings.Instance.LogFilesPath);
                }
            }
            catch(Exception)
            { }
            do
            {
                LogEntry logEntry = null;
                m_logEvent.WaitOne();

                do
                {
                    lock (m_logQueue)
                    {
                        if (m_logQueue.Count == 0)
                        {
                            logEntry = null;
                            m_logEvent.Reset();
                        }
                        else
                        {
                            logEntry = m_logQueue.Dequeue();
                        }
                    }

                    if (logEntry != null)
                    {
                        HandleLogEntry(logEntry);
                        // Thread.Sleep(1) pauses at least about a millisecond per entry, which
                        // bounds how fast a large backlog drains.
                        Thread.Sleep(1);
                    }
                } while (logEntry != null);

                // After each drain, subscribers receive whatever is cached, even fewer than the
                // six entries that trigger delivery in HandleLogEntry.
                HandleCache();

            } while (true);
            // ReSharper disable FunctionNeverReturns
        }

        /// <summary>
        /// Snapshots and clears the cache before calling subscribers, so a subscriber that throws
        /// loses that batch, because the exception is swallowed; the cache is then trimmed to the
        /// newest MaxLogEntries. When called from HandleLogEntry, the caller still holds the cache
        /// lock, so subscribers run under it; Monitor locks are re-entrant, so the nested locks
        /// here do not deadlock.
        /// </summary>
        private static void HandleCache()
        {
            try
            {
                LogEntryEventHandler handler = LogEntriesAvailableImpl;
                if (handler != null)
                {
                    LogEntry[] entries;
                    lock (m_cachedLogQueue)
                    {
                        entries = m_cachedLogQueue.ToArray();
                        m_cachedLogQueue.Clear();
                    }                    
                    handler(entries);
                }
            }
            catch (Exception) { }
            lock (m_cachedLogQueue)
            {
                while (m_cachedLogQueue.Count > MaxLogEntries)
                {
                    m_cachedLogQueue.Dequeue();
                }
            }
        }

        private static void HandleLogEntry(LogEntry entry)
        {
            // Every exception below is swallowed, so none reaches the log thread, where an
            // unhandled exception would end the process.
            try
            {
                lock (m_cachedLogQueue)
                {
                    m_cachedLogQueue.Enqueue(entry);

                    // The sixth cached entry starts a delivery; with no subscribers, HandleCache
                    // only trims.
                    if (m_cachedLogQueue.Count > 5)
                    {
                        HandleCache();
                    }
                }

                if (LogToConsole || LogSettings.Instance.LogToFile)
                {
                    // The date comes from the clock at write time, not from the entry's time
                    // stamp, so an entry created just before midnight but written after it lands
                    // in the next day's file.
                    string logFilePath = Path.Combine(LogSettings.Instance.LogFilesPath, String.Format("{0}_{1}.{2}", LogSettings.Instance.LogFileName, DateTime.Now.ToString("yyyy-MM-dd"), LOG_FILE_EXTENSION));
                    StringBuilder sb = new StringBuilder(512);

                    // Builds a header of local time with milliseconds and UTC offset, then
                    // location and logger name, then a line starting with the upper-cased level
                    // padded with dots to seven characters, such as INFO... or WARNING.
                    sb.Append(entry.TimeStamp.ToString("yyyy-MM-dd HH:mm:ss.fff %K", CultureInfo.InvariantCulture));
                    sb.AppendFormat(" {0} [{1}]\r\n", entry.Location, entry.Logger.Name);
                    sb.Append(entry.Level.ToString().ToUpperInvariant().PadRight(7, '.'));
                    sb.Append(": ");
                    sb.Append(entry.Message);

                    // Exception details go on a new line after DETAILS:, while any other details
                    // are appended directly after the message text.
                    if (entry.Details != null)
                    {
                        if (entry.Details is Exception)
                        {
                            sb.Append("\r\nDETAILS: ");
                        }
                        sb.Append(entry.Details.ToString());
                    }
                    sb.Append("\r\n-----------------------------------------------------------------------------------------------------------------------\r\n");

                    try
                    {
                        if (LogToConsole)
                        {
                            Console.Out.WriteLine(sb.ToString());
                        }
                    }
                    catch(Exception)
                    {}
                    try
                    {
                        if (LogSettings.Instance.LogToFile)
                        {
                            File.AppendAllText(logFilePath, sb.ToString());
                        }
                    }
                    catch (DirectoryNotFoundException)
                    {
                        // Recreates a folder removed while running and retries once; a second
                        // failure goes to the outer catch, and this entry is not written to the
                        // file.
                        Directory.CreateDirectory(LogSettings.Instance.LogFilesPath);
                        File.AppendAllText(logFilePath, sb.ToString());
                    }
                    // The counter starts at 0, so the first file-logged entry triggers a cleanup;
                    // so does every 5000th entry after it, and any entry more than 1,800,000 ms
                    // after the last cleanup.
                    if (LogSettings.Instance.LogToFile && ((m_logFileCleanUpCounter++ % 5000) == 0 || (Environment.TickCount - m_lastCleanUpTick) > 1800000)) // = 30 Minutes
                    {
                        CleanUp(m_cleanupThreshold);
                        m_lastCleanUpTick = Environment.TickCount;
                    }
                }
            }
            catch(Exception)
            { }
        }

        /// <summary>
        /// The limit is converted to bytes, and the counters named in megabytes hold bytes.
        /// Example: a limit of 25 gives 26,214,400; three 10 MiB .log files total 31,457,280, so
        /// the oldest is deleted, leaving 20,971,520, which is below the limit, and the loop stops.
        /// </summary>
        private static void CleanUp(double maxMegaBytes)
        {
            try
            {
                string[] files = Directory.GetFiles(LogSettings.Instance.LogFilesPath, String.Format("*.{0}", LOG_FILE_EXTENSION));
                long totalMegaBytes;
                long usedMegaBytes = 0;
                List<FileInfo> fileInfos = new List<FileInfo>();
                totalMegaBytes = Convert.ToInt64(maxMegaBytes*(1024*1024));
                FileInfo fi;
                foreach (string file in files)
                {
                    fi = new FileInfo(file);
                    usedMegaBytes += fi.Length;
                    fileInfos.Add(fi);
                }

                if (usedMegaBytes > totalMegaBytes)
                {
                    fileInfos.Sort(new FileCreationTimeComparer());

                    foreach (FileInfo info in fileInfos)
                    {
                        usedMegaBytes -= info.Length;
                        File.Delete(info.FullName);
                        // With the default factory, m_log queues a new entry that this same thread
                        // writes after the current one.
                        m_log.Info(String.Format("Log file {0} deleted.", info.FullName));

                        if (usedMegaBytes < totalMegaBytes)
                        {
                            break;
                        }
                    }

                }
            }
            catch (Exception ex)
            {
                m_log.Warning("Error deleting old log files", ex);
            }
        }

        #region Nested type: FileCreationTimeComparer

        internal class FileCreationTimeComparer : IComparer<FileInfo>
        {
            #region Implementation of IComparer<in FileInfo>

            public int Compare(FileInfo fi1, FileInfo fi2)
            {
                if (fi1.CreationTime == fi2.CreationTime)
                {
                    return 0;
                }
                if (fi1.CreationTime > fi2.CreationTime)
                {
                    return 1;
                }
                return -1;
            }
            #endregion
        }
        #endregion

        #region - Nested types -

        public delegate void LogEntryEventHandler(LogEntry[] entries);
        #endregion
    }
}
