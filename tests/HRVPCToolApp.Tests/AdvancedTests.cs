using System;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using DeviceStandIn;
using Dorrevia.HRV.Driver;
using Dorrevia.HRV.Driver.Data;
using Dorrevia.HRV.PCTool;
using Dorrevia.HRV.PCToolUI;
using Dorrevia.HRV.PCToolUI.Advanced;
using Dorrevia.HRV.PCToolUI.Controls;
using Xunit;
using ZWaveFunctions = Dorrevia.HRV.PCToolUI.Advanced.ZWaveFunctions;

namespace HRVPCToolApp.Tests
{
    /// <summary>Advanced tab: alarm log, bypass, boost, night cooling and Z-Wave, against the stand-in.</summary>
    [Collection("App")]
    public class AdvancedTests : IDisposable
    {
        private readonly StandInUnit m_unit;

        public AdvancedTests(AppFixture fixture)
        {
            m_unit = fixture.Unit;
            // xUnit builds a new instance for each test, so each test gets its own opened
            // connection. Tests that close and reopen it still leave it open for Dispose.
            DeviceMgr.Current.Open(DeviceAddress.FromIPAddress(AppFixture.Address));
        }

        public void Dispose()
        {
            DeviceMgr.Current.Close();
        }

        /// <summary>Waits, pumping messages, until the condition holds or 10 s have passed.</summary>
        private static void WaitFor(Func<bool> condition)
        {
            DateTime end = DateTime.Now.AddSeconds(10);
            // When time runs out it returns quietly; the caller's next assertion reports the
            // failure.
            while (!condition() && DateTime.Now < end)
            {
                // Pumping messages lets control events and updates posted to the UI thread run
                // while this thread waits.
                Application.DoEvents();
                System.Threading.Thread.Sleep(50);
            }
        }

        private static T Find<T>(Control control, string name) where T : Control
        {
            // Searches nested children too. Single throws when a name matches no control or more
            // than one, so a renamed control fails the test.
            return (T)control.Controls.Find(name, true).Single();
        }

        /// <summary>Shows the panel in a form (its Load runs), lets <paramref name="edit"/> change it and presses OK.</summary>
        private static void ShowAndAccept(DialogControl panel, Action<DialogControl> edit)
        {
            using (Form form = new Form())
            {
                form.Controls.Add(panel);
                // Showing the form runs the panel's Load, which fills in the current values, so
                // edit runs afterwards and overrides them.
                form.Show();
                edit(panel);
                Find<Button>(panel, "btnOK").PerformClick();
                // The OK handling can finish after PerformClick returns; waiting here keeps the
                // store checks that follow from running too early.
                WaitFor(() => form.DialogResult == DialogResult.OK);
                Assert.Equal(DialogResult.OK, form.DialogResult);
            }
        }

        /// <summary>Runs the test and then restores the parameters, given as endpoint * 10000 + number.</summary>
        private void Restoring(int[] numbers, Action test)
        {
            // Each code is split back into endpoint and number; for example 65984 gives endpoint 6
            // and number 5984. The raw bytes are kept for restoring.
            byte[][] before = numbers.Select(n => m_unit.Store.GetValue(n / 10000, n % 10000)).ToArray();
            try
            {
                test();
            }
            finally
            {
                for (int i = 0; i < numbers.Length; i++)
                    m_unit.Set(numbers[i] / 10000, numbers[i] % 10000, before[i]);
            }
        }

        /// <summary>
        /// The log lists entries that are not all zero, newest first; hour and day are masked to
        /// 5 bits (DST and weekday dropped) and an entry without month has no time.
        /// </summary>
        [Fact]
        public void AlarmLogListsTheUnitsEntries()
        {
            Restoring(new[] { 65984, 65985, 65986 }, () =>
            {
                // Code 0x82 with context 1. The bytes 0x8A and 0x61 carry extra high bits: masked
                // to 5 bits they give 10 and 1, the hour and day of the expected time.
                m_unit.Set(6, 5984, "BYTEFIELD", "0x82 1 15 30 0x8A 0x61 5 24");
                // An all-zero entry, so it is left out and the list ends up with two rows.
                m_unit.Set(6, 5985, "BYTEFIELD", "0 0 0 0 0 0 0 0");
                // The month byte is zero, so this row shows DateTime.MinValue. Code 0x99 with
                // context 7 is unknown, so its description falls back to the decimal pair 153 / 7.
                m_unit.Set(6, 5986, "BYTEFIELD", "0x99 7 0 0 0 0 0 0");

                using (Form form = new Form())
                {
                    AlarmLogControl log = new AlarmLogControl();
                    form.Controls.Add(log);
                    form.Show();
                    ListView list = Find<ListView>(log, "lvAlarms");
                    // The list is enabled once the log has been read from the unit.
                    WaitFor(() => list.Enabled);

                    Assert.Equal(new[] { new DateTime(2024, 5, 1, 10, 30, 15).ToString("G"), DateTime.MinValue.ToString("G") },
                        list.Items.Cast<ListViewItem>().Select(i => i.Text));
                    RichTextBox description = Find<RichTextBox>(log, "lblAlarmDescription");
                    // The first row is selected after loading, so the description shows the code's
                    // name and its context text on separate lines. Carriage returns are stripped
                    // so the check holds with either line ending.
                    Assert.Equal("Extern error code (0x82)\nExchanger froszen up (0x01)", description.Text.Replace("\r", ""));
                    // Selecting the second row switches the description to that entry.
                    list.SelectedIndices.Clear();
                    list.SelectedIndices.Add(1);
                    Assert.Equal("153 / 7", description.Text);
                }
            });
        }

        /// <summary>
        /// Contexts without their own text (0x04 and 0x05 rows) give an empty description. An
        /// unknown code gives an empty name, and IsKnown must agree with that.
        /// </summary>
        [Theory]
        [InlineData(0x82, 0x10, "Extern error code (0x82)", "Operation mode not active (0x10)")]
        [InlineData(0x02, 0x33, "Clean filter (0x02)", "Clean filter indication")]
        [InlineData(0x04, 0x01, "Warning (0x04)", "")]
        [InlineData(0x05, 0x03, "Info (0x05)", "")]
        [InlineData(0x06, 0x01, "", "")]
        public void AlarmTextByCodeAndContext(int code, int context, string name, string description)
        {
            AlarmText text = new AlarmText(code, context);

            Assert.Equal(name != "", text.IsKnown);
            Assert.Equal(name, text.Name);
            Assert.Equal(description, text.Description);
        }

        [Fact]
        public void BypassPanelWritesAndShowsItsSettings()
        {
            // Room temperature 1/769, outdoor limit 1/5219, timer 1/5218 and auto bypass 1/5894.
            Restoring(new[] { 10769, 15219, 15218, 15894 }, () =>
            {
                ShowAndAccept(new BypassSettingsControl(), panel =>
                {
                    Find<ValueComboBox>(panel, "cbRoomTemp").SetSelectedValue(23);
                    Find<ValueComboBox>(panel, "cbOutdoorTemp").SetSelectedValue(15);
                    Find<ValueComboBox>(panel, "cbBypassTimer").SetSelectedValue(6);
                    Find<ValueComboBox>(panel, "cbAutoBypass").SetSelectedValue(OnOffStatus.Off);
                });

                // Temperatures are stored in hundredths as 16-bit values, so 23 becomes 2300 and
                // 15 becomes 1500.
                Assert.Equal(new[] { 2300, 1500 }, new[] { m_unit.Store.ReadInt16(1, 769), m_unit.Store.ReadInt16(1, 5219) }.Select(v => (int)v));
                // The timer is stored as chosen, and choosing Off for auto bypass leaves 1 in the
                // store.
                Assert.Equal(new byte[] { 6, 1 }, new[] { m_unit.Store.ReadByte(1, 5218), m_unit.Store.ReadByte(1, 5894) });
                using (Form form = new Form())
                {
                    // A second panel loads from the unit and must show the written values again.
                    BypassSettingsControl again = new BypassSettingsControl();
                    form.Controls.Add(again);
                    form.Show();
                    Assert.Equal(new object[] { 23, 15, 6, OnOffStatus.Off },
                        new[] { "cbRoomTemp", "cbOutdoorTemp", "cbBypassTimer", "cbAutoBypass" }.Select(n => Find<ValueComboBox>(again, n).SelectedValueItem.Value));
                }
            });
        }

        [Fact]
        public void BoostPanelWritesAndShowsItsSettings()
        {
            Restoring(new[] { 15891, 15425, 15890 }, () =>
            {
                ShowAndAccept(new BoostSettingsControl(), panel =>
                {
                    Find<ValueComboBox>(panel, "cbMaxStep").SetSelectedValue(2);
                    Find<ValueComboBox>(panel, "cbTimer").SetSelectedValue(5);
                    Find<ValueComboBox>(panel, "cbAutoBoost").SetSelectedValue(OnOffStatus.Off);
                });

                // Max step 2 is stored as 20, the timer 5 as 5, and Off as 1.
                Assert.Equal(new byte[] { 20, 5, 1 }, new[] { 5891, 5425, 5890 }.Select(n => m_unit.Store.ReadByte(1, n)));
                using (Form form = new Form())
                {
                    BoostSettingsControl again = new BoostSettingsControl();
                    form.Controls.Add(again);
                    form.Show();
                    Assert.Equal(new object[] { 2, 5, OnOffStatus.Off },
                        new[] { "cbMaxStep", "cbTimer", "cbAutoBoost" }.Select(n => Find<ValueComboBox>(again, n).SelectedValueItem.Value));
                }
            });
        }

        [Fact]
        public void CoolingPanelWritesAndShowsItsSetting()
        {
            Restoring(new[] { 15489 }, () =>
            {
                // Checking the On button is the only edit; afterwards the store must hold 1 at
                // 1/5489.
                ShowAndAccept(new CoolingSettingsControl(), panel => Find<RadioButton>(panel, "rbOn").Checked = true);

                Assert.Equal(1, m_unit.Store.ReadByte(1, 5489));
                using (Form form = new Form())
                {
                    CoolingSettingsControl again = new CoolingSettingsControl();
                    form.Controls.Add(again);
                    form.Show();
                    Assert.True(Find<RadioButton>(again, "rbOn").Checked);
                }
            });
        }

        /// <summary>
        /// The Advanced page draws the bypass and cooling entries only for a unit that has them;
        /// an entry never drawn has no place to click.
        /// </summary>
        [Theory]
        [InlineData(1, true)]
        [InlineData(0, false)]
        public void BypassAndCoolingEntriesFollowTheConfiguration(byte exists, bool shown)
        {
            Restoring(new[] { 15217, 15488 }, () =>
            {
                // 1/5217 and 1/5488 are the flags the page uses to decide whether to draw the
                // bypass and cooling entries.
                m_unit.Set(1, 5217, exists);
                m_unit.Set(1, 5488, exists);
                // Reopening after changing the flags means the page is built against a connection
                // opened after the change.
                DeviceMgr.Current.Close();
                DeviceMgr.Current.Open(DeviceAddress.FromIPAddress(AppFixture.Address));

                using (Form form = new Form())
                {
                    AdvancedMainControl page = new AdvancedMainControl();
                    form.Controls.Add(page);
                    form.Show();
                    // Refresh forces a paint, and painting is when the page records each entry's
                    // clickable rectangle.
                    page.Refresh();
                    var places = (System.Collections.Generic.List<System.Drawing.Rectangle>)typeof(AdvancedMainControl)
                        .GetField("m_listIconRectangles", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(page);
                    // The fourth and fifth entries are bypass and cooling; an empty rectangle
                    // means the entry was not drawn. With exists 0, the first six give true, true,
                    // true, false, false, true.
                    Assert.Equal(new[] { true, true, true, shown, shown, true }, places.Take(6).Select(r => !r.IsEmpty));
                }
            });
        }

        /// <summary>
        /// Each button of the Z-Wave dialog opens its function's dialog, whose OK sends the
        /// function's command to the unit.
        /// </summary>
        [Theory]
        [InlineData("btnConnectThirdParty", 0x30)]
        [InlineData("btnDisconnectThirdParty", 0x50)]
        [InlineData("btnConnectDorrevia", 0x20)]
        [InlineData("btnDisconnectDorrevia", 0x40)]
        [InlineData("btnBroadcast", 0x60)]
        [InlineData("btnReceive", 0x61)]
        public void ZWaveFunctionSendsItsCommand(string button, int command)
        {
            Restoring(new[] { 65952 }, () =>
            {
                using (Form form = new Form())
                using (Timer answer = new Timer())
                {
                    ZWaveFunctions functions = new ZWaveFunctions();
                    form.Controls.Add(functions);
                    // Registers the test form as the main form for the dialogs the function
                    // buttons open.
                    Dialog.SetMainForm(form);
                    form.Show();
                    // If a dialog opened by the button blocks PerformClick, the timer still ticks
                    // in that dialog's message loop and presses OK on every open DialogForm every
                    // 300 ms.
                    answer.Interval = 300;
                    answer.Tick += delegate
                    {
                        // The forms are copied to a list first, because pressing OK closes forms
                        // and would change OpenForms during enumeration.
                        foreach (DialogForm dialog in Application.OpenForms.OfType<DialogForm>().ToList())
                            Find<Button>(dialog, "btnOK").PerformClick();
                    };
                    answer.Start();

                    Find<Button>(functions, button).PerformClick();

                    // Once the click returns, each button's command byte must be in 6/5952, for
                    // example 0x60 for Broadcast.
                    Assert.Equal(command, m_unit.Store.ReadByte(6, 5952));
                }
            });
        }

        /// <summary>
        /// While an AirDial is bound, the functions that change the unit's own network membership
        /// stay disabled, and the unit refuses them.
        /// </summary>
        [Fact]
        public void BoundAirDialDisablesControllerFunctions()
        {
            Restoring(new[] { 20128 }, () =>
            {
                // Writes a binding entry at 2/128 so the unit reports one bound AirDial. The poll
                // below waits until the program's status has caught up.
                m_unit.Set(2, 128, "BINDINGENTRY", "2 7 0 768 1");
                WaitFor(() => DeviceMgr.Current.SystemStatus.AirDialCount.Value == 1);

                using (Form form = new Form())
                {
                    ZWaveFunctions functions = new ZWaveFunctions();
                    form.Controls.Add(functions);
                    form.Show();
                    // Only the two Dorrevia buttons and Receive are disabled; the third-party pair
                    // and Broadcast stay enabled.
                    Assert.Equal(new[] { true, true, false, false, true, false },
                        new[] { "btnConnectThirdParty", "btnDisconnectThirdParty", "btnConnectDorrevia", "btnDisconnectDorrevia", "btnBroadcast", "btnReceive" }
                            .Select(n => Find<Button>(functions, n).Enabled));
                }
                // The driver refuses as well, not only the screen: calling the function directly
                // throws.
                Assert.Throws<InvalidOperationException>(() => DeviceMgr.Current.ExecuteZWaveFunction(Dorrevia.HRV.Driver.ZWaveFunctions.ConnectCCMTo3PartyController));
            });
        }
    }
}
