using System;
using System.Diagnostics;
using System.IO;
using Dorrevia.HRV.Driver;
using Dorrevia.HRV.PCTool;
using Dorrevia.HRV.PCTool.Commissioning;
using Dorrevia.HRV.PCToolUI.PDFReporter;
using Xunit;

namespace HRVPCToolApp.Tests
{
    /// <summary>
    /// The installer wizard and its commissioning report, on the unit the stand-in plays.
    /// </summary>
    [Collection("App")]
    public class WizardTests : IDisposable
    {
        public WizardTests(AppFixture fixture)
        {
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
            string file = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".pdf");
            try
            {
                PDFCommissioningReportCreator.Create(report, file);

                string text = PdfText(file);
                Assert.Contains("Anna Customer", text);
                Assert.Contains("Vent Installers Ltd", text);
                Assert.Contains("Tom Technician", text);
                Assert.Contains(DeviceMgr.Current.DeviceInfo.UnitSerialNumber, text);
            }
            finally
            {
                File.Delete(file);
            }
        }

        private static string PdfText(string file)
        {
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
