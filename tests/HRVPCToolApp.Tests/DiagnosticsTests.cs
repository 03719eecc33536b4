using System;
using System.IO;
using System.Linq;
using Dorrevia.HRV.Driver;
using Dorrevia.HRV.Driver.Data;
using Dorrevia.HRV.PCTool;
using Dorrevia.HRV.PCTool.Diagnostics;
using Dorrevia.HRV.PCTool.WeekProgram;
using Xunit;

namespace HRVPCToolApp.Tests
{
    [Collection("App")]
    public class DiagnosticsTests
    {
        private readonly AppFixture m_fixture;
        private readonly string m_folder;

        public DiagnosticsTests(AppFixture fixture)
        {
            m_fixture = fixture;
            m_folder = Path.Combine(Path.GetTempPath(), "DiagnosticsTests", Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(m_folder);
        }

        private static string DemoPath
        {
            // DEMO.hrv is looked up next to the program's assembly.
            get { return Path.Combine(Path.GetDirectoryName(typeof(MainForm).Assembly.Location), "DEMO.hrv"); }
        }

        [Fact]
        public void SavedDiagnosticsOpenAgainWithTheSameValuesAndWeekProgram()
        {
            string deviceFile = Path.Combine(m_folder, "Device.xml");
            string weekFile = Path.Combine(m_folder, "Week.xml");
            string hrvFile = Path.Combine(m_folder, "Saved.hrv");
            // Writes twenty-four weekday entries of 40, so any single index can be checked after
            // import.
            File.WriteAllText(weekFile, "<WeekProgramData><WeekdaysProgram>"
                + string.Concat(Enumerable.Repeat("<int>40</int>", 24)) + "</WeekdaysProgram></WeekProgramData>");
            m_fixture.Unit.Set(1, 820, "TEMPERATURE", "3.25");
            try
            {
                using (Device device = new Device())
                {
                    device.Open(DeviceAddress.FromIPAddress(AppFixture.Address));
                    device.SaveDiagnostics(deviceFile);
                    device.Close();
                }
            }
            finally
            {
                m_fixture.Unit.Set(1, 820, "TEMPERATURE", "8.5");
            }
            // Packs the device file and the week program into one .hrv file.
            DiagnosticsFile.Save(hrvFile, deviceFile, weekFile);

            DiagnosticsFile loaded = DiagnosticsFile.Load(hrvFile);
            DeviceMgr.Current.Open(DeviceAddress.FromFile(loaded.DeviceFilePath));
            try
            {
                WeekProgramMgr.Instance.ImportWeekProgram(loaded.WeekProgramFilePath);
                Assert.Equal(3.25, DeviceMgr.Current.SystemStatus.OutdoorTemperature.Value);
                Assert.Equal(40, WeekProgramMgr.Instance.ProgramData.WeekdaysProgram[7]);
            }
            finally
            {
                DeviceMgr.Current.Close();
            }
        }

        [Fact]
        public void DemoFileAndEmbeddedDemoUnitOpenWithRecordedValues()
        {
            string embeddedFile = Path.Combine(m_folder, "Demo.xml");
            // The embedded demo is copied to disk because devices are opened from a file path.
            using (Stream input = typeof(Device).Assembly.GetManifestResourceStream("Dorrevia.HRV.Driver.Resources.HRV a3 250 Diagnostic.xml"))
            using (Stream output = File.Create(embeddedFile))
            {
                input.CopyTo(output);
            }

            foreach (string deviceFile in new[] { DiagnosticsFile.Load(DemoPath).DeviceFilePath, embeddedFile })
            {
                using (Device device = new Device())
                {
                    device.Open(DeviceAddress.FromFile(deviceFile));
                    Assert.Equal(UnitID.a3, device.DeviceInfo.UnitID);
                    Assert.Equal(8.5, device.SystemStatus.OutdoorTemperature.Value);
                    device.Close();
                }
            }
        }

        [Theory]
        [InlineData(0)]
        [InlineData(1000)]
        public void CorruptFileFailsToLoadAndTheDemoLoadsAfterwards(int keptBytes)
        {
            string hrvFile = Path.Combine(m_folder, "Corrupt.hrv");
            // Keeps only the first 0 or 1000 bytes of the demo, giving an empty or a cut-short
            // file.
            File.WriteAllBytes(hrvFile, File.ReadAllBytes(DemoPath).Take(keptBytes).ToArray());

            Assert.ThrowsAny<Exception>(() => DiagnosticsFile.Load(hrvFile));
            // A failed load must not spoil the next one: loading the demo still yields a device
            // file that exists.
            Assert.True(File.Exists(DiagnosticsFile.Load(DemoPath).DeviceFilePath));
        }
    }
}
