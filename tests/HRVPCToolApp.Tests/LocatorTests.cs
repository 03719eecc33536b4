/*
 * Tests discovery and opening of the unit that the shared App fixture serves at
 * AppFixture.Address. Each test first changes the fixture's unit values or the saved settings. It
 * then locates the unit through DeviceLocator, whose single match by IP address gives the
 * DeviceInfo the assertions read. Every change is undone in a finally block, because the fixture
 * and the settings singletons are shared by the whole App collection, and a leftover alarm, name
 * or type choice would alter what later tests see. UI checks host a control in a throwaway Form
 * and pump messages with WaitFor while background searches run.
 */
using System;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using Dorrevia.HRV.Driver;
using Dorrevia.HRV.Driver.Data;
using Dorrevia.HRV.PCTool;
using Xunit;

namespace HRVPCToolApp.Tests
{
    /// <summary>
    /// Finding the stand-in's unit on the LAN (UDP discovery, then its DeviceInfo over TCP) and opening it.
    /// </summary>
    [Collection("App")]
    public class LocatorTests
    {
        /// <summary>
        /// Shared fixture whose Unit answers discovery and TCP reads; tests write its values with
        /// Set and read raw bytes with Get.
        /// </summary>
        private readonly AppFixture m_fixture;

        public LocatorTests(AppFixture fixture)
        {
            m_fixture = fixture;
        }

        private static DeviceInfo Locate()
        {
            DeviceLocator.Instance.Locate(false);
            // Single throws when no located device, or more than one, has the fixture's address,
            // so a unit that does not answer the search fails the test here.
            return DeviceLocator.Instance.LocatedDevices.Single(d => AppFixture.Address.Equals(d.DeviceAddress.IPAddress));
        }

        /// <summary>Waits, pumping messages, until the condition holds or 15 s have passed.</summary>
        private static void WaitFor(Func<bool> condition)
        {
            // On timeout the loop just ends without failing; the caller's next assertion reports
            // the failure.
            DateTime end = DateTime.Now.AddSeconds(15);
            while (!condition() && DateTime.Now < end)
            {
                // DoEvents runs queued UI work on the test thread, so control updates from the
                // search can arrive while waiting.
                Application.DoEvents();
                Thread.Sleep(50);
            }
        }

        private static T Find<T>(Control control, string name) where T : Control
        {
            // Searches all descendants by name; Single throws unless exactly one control carries
            // the name, and the cast throws if it has another type.
            return (T)control.Controls.Find(name, true).Single();
        }

        [Theory]
        [InlineData("0x0011", "ETHERNET_ALARM", 1)]
        [InlineData("0", "ETHERNET", 0)]
        public void SelectionListsTheUnitAndFiltersAlarms(string alarmCode, string icon, int listedWithAlarmFilter)
        {
            // Located before the try so that the finally block can clear the name on the same
            // DeviceInfo.
            DeviceInfo info = Locate();
            try
            {
                DeviceSettingsMgr.Instance.SetName(info, "Kitchen");
                m_fixture.Unit.Set(1, 1008, "WORD", alarmCode);
                using (Form form = new Form())
                {
                    SelectDeviceControl control = new SelectDeviceControl();
                    form.Controls.Add(control);
                    form.Show();
                    Button search = Find<Button>(control, "btnSearch");
                    WaitFor(() => search.Enabled);      // the search that Load starts
                    // Clicking starts a fresh search, which disables the button again; the list is
                    // read only once the button is enabled, after that search.
                    search.PerformClick();
                    WaitFor(() => search.Enabled);

                    ListView list = Find<ListView>(control, "lvDevices");
                    // Single requires the unit to appear exactly once in the list.
                    ListViewItem item = list.Items.Cast<ListViewItem>().Single();
                    Assert.EndsWith(" - Kitchen", item.Text);
                    Assert.Equal("ECO 120 Silver", item.SubItems[1].Text);
                    Assert.Equal("Humidity 45 %", item.SubItems[2].Text);
                    Assert.Equal(icon, item.ImageKey);
                    // With alarm code 0x0011 the filtered list keeps the unit (1 item); with 0 it
                    // is filtered out (0 items).
                    Find<CheckBox>(control, "cbShowOnlyAlarms").Checked = true;
                    Assert.Equal(listedWithAlarmFilter, list.Items.Count);
                }
            }
            finally
            {
                // Puts the value at 1/1008 back to 0 and clears the name, so later tests locate
                // the unit with no alarm and no name.
                m_fixture.Unit.Set(1, 1008, "WORD", "0");
                DeviceSettingsMgr.Instance.SetName(info, string.Empty);
            }
        }

        [Theory]
        [InlineData("0", "45%", 45, false)]
        [InlineData("0x0011", "45%", 45, true)]     // an alarm code
        [InlineData("0", "90%", 90, true)]          // humidity above 80 %
        public void SearchListsTheUnitWithHumidityAndAlarm(string alarmCode, string humidity, int shownHumidity, bool hasAlarm)
        {
            try
            {
                // Both values are set before Locate, because the DeviceInfo is filled in during
                // the search.
                m_fixture.Unit.Set(1, 1008, "WORD", alarmCode);
                m_fixture.Unit.Set(1, 5232, "PERCENT", humidity);
                DeviceInfo info = Locate();
                Assert.Equal("12345678", info.CCMSerialNumber);
                Assert.Equal(UnitID.a3, info.UnitID);
                // Row three has no alarm code, yet humidity 90 still makes HasAlarm true, per the
                // row's note about humidity above 80 %.
                Assert.Equal(shownHumidity, info.RelativeHumidity);
                Assert.Equal(hasAlarm, info.HasAlarm);
            }
            finally
            {
                m_fixture.Unit.Set(1, 1008, "WORD", "0");
                m_fixture.Unit.Set(1, 5232, "PERCENT", "115");
            }
        }

        [Theory]
        [InlineData(1, null, UnitID.w1Old)]                   // asks for the type (SelectHrvUnitType)
        [InlineData(1, UnitID.w1New, UnitID.w1New)]           // the type chosen before
        [InlineData(2, null, UnitID.w2a2Unspecified)]         // asks for the type
        [InlineData(2, UnitID.w2, UnitID.w2)]
        public void UnitCodeTakesTheStoredTypeChoice(int code, UnitID? stored, UnitID expected)
        {
            // GetValueOrDefault builds a choice even when none is stored, so the finally block can
            // call Remove in every case; the serial matches the one the search reports.
            HrvUnitType choice = new HrvUnitType("12345678", stored.GetValueOrDefault());
            try
            {
                // The word at 4/19 carries the code; the finally block sets it back to 3.
                m_fixture.Unit.Set(4, 19, "WORD", code.ToString());
                if (stored.HasValue)
                {
                    HrvUnitSettings.Instance.HrvUnitType.Add(choice);
                }
                // Code 1 with no stored choice gives w1Old, and with w1New stored gives w1New;
                // code 2 gives w2a2Unspecified or the stored w2.
                Assert.Equal(expected, Locate().UnitID);
            }
            finally
            {
                HrvUnitSettings.Instance.HrvUnitType.Remove(choice);
                m_fixture.Unit.Set(4, 19, "WORD", "3");
            }
        }

        [Fact]
        public void UnitNameIsSaved()
        {
            DeviceInfo info = Locate();
            try
            {
                DeviceSettingsMgr.Instance.SetName(info, "Kitchen");
                // A null name keeps the one set before, so GetName still returns Kitchen.
                DeviceSettingsMgr.Instance.SetName(info, null);      // a label edit left unchanged
                Assert.Equal("Kitchen", DeviceSettingsMgr.Instance.GetName(info));
                // The name is written to the settings file at FullPath as element text.
                Assert.Contains(">Kitchen<", File.ReadAllText(DeviceSettingsMgr.Instance.FullPath));
            }
            finally
            {
                DeviceSettingsMgr.Instance.SetName(info, string.Empty);
            }
        }

        [Fact]
        public void OpenPollsTheUnitUntilItIsLost()
        {
            // A ManualResetEvent stays set, so an error raised before WaitOne is still seen.
            ManualResetEvent lost = new ManualResetEvent(false);
            Device device = new Device();
            device.CommunicationError += (d, error) => lost.Set();
            try
            {
                // EndOpen blocks until BeginOpen's work completes, so State can be checked right
                // away.
                device.EndOpen(device.BeginOpen(Locate().DeviceAddress, null, null));
                Assert.Equal(DeviceState.Opened, device.State);
                Assert.Equal(8.5, device.SystemStatus.OutdoorTemperature.Value);
                Assert.Equal(YesNoStatus.Yes, device.SystemStatus.CcConnected.Value);

                // With the unit stopped, polling fails and CommunicationError must fire within 20
                // s.
                m_fixture.Unit.Stop();
                Assert.True(lost.WaitOne(20000));
            }
            finally
            {
                // The unit is restarted before the device is closed, so later tests can still find
                // it.
                m_fixture.Unit.Start();
                device.Close();
            }
        }

        [Fact]
        public void WaitingDialogEndsWhenTheCcIsConnected()
        {
            // The current raw bytes are kept so they can be written back, first to connect and
            // then again in finally if the test stops early.
            byte[] cc = m_fixture.Unit.Get(6, 128);
            m_fixture.Unit.Set(6, 128, "BINDINGENTRY", "0 0 0 0 0xFF");
            try
            {
                DeviceMgr.Current.Open(DeviceAddress.FromIPAddress(AppFixture.Address));
                using (Form form = new Form())
                {
                    form.Controls.Add(new WaitingForCcOrAirDialControl());
                    form.Show();
                    // Putting the original entry back while the control is shown is what the
                    // dialog must detect.
                    m_fixture.Unit.Set(6, 128, cc);
                    // The control ends by setting its host form's DialogResult; pumping lets the
                    // polled result reach it.
                    WaitFor(() => form.DialogResult != DialogResult.None);
                    Assert.Equal(DialogResult.OK, form.DialogResult);
                }
            }
            finally
            {
                m_fixture.Unit.Set(6, 128, cc);
                DeviceMgr.Current.Close();
            }
        }
    }
}
