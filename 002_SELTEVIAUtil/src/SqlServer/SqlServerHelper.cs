/*
 * Finds database servers on the local network and reads a server's version or details, either on
 * the calling thread or in the background. Each synchronous method has an Async twin that wraps it
 * in a private delegate and starts it with BeginInvoke, so the work runs on a thread-pool thread.
 * The matching callback calls EndInvoke on that thread and raises the Completed event with either
 * the result or the exception, echoing the caller's userState. The only shared state is the
 * logger.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using SELTEVIA.Util.EventArgs;
using SELTEVIA.Util.Logging;

namespace SELTEVIA.Util.SqlServer {
    public sealed class SqlServerHelper {
        #region Private Delegates

        private delegate IList<BasicSqlServerInfo> EnumerateServersDelegate();

        private delegate SqlServerVersion GetServerVersionDelegate(string connectionString);

        private delegate DetailedSqlServerInfo GetDetailedServerInfoDelegate(string connectionString);

        #endregion Private Delegates

        #region Fields

        private readonly ILog m_log;

        #endregion Fields

        #region Constructors

        public SqlServerHelper() {
            m_log = LogManager.GetLogger(this);
        }

        #endregion Constructors

        #region Events

        public event EventHandler<AsyncCompletedEventArgsEx<IList<BasicSqlServerInfo>>> EnumerateServersCompleted;

        public event EventHandler<AsyncCompletedEventArgsEx<SqlServerVersion>> GetServerVersionCompleted;

        public event EventHandler<AsyncCompletedEventArgsEx<DetailedSqlServerInfo>> GetDetailedServerInfoCompleted;

        #endregion Events

        #region Public Methods

        #region Synchronous

        public IList<BasicSqlServerInfo> EnumerateServers() {
            var servers = new List<BasicSqlServerInfo>();

            try {
                // Returns one row per visible instance; when none answer, the table is empty and
                // so is the returned list.
                var table = System.Data.Sql.SqlDataSourceEnumerator.Instance.GetDataSources();

                foreach (System.Data.DataRow row in table.Rows) {
                    var server = new BasicSqlServerInfo();

                    // Columns are matched by name, so a property whose column is absent stays
                    // unset; a database null becomes an empty string through ToString.
                    foreach (System.Data.DataColumn col in table.Columns) {
                        if (col.ColumnName.Equals("ServerName")) {
                            server.ServerName = row[col].ToString();
                        }
                        if (col.ColumnName.Equals("InstanceName")) {
                            server.InstanceName = row[col].ToString();
                        }
                        if (col.ColumnName.Equals("Version")) {
                            server.Version = row[col].ToString();
                        }
                    }

                    m_log.Debug(server.ToString());

                    servers.Add(server);
                }

                return servers;
            } catch(Exception ex) {
                m_log.Error("An error occurred enumerating SQL Servers on the local network.", ex);

                // Rethrowing keeps the original stack trace; on the background path EndInvoke
                // raises it again and the callback hands it to the event.
                throw;
            }
        }

        public SqlServerVersion GetServerVersion(string connectionString) {
            using (var server = new SqlConnection(connectionString)) {
                // ServerVersion can only be read from an open connection; the using block closes
                // it again even when a later step throws.
                server.Open();

                return new SqlServerVersion(server.ServerVersion);
            }
        }

        public DetailedSqlServerInfo GetDetailedServerInfo(string connectionString) {
            using (var server = new SqlConnection(connectionString)) {
                server.Open();

                // The connection is still open while DetailedSqlServerInfo is built from it and is
                // disposed as soon as its constructor returns.
                return new DetailedSqlServerInfo(server);
            }
        }

        #endregion Synchronous

        #region Asynchronous

        public void EnumerateServersAsync(Object userState) {
            var d = new EnumerateServersDelegate(EnumerateServers);

            // BeginInvoke queues EnumerateServers on a pool thread and returns at once; userState
            // comes back as AsyncState in the callback.
            d.BeginInvoke(EnumerateServersCallback, userState);
        }

        public void GetServerVersionAsync(string connectionString, Object userState) {
            var d = new GetServerVersionDelegate(GetServerVersion);

            d.BeginInvoke(connectionString, GetServerVersionCallback, userState);
        }

        public void GetDetailedServerInfoAsync(string connectionString, Object userState) {
            var d = new GetDetailedServerInfoDelegate(GetDetailedServerInfo);

            d.BeginInvoke(connectionString, GetDetailedServerInfoCallback, userState);
        }

        #endregion Asynchronous

        #endregion Public Methods

        #region Private Methods

        #region Callbacks

        private void EnumerateServersCallback(IAsyncResult asyncResult) {
            Exception exception = null;
            IList<BasicSqlServerInfo> result = null;

            try {
                // A delegate's BeginInvoke yields an AsyncResult whose AsyncDelegate is the
                // delegate created in the Async method; EndInvoke returns its result or rethrows
                // what it threw.
                result = ((EnumerateServersDelegate) ((System.Runtime.Remoting.Messaging.AsyncResult) asyncResult).AsyncDelegate).EndInvoke(asyncResult);
            } catch(Exception ex) {
                exception = ex;
            }

            // Handlers run on the worker thread, not the caller's; with no subscriber the outcome
            // is dropped, and the cancelled flag is always false.
            var handler = EnumerateServersCompleted;
            if (handler != null) {
                handler(this, new AsyncCompletedEventArgsEx<IList<BasicSqlServerInfo>>(exception, false, asyncResult.AsyncState, result));
            }
        }

        private void GetServerVersionCallback(IAsyncResult asyncResult) {
            Exception exception = null;
            SqlServerVersion result = null;

            try {
                // An exception from GetServerVersion, such as a failed Open, ends up in the event
                // args instead of escaping the pool thread.
                result = ((GetServerVersionDelegate) ((System.Runtime.Remoting.Messaging.AsyncResult) asyncResult).AsyncDelegate).EndInvoke(asyncResult);
            } catch(Exception ex) {
                exception = ex;
            }

            var handler = GetServerVersionCompleted;
            if (handler != null) {
                handler(this, new AsyncCompletedEventArgsEx<SqlServerVersion>(exception, false, asyncResult.AsyncState, result));
            }
        }

        private void GetDetailedServerInfoCallback(IAsyncResult asyncResult) {
            Exception exception = null;
            DetailedSqlServerInfo result = null;

            try {
                result = ((GetDetailedServerInfoDelegate) ((System.Runtime.Remoting.Messaging.AsyncResult) asyncResult).AsyncDelegate).EndInvoke(asyncResult);
            } catch(Exception ex) {
                exception = ex;
            }

            var handler = GetDetailedServerInfoCompleted;
            if (handler != null) {
                handler(this, new AsyncCompletedEventArgsEx<DetailedSqlServerInfo>(exception, false, asyncResult.AsyncState, result));
            }
        }

        #endregion Callbacks

        #endregion Private Methods
    }
}
