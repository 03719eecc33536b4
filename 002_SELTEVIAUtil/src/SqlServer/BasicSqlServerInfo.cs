/*
 * Holds a server's name, instance and version text and formats them for display.
 */
namespace SELTEVIA.Util.SqlServer {
    /// <summary>
    /// A server instance as listed by <see cref="SqlServerHelper.EnumerateServers"/>.
    /// </summary>
    public class BasicSqlServerInfo {
        public string ServerName { get; set; }

        public string InstanceName { get; set; }

        public string Version { get; set; }

        public override string ToString() {
            // With ServerName A and InstanceName B the name is A\B; an empty instance leaves A.
            string name = string.IsNullOrEmpty(InstanceName) ? ServerName : ServerName + "\\" + InstanceName;
            return string.IsNullOrEmpty(Version) ? name : string.Format("{0} (version {1})", name, Version);
        }
    }
}
