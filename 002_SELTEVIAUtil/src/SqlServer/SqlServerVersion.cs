/*
 * Turns the version string a server reports into a major-release value and a readable name. A
 * static table, filled once per process, maps known build prefixes to release names. The instance
 * constructor first picks a generic name from the leading number, then overrides it when a table
 * key is a prefix of the input. Both results are fixed at construction and exposed read-only.
 */
using System.Collections.Generic;

namespace SELTEVIA.Util.SqlServer {
    public class SqlServerVersion {
        #region Enumerations

        public enum MajorVersions {
            SqlServer2000,
            SqlServer2005,
            SqlServer2008,
            SqlServer2008R2,
            SqlServer2012,
            Unknown
        }

        #endregion Enumerations
        #region Static Fields

        /// <summary>
        /// Keys must be unique: Add throws on a duplicate, and a throw in the static constructor
        /// leaves the type unusable for the rest of the process.
        /// </summary>
        private static readonly Dictionary<string, string> m_textualVersions;

        #endregion Static Fields

        #region Fields

        private readonly MajorVersions m_majorVersion;
        private readonly string m_textualVersion;

        #endregion Fields

        #region Constructors

        static SqlServerVersion() {
            m_textualVersions = new Dictionary<string, string> ();
            
            m_textualVersions.Add("8.00.194" , "SQL Server 2000 RTM");
            m_textualVersions.Add("8.00.384" , "SQL Server 2000 SP1");
            m_textualVersions.Add("8.00.532" , "SQL Server 2000 SP2");
            m_textualVersions.Add("8.00.760" , "SQL Server 2000 SP3");
            m_textualVersions.Add("8.00.2039", "SQL Server 2000 SP4");

            m_textualVersions.Add("9.00.1399", "SQL Server 2005 RTM");
            m_textualVersions.Add("9.00.2047", "SQL Server 2005 SP1");
            m_textualVersions.Add("9.00.3042", "SQL Server 2005 SP2");
            m_textualVersions.Add("9.00.4035", "SQL Server 2005 SP3");
            m_textualVersions.Add("9.00.5000", "SQL Server 2005 SP4");

            m_textualVersions.Add("10.00.1600", "SQL Server 2008 RTM");
            m_textualVersions.Add("10.00.2531", "SQL Server 2008 SP1");
            m_textualVersions.Add("10.00.4000", "SQL Server 2008 SP2");
            m_textualVersions.Add("10.00.5500", "SQL Server 2008 SP3");

            m_textualVersions.Add("10.50.1600", "SQL Server 2008 R2 RTM");
            m_textualVersions.Add("10.50.2500", "SQL Server 2008 R2 SP1");
            m_textualVersions.Add("10.50.4000", "SQL Server 2008 R2 SP2");

            m_textualVersions.Add("11.00.2100", "SQL Server 2012 RTM");
            m_textualVersions.Add("11.00.3000", "SQL Server 2012 SP1");
        }

        /// <summary>
        /// Only code in this assembly creates instances, such as GetServerVersion passing the
        /// ServerVersion of an open connection.
        /// </summary>
        internal SqlServerVersion(string version) {
            // A null or blank input returns early with Unknown and leaves TextualVersion null,
            // whereas an unrecognised input gets the text Unknown.
            if (version == null || version.Trim().Length == 0) {
                m_majorVersion = MajorVersions.Unknown;

                return;
            }

            if (version.StartsWith("8.")) {
                m_majorVersion = MajorVersions.SqlServer2000;
                m_textualVersion = "SQL Server 2000";
            } else if (version.StartsWith("9.")) {
                m_majorVersion = MajorVersions.SqlServer2005;
                m_textualVersion = "SQL Server 2005";
            } else if (version.StartsWith("10.5")) {
                m_majorVersion = MajorVersions.SqlServer2008R2;
                m_textualVersion = "SQL Server 2008 R2";
            } else if (version.StartsWith("10.")) {
                m_majorVersion = MajorVersions.SqlServer2008;
                m_textualVersion = "SQL Server 2008";
            } else if (version.StartsWith("11.")) {
                m_majorVersion = MajorVersions.SqlServer2012;
                m_textualVersion = "SQL Server 2012";
            } else {
                m_majorVersion = MajorVersions.Unknown;
                m_textualVersion = "Unknown";
            }

            // Example: 10.50.1600.1 first gets SQL Server 2008 R2, then key 10.50.1600 matches and
            // the name becomes SQL Server 2008 R2 RTM; 9.00.1500 matches no key and keeps SQL
            // Server 2005. There is no break, so if several keys matched, the last one enumerated
            // would win.
            foreach (string versionStr in m_textualVersions.Keys) {
                if (version.StartsWith(versionStr)) {
                    m_textualVersion = m_textualVersions[versionStr];
                }
            }
        }

        #endregion Constructors

        #region Properties

        public string TextualVersion {
            get {
                return m_textualVersion;
            }
        }

        public MajorVersions MajorVersion {
            get {
                return m_majorVersion;
            }
        }

        #endregion Properties
    }
}
