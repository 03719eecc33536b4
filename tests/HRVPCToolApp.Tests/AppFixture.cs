using SELTEVIA.Util.Configuration;
using Xunit;

namespace HRVPCToolApp.Tests
{
    /// <summary>
    /// Sets the program's settings folder once for the test run, as the program's start does.
    /// </summary>
    public sealed class AppFixture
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
        }
    }

    [CollectionDefinition("App")]
    public sealed class AppCollection : ICollectionFixture<AppFixture>
    {
    }
}
