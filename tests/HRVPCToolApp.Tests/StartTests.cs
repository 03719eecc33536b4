/*
 * Checks that the program settings load with a non-empty culture name, and that the main form can
 * be built with a non-empty title and then disposed.
 */
using System.Windows.Forms;
using Dorrevia.HRV.PCTool;
using Xunit;

namespace HRVPCToolApp.Tests
{
    [Collection("App")]
    public class StartTests
    {
        [Fact]
        public void SettingsAndMainFormComeUp()
        {
            Assert.False(string.IsNullOrEmpty(ProgramSettings.Instance.CultureInfoName));
            using (Form form = new MainForm())
            {
                Assert.False(string.IsNullOrEmpty(form.Text));
            }
        }
    }
}
