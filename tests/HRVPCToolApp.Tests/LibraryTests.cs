using System;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Threading;
using Dorrevia.HRV.Driver;
using Dorrevia.HRV.Driver.Data;
using log4net.Appender;
using SELTEVIA.Util.Collections;
using SELTEVIA.Util.Encoding;
using SELTEVIA.Util.EventArgs;
using SELTEVIA.Util.Logging;
using SELTEVIA.Util.Logging.Log4Net;
using SELTEVIA.Util.SqlServer;
using Xunit;

namespace HRVPCToolApp.Tests
{
    /// <summary>Library calls that no screen uses.</summary>
    [Collection("App")]
    public class LibraryTests
    {
        private readonly AppFixture m_fixture;

        public LibraryTests(AppFixture fixture)
        {
            m_fixture = fixture;
        }

        [Fact]
        public void SqlServerHelperDeliversErrorsInCompletedEvents()
        {
            // A port that was free a moment ago: nothing answers there.
            var listener = new TcpListener(AppFixture.Address, 0);
            // Binding to port 0 lets the system pick a free port. Stopping at once leaves a port
            // where nothing answers.
            listener.Start();
            int port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            // Connect Timeout=1 keeps each failed connection attempt to about a second.
            string connectionString = string.Format("Data Source={0},{1};Connect Timeout=1;User ID=test;Password=test", AppFixture.Address, port);

            var helper = new SqlServerHelper();
            AsyncCompletedEventArgsEx version = null, details = null;
            AsyncCompletedEventArgsEx<System.Collections.Generic.IList<BasicSqlServerInfo>> servers = null;
            // Each handler signals once, so Wait succeeds only after all three completion events
            // have arrived.
            var done = new CountdownEvent(3);
            helper.GetServerVersionCompleted += (s, e) => { version = e; done.Signal(); };
            helper.GetDetailedServerInfoCompleted += (s, e) => { details = e; done.Signal(); };
            helper.EnumerateServersCompleted += (s, e) => { servers = e; done.Signal(); };
            helper.GetServerVersionAsync(connectionString, "version");
            helper.GetDetailedServerInfoAsync(connectionString, "details");
            helper.EnumerateServersAsync("servers");

            // Failures come back in the event arguments, not as thrown exceptions, together with
            // the user state passed to each call.
            Assert.True(done.Wait(60000));
            Assert.IsType<System.Data.SqlClient.SqlException>(version.Error);
            Assert.Equal("version", version.UserState);
            Assert.IsType<System.Data.SqlClient.SqlException>(details.Error);
            Assert.Equal("details", details.UserState);
            // Mono has no SqlDataSourceEnumerator (NotImplementedException); elsewhere the list may come back.
            Assert.True(servers.Error != null || servers.Value != null);
            Assert.Equal("servers", servers.UserState);
        }

        [Theory]
        [InlineData("10.50.1600.1", SqlServerVersion.MajorVersions.SqlServer2008R2, "SQL Server 2008 R2 RTM")]
        [InlineData("10.00.5500.0", SqlServerVersion.MajorVersions.SqlServer2008, "SQL Server 2008 SP3")]
        [InlineData("9.00.1500", SqlServerVersion.MajorVersions.SqlServer2005, "SQL Server 2005")]
        [InlineData("8.00.2039", SqlServerVersion.MajorVersions.SqlServer2000, "SQL Server 2000 SP4")]
        [InlineData("11.00.3000.0", SqlServerVersion.MajorVersions.SqlServer2012, "SQL Server 2012 SP1")]
        [InlineData("12.0.2000.8", SqlServerVersion.MajorVersions.Unknown, "Unknown")]
        [InlineData(" ", SqlServerVersion.MajorVersions.Unknown, null)]
        public void SqlServerVersionNamesVersions(string reported, SqlServerVersion.MajorVersions major, string name)
        {
            // Only the helper creates versions (from an open connection's ServerVersion).
            var version = (SqlServerVersion)Activator.CreateInstance(typeof(SqlServerVersion), BindingFlags.Instance | BindingFlags.NonPublic, null, new object[] { reported }, null);

            // A 12.x version maps to Unknown with the text "Unknown". A blank string gives Unknown
            // with no text at all.
            Assert.Equal(major, version.MajorVersion);
            Assert.Equal(name, version.TextualVersion);
        }

        [Fact]
        public void TimeoutQueueTimesOutAndTerminates()
        {
            var queue = new TimeoutQueue<string>();
            // On an empty queue, Dequeue gives null once the 50 ms timeout passes.
            Assert.Null(queue.Dequeue(50));

            string released = "not yet";
            // Waits with no timeout, so only ClearAndTerminate can release it.
            var waiter = new Thread(() => released = queue.Dequeue(Timeout.Infinite));
            waiter.Start();
            // Gives the waiter time to start waiting before the queue is terminated.
            Thread.Sleep(100);
            queue.ClearAndTerminate();
            Assert.True(waiter.Join(5000));
            // A terminated queue releases waiters with null, and answers later Dequeue calls with
            // null at once, even with an infinite timeout.
            Assert.Null(released);
            Assert.True(queue.Terminated);
            Assert.Null(queue.Dequeue(Timeout.Infinite));

            // Enqueue returns the new count and clears the terminated state, so the queue works
            // again.
            Assert.Equal(1, queue.Enqueue("a"));
            Assert.False(queue.Terminated);
            Assert.Equal("a", queue.Dequeue(0));
            Assert.Throws<ArgumentNullException>(() => queue.Enqueue(null));
        }

        [Theory]
        [InlineData(0, 0x00)]
        [InlineData(7, 0x07)]
        [InlineData(42, 0x42)]
        [InlineData(99, 0x99)]
        public void BcdRoundTrips(byte binary, byte bcd)
        {
            // Each decimal digit goes into its own nibble, so 42 becomes 0x42, and ToBinary
            // reverses it.
            Assert.Equal(bcd, BcdEncoding.ToBcd(binary));
            Assert.Equal(binary, BcdEncoding.ToBinary(bcd));
        }

        [Fact]
        public void BcdRejectsOutOfRange()
        {
            // 100 needs three digits and cannot fit one byte. 154 is 0x9A, whose low nibble A is
            // not a decimal digit.
            Assert.Throws<ArgumentOutOfRangeException>(() => BcdEncoding.ToBcd(100));
            Assert.Throws<ArgumentOutOfRangeException>(() => BcdEncoding.ToBinary(154));
        }

        [Fact]
        public void LogLineReachesLog4Net()
        {
            // Configures the repository of the assembly that holds LogFactory, with an in-memory
            // appender that captures the events.
            var repository = log4net.LogManager.GetRepository(typeof(LogFactory).Assembly);
            var appender = new MemoryAppender();
            log4net.Config.BasicConfigurator.Configure(repository, appender);
            // The previous factory is kept so finally can put it back for the other tests.
            ILogFactory previous = LogFactory.GetLogFactory();
            LogFactory.SetLogFactory(new Log4NetLogFactory());
            try
            {
                var error = new InvalidOperationException("boom");
                // GetLogger(this) names the logger after the test's type, which the assertions
                // below check.
                LogManager.GetLogger(this).Warning("a warning", error);

                var logged = appender.GetEvents().Single();
                Assert.Equal(GetType().FullName, logged.LoggerName);
                Assert.Equal(log4net.Core.Level.Warn, logged.Level);
                Assert.Equal("a warning", logged.RenderedMessage);
                Assert.Same(error, logged.ExceptionObject);
            }
            finally
            {
                LogFactory.SetLogFactory(previous);
                // Removes the in-memory appender configuration from the repository again.
                repository.ResetConfiguration();
            }
        }

        [Fact]
        public void HeatingSurfaceEnrollmentReachesTheUnit()
        {
            var unit = m_fixture.Unit;
            using (var device = new Device())
            {
                device.Open(DeviceAddress.FromIPAddress(AppFixture.Address));
                try
                {
                    device.SimulateHeatingSurfaceEnrollment(HeatingSurfaceEnrollmentStates.GeothermalSurfaceFound);
                    Assert.Equal(1, unit.Store.ReadByte(6, 5906));
                    Assert.Equal(0x4001, unit.Store.ReadUInt16(1, 1008));

                    // The communication thread sees the found surface, then acknowledges it once asked to enroll.
                    Assert.True(WaitFor(device.CanEnrollHeatingSurface));
                    Assert.Equal(HeatingSurfaceEnrollmentStates.GeothermalSurfaceFound, device.SystemStatus.HeatingSurfaceEnrollmentState.Value);
                    device.EnrollHeatingSurface();
                    Assert.True(WaitFor(() => unit.Store.ReadUInt16(1, 1008) == 0));
                    Assert.Equal(0x4001, unit.Store.ReadUInt16(1, 1009));
                }
                finally
                {
                    device.Close();
                    unit.Set(6, 5906, 0);
                    // Sets both bytes of each 16-bit parameter back to zero.
                    unit.Set(1, 1009, 0, 0);
                    unit.Set(1, 1008, 0, 0);
                }
            }
        }

        [Fact]
        public void HumidityAlarmFollowsTheHumidity()
        {
            var unit = m_fixture.Unit;
            // Keeps the raw humidity bytes so they can be put back afterwards.
            byte[] humidity = unit.Get(1, 5232);
            using (var device = new Device())
            {
                device.Open(DeviceAddress.FromIPAddress(AppFixture.Address));
                try
                {
                    // 230 must raise the humidity alarm and 128 must clear it; the device picks up
                    // each change while it polls.
                    unit.Set(1, 5232, 230);
                    Assert.True(WaitFor(() => device.SystemStatus.HumidityAlarm.Value == YesNoStatus.Yes));
                    unit.Set(1, 5232, 128);
                    Assert.True(WaitFor(() => device.SystemStatus.HumidityAlarm.Value == YesNoStatus.No));
                }
                finally
                {
                    device.Close();
                    unit.Set(1, 5232, humidity);
                }
            }
        }

        private static bool WaitFor(Func<bool> condition)
        {
            // Polls up to 600 times at 100 ms intervals, about a minute, without pumping messages.
            for (int i = 0; i < 600 && !condition(); i++)
            {
                Thread.Sleep(100);
            }
            // Returns the final check so the caller can assert on it.
            return condition();
        }
    }
}
