/*
 * Reads a server's details from a connection that must already be open. Data source, database and
 * version text come straight from the connection; machine name, instance, edition and product
 * level come from one SERVERPROPERTY query each.
 */
using System.Data.SqlClient;

namespace SELTEVIA.Util.SqlServer {
    /// <summary>
    /// The details of a server, read from an open connection to it by <see cref="SqlServerHelper.GetDetailedServerInfo"/>.
    /// </summary>
    public class DetailedSqlServerInfo : BasicSqlServerInfo {
        public DetailedSqlServerInfo(SqlConnection openConnection) {
            DataSource = openConnection.DataSource;
            Database = openConnection.Database;
            Version = openConnection.ServerVersion;
            ServerVersion = new SqlServerVersion(openConnection.ServerVersion);
            // ServerName is the machine name the server reports, not the data source.
            ServerName = GetServerProperty(openConnection, "MachineName");
            InstanceName = GetServerProperty(openConnection, "InstanceName");
            Edition = GetServerProperty(openConnection, "Edition");
            ProductLevel = GetServerProperty(openConnection, "ProductLevel");
        }

        public string DataSource { get; private set; }

        public string Database { get; private set; }

        public SqlServerVersion ServerVersion { get; private set; }

        public string Edition { get; private set; }

        public string ProductLevel { get; private set; }

        public override string ToString() {
            return string.Format("{0}, {1} {2} {3}, database {4}", base.ToString(), ServerVersion.TextualVersion, Edition, ProductLevel, Database);
        }

        private static string GetServerProperty(SqlConnection connection, string propertyName) {
            // SERVERPROPERTY returns sql_variant, so the result is converted to text; the property
            // name goes in as a parameter.
            using (var command = new SqlCommand("SELECT CONVERT(nvarchar(128), SERVERPROPERTY(@propertyName))", connection)) {
                command.Parameters.AddWithValue("@propertyName", propertyName);
                object value = command.ExecuteScalar();
                // An unknown property yields SQL NULL, which arrives as DBNull, whose ToString is
                // the empty string.
                return value == null ? string.Empty : value.ToString();
            }
        }
    }
}
