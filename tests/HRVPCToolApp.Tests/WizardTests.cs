/*
 * Checks the installer wizard and its PDF commissioning report against the unit provided by the
 * shared "App" fixture. The constructor opens the global DeviceMgr.Current connection to the
 * fixture's address, and Dispose closes it, so each test runs connected. The wizard test clicks
 * Next through the pages and polls the unit's stored values through WaitForStore. The report test
 * renders a PDF and reads its text back with pdftotext, and the customer-page test swaps an
 * application setting for the test's duration.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using DeviceStandIn;
using Dorrevia.HRV.Driver;
using Dorrevia.HRV.PCTool;
using Dorrevia.HRV.PCTool.Commissioning;
using Dorrevia.HRV.PCToolUI.PDFReporter;
using Dorrevia.HRV.PCToolUI.Wizard;
using Xunit;

namespace HRVPCToolApp.Tests
{
    /// <summary>
    /// The installer wizard and its commissioning report, on the unit the stand-in plays.
    /// </summary>
    [Collection("App")]
    public class WizardTests : IDisposable
    {
        /// <summary>
        /// Read and written directly, apart from DeviceMgr, to see what the wizard stored and to
        /// reset it afterwards.
        /// </summary>
        private readonly StandInUnit m_unit;

        public WizardTests(AppFixture fixture)
        {
            m_unit = fixture.Unit;
            // Tests in one xUnit collection run one after another, so the single global connection
            // is never opened twice at once.
            DeviceMgr.Current.Open(DeviceAddress.FromIPAddress(AppFixture.Address));
        }

        public void Dispose()
        {
            DeviceMgr.Current.Close();
        }

        [Fact]
        public void ReportCreatorWritesPdfWithTheEnteredData()
        {
            CommissioningReport report = CommissioningReport.Current;
            report.CustomerName = "Anna Customer";
            report.CompanyName = "Vent Installers Ltd";
            report.NameServiceTechnician = "Tom Technician";
            // A GUID file name avoids clashes with other files in the temp folder, and the finally
            // block removes the file even when an assertion fails.
            string file = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".pdf");
            try
            {
                PDFCommissioningReportCreator.Create(report, file);

                string text = PdfText(file);
                Assert.Contains("Anna Customer", text);
                Assert.Contains("Vent Installers Ltd", text);
                Assert.Contains("Tom Technician", text);
                // The serial number is read from the connected unit, so this checks that device
                // data, not just the entered fields, reaches the PDF.
                Assert.Contains(DeviceMgr.Current.DeviceInfo.UnitSerialNumber, text);
            }
            finally
            {
                File.Delete(file);
            }
        }

        [Fact]
        public void WizardGoesThroughItsPagesAndTunesOnlyOnTheBalancingPages()
        {
            bool done = false;
            using (Form form = new Form())
            using (WizardMainControl wizard = new WizardMainControl())
            {
                wizard.Dock = DockStyle.Fill;
                form.Controls.Add(wizard);
                // The form is shown so the pages' Visible property reflects real visibility, which
                // ShownPage relies on.
                form.Show();
                wizard.WizardDone += delegate { done = true; };
                Button next = (Button)wizard.Controls["btnNext"];
                try
                {
                    wizard.Start();
                    Assert.IsType<CommisioningReportPage1>(ShownPage(wizard));
                    Assert.False(wizard.Controls["btnPrev"].Visible);

                    next.PerformClick();
                    Assert.IsType<BalacingAirFlow_Attic_Supply>(ShownPage(wizard));
                    // On the supply page, a value of 35 should be written to 5184, and 5186 should
                    // become 1 while balancing.
                    ShownPage(wizard).Controls.OfType<SetStepControl>().Single().Value = 35;
                    WaitForStore(1, 5184, 35);
                    WaitForStore(1, 5186, 1);

                    next.PerformClick();
                    Assert.IsType<BalacingAirFlow_Attic_Exhaust>(ShownPage(wizard));
                    ShownPage(wizard).Controls.OfType<SetStepControl>().Single().Value = 45;
                    WaitForStore(1, 5185, 45);

                    next.PerformClick();
                    Assert.IsType<CommisioningReportFinal>(ShownPage(wizard));
                    // Leaving the balancing pages must set 5186 back to 0, which is the "tunes
                    // only on the balancing pages" part of the test.
                    WaitForStore(1, 5186, 0);
                    Assert.False(done);

                    next.PerformClick();
                    Assert.True(done);
                }
                finally
                {
                    wizard.Stop();
                    // Puts both values back to 20 so later tests start from the same state.
                    m_unit.Set(1, 5184, "BYTE", "20");
                    m_unit.Set(1, 5185, "BYTE", "20");
                }
            }
        }

        [Fact]
        public void CustomerPageFillsItsFieldsPastAnUnreadableCompany()
        {
            var settings = (System.Configuration.ApplicationSettingsBase)typeof(CommisioningReportPage1).Assembly
                .GetType("Dorrevia.HRV.PCToolUI.Properties.Settings").GetProperty("Default").GetValue(null);
            string companies = (string)settings["Companies"];
            CommissioningReport.Current.CustomerName = "Anna Customer";
            try
            {
                // The test sets a value the page fails to read, then checks that the customer name
                // is still filled in.
                settings["Companies"] = "Broken\t";
                using (CommisioningReportPage1 page = new CommisioningReportPage1())
                {
                    page.InitializePageData();
                    Assert.Equal("Anna Customer", page.Controls.Find("txtCustomerName", true)[0].Text);
                }
            }
            finally
            {
                // Restores the in-memory setting so other tests see the original companies list.
                settings["Companies"] = companies;
            }
        }

        private static Control ShownPage(WizardMainControl wizard)
        {
            // Single throws unless exactly one page is visible, so every call also asserts that
            // only one page is shown.
            return wizard.Controls.OfType<UserControl>().Single(page => page.Visible);
        }

        /// <summary>
        /// Waits up to 10 s for the device's communication thread to write the value.
        /// </summary>
        private void WaitForStore(int endpoint, int number, byte value)
        {
            // The check runs up to 100 times at 100 ms intervals, so at most 10 s, and stops early
            // once the first stored byte matches.
            for (int i = 0; (i < 100) && (m_unit.Get(endpoint, number)[0] != value); i++)
            {
                Thread.Sleep(100);
            }
            // If the wait times out, this assertion reports the value actually stored.
            Assert.Equal(value, m_unit.Get(endpoint, number)[0]);
        }

        private static string PdfText(string file)
        {
            // Quoting the path allows spaces in it, and "-" makes pdftotext write the text to
            // standard output.
            ProcessStartInfo info = new ProcessStartInfo("pdftotext", "\"" + file + "\" -");
            info.UseShellExecute = false;
            info.RedirectStandardOutput = true;
            using (Process process = Process.Start(info))
            {
                return process.StandardOutput.ReadToEnd();
            }
        }
    }
}
