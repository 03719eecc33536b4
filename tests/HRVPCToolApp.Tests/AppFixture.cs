using System;
using System.Net;
using DeviceStandIn;
using SELTEVIA.Util.Configuration;
using Xunit;

namespace HRVPCToolApp.Tests
{
    /// <summary>
    /// Sets the program's settings folder once for the test run, as the program's start does,
    /// and starts the device stand-in on the address HRV_STANDIN_ADDRESS names (127.0.0.1 by default).
    /// </summary>
    public sealed class AppFixture : IDisposable
    {
        private static readonly object s_lock = new object();

        public AppFixture()
        {
            lock (s_lock)
            {
                if (!ApplicationPaths.IsCompanyAndApplicationFolderSet)
                {
                    ApplicationPaths.SetCompanyAndApplicationFolder("Dorrevia", "HRV PC Tool Tests");
                }
            }
            Unit = new StandInUnit(null, Address, StandInUnit.DefaultUdpPort, StandInUnit.DefaultTcpPort);
            Unit.Log = null;
            Unit.Start();
        }

        public static IPAddress Address
        {
            get { return IPAddress.Parse(Environment.GetEnvironmentVariable("HRV_STANDIN_ADDRESS") ?? "127.0.0.1"); }
        }

        /// <summary>The device stand-in; tests that change its store restore what they change.</summary>
        public StandInUnit Unit { get; private set; }

        public void Dispose()
        {
            Unit.Stop();
        }
    }

    /// <summary>
    /// All tests share one stand-in and Windows Forms, so they run one after another.
    /// </summary>
    [CollectionDefinition("App")]
    public sealed class AppCollection : ICollectionFixture<AppFixture>
    {
    }
}
