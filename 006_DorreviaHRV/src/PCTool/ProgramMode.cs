/*
 * Decides once, in the static constructor, whether the tool runs in end-user, installer or service
 * mode. It does this by comparing the ProgramMode app setting with three fixed GUID strings. Each
 * branch sets all three flags so that exactly one is true. The properties only read these flags,
 * so the mode cannot change while the program runs.
 */
using System;
using System.Configuration;
using SELTEVIA.Util.Logging;

namespace Dorrevia.HRV.PCTool
{
    /// <summary>
    /// General static information about the current program mode. Note that
    /// the program mode is read from the configuration (app.config) file
    /// (defaulting to Service if the configuration value is not present).
    /// </summary>
    public static class ProgramMode
    {
        private static bool m_isEndUser;
        private static bool m_isInstaller;
        private static bool m_isService;

        static ProgramMode()
        {
            ILog log = LogManager.GetLogger(typeof(ProgramMode));

            try
            {
                string opMode = ConfigurationManager.AppSettings["ProgramMode"];
                // A missing setting is replaced by the same GUID the service case matches, so
                // absent configuration selects service mode. A value that is present but
                // unrecognized selects end-user mode instead.
                if (opMode == null)
                {
                    opMode = "{FC0CB02C-1695-4064-BCD9-FC0A5D77ED3D}";
                }

                // Trimming lets surrounding whitespace still match. The string switch is
                // case-sensitive, so a GUID written in different letter case goes to the default
                // branch.
                opMode = opMode.Trim();
                switch (opMode)
                {
                    case "{47464213-F94A-495e-81A0-486E54CB4F64}":
                        m_isEndUser = true;
                        m_isInstaller = false;
                        m_isService = false;
                        log.Debug("Running in EndUser mode.");
                        break;
                    case "{E4C3938B-9F3E-427e-85CF-A42FE350326D}":
                        m_isEndUser = false;
                        m_isInstaller = true;
                        m_isService = false;
                        log.Debug("Running in Installer mode.");
                        break;
                    case "{FC0CB02C-1695-4064-BCD9-FC0A5D77ED3D}":
                        m_isEndUser = false;
                        m_isInstaller = false;
                        m_isService = true;
                        log.Debug("Running in Service mode.");
                        break;
                    default:
                        log.Warning(string.Format("Unknown program mode '{0}', defaulting to End-User mode!",
                                                  opMode));
                        m_isEndUser = true;
                        m_isInstaller = false;
                        m_isService = false;
                        break;
                }
            }
            catch (Exception e)
            {
                // Any exception while reading configuration is logged and gives end-user mode, so
                // the type initializer itself does not fail.
                log.Error("An unexpected error occurred getting program mode, defaulting to End-User mode!", e);
                m_isEndUser = true;
                m_isInstaller = false;
                m_isService = false;
            }
        }

        public static bool IsEndUser
        {
            get { return m_isEndUser; }
        }

        public static bool IsInstaller
        {
            get { return m_isInstaller; }
        }

        public static bool IsService
        {
            get { return m_isService; }
        }
    }
}
