using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using DeviceStandIn;
using Dorrevia.HRV.Driver;
using Dorrevia.HRV.Driver.DataPoint;
using Dorrevia.HRV.PCTool;
using Dorrevia.HRV.PCToolUI;
using Dorrevia.HRV.PCToolUI.Controls;
using Dorrevia.HRV.PCToolUI.ProgressBar;
using Dorrevia.HRV.PCToolUI.Settings;
using Dorrevia.HRV.PCToolUI.Status;
using Xunit;

namespace HRVPCToolApp.Tests
{
    /// <summary>Status and Settings tabs, against the stand-in.</summary>
    [Collection("App")]
    public class StatusSettingsTests : IDisposable
    {
        private readonly StandInUnit m_unit;

        public StatusSettingsTests(AppFixture fixture)
        {
            m_unit = fixture.Unit;
            DeviceMgr.Current.Open(DeviceAddress.FromIPAddress(AppFixture.Address));
        }

        public void Dispose()
        {
            DeviceMgr.Current.Close();
        }

        /// <summary>Waits, pumping messages, until the condition holds or 10 s have passed.</summary>
        internal static void WaitFor(Func<bool> condition)
        {
            DateTime end = DateTime.Now.AddSeconds(10);
            while (!condition() && DateTime.Now < end)
            {
                Application.DoEvents();
                Thread.Sleep(50);
            }
        }

        /// <summary>The status frame binds its bars to the unit's readings when it loads.</summary>
        [Fact]
        public void StatusBarsShowTheUnitAndFollowIt()
        {
            byte[] filterLife = m_unit.Store.GetValue(1, 5226);
            using (Form form = new Form())
            {
                form.Controls.Add(new StatusFrameControl());
                form.Show();
                RemainingLifeControl filter = Controls<RemainingLifeControl>(form).Single(c => !c.BatteryIndicator);
                FanSpeedControl fan = Controls<FanSpeedControl>(form).Single();
                Assert.Equal("Remaining: 75 %", filter.ProgressText);
                Assert.Equal("Current step: 2", fan.ProgressText);
                Assert.Equal(2, fan.MarkValue);

                try
                {
                    m_unit.Set(1, 5226, 128);
                    WaitFor(() => filter.Value == 50);
                    Assert.Equal("Remaining: 50 %", filter.ProgressText);
                }
                finally
                {
                    m_unit.Set(1, 5226, filterLife);
                }
            }
        }

        /// <summary>
        /// Opening the device again resets its data points before they are read: the bars of the
        /// shown status frame must still paint.
        /// </summary>
        [Fact]
        public void StatusBarsPaintDataPointsWithoutValue()
        {
            using (Form form = new Form())
            {
                form.Controls.Add(new StatusFrameControl());
                form.Show();
                DeviceMgr.Current.Close();
                Assert.ThrowsAny<Exception>(() => DeviceMgr.Current.Open(DeviceAddress.FromFile("missing.hrv")));
                Assert.False(DeviceMgr.Current.SystemStatus.FanCurrentStep.IsValid);

                foreach (ProgressBarControl bar in Controls<ProgressBarControl>(form))
                {
                    using (System.Drawing.Bitmap bitmap = new System.Drawing.Bitmap(bar.Width, bar.Height))
                    {
                        bar.DrawToBitmap(bitmap, bar.ClientRectangle);
                    }
                }
            }
        }

        /// <summary>The bar lights the share of its rectangles that Value holds between Min and Max.</summary>
        [Theory]
        [InlineData(0, 0, 0)]
        [InlineData(50, 75, 12)]
        public void ProgressBarLightsTheValuesShare(double min, double value, int lit)
        {
            using (ProgressBarControl bar = new ProgressBarControl { Min = min, Max = 100, Value = value, Size = new System.Drawing.Size(200, 70) })
            using (System.Drawing.Bitmap bitmap = new System.Drawing.Bitmap(bar.Width, bar.Height))
            {
                bar.DrawToBitmap(bitmap, bar.ClientRectangle);
                Assert.Equal(lit, Enumerable.Range(0, 24).Count(i => bitmap.GetPixel(12 + 6 * i, 30).ToArgb() != System.Drawing.Color.LightGray.ToArgb()));
            }
        }

        /// <summary>A bypass switched on through Device is accepted as the unit then reports it (on a 514 unit, its actual bypass).</summary>
        [Fact]
        public void BypassWriteIsAcceptedAndShown()
        {
            byte[] bypass = m_unit.Store.GetValue(1, 5216), actual = m_unit.Store.GetValue(4, 5222), cooling = m_unit.Store.GetValue(1, 5214);
            try
            {
                DeviceMgr.Current.WriteBooleanSetting(BooleanSetting.Bypass, true);
                Assert.Equal(1, m_unit.Store.ReadByte(1, 5216));
                Assert.Equal(Dorrevia.HRV.Driver.Data.OnOffStatus.On, DeviceMgr.Current.SystemSettings.BypassStatus.Value);
            }
            finally
            {
                m_unit.Set(1, 5216, bypass);
                m_unit.Set(4, 5222, actual);
                m_unit.Set(1, 5214, cooling);
            }
        }

        /// <summary>
        /// The temperature dialog writes the chosen setpoint through Device; the Settings tab then
        /// draws the setting the write has read back.
        /// </summary>
        [Theory]
        [InlineData(typeof(RoomTemperatureSettingControl), 769)]
        [InlineData(typeof(SupplyAirTemperatureSettingControl), 5522)]
        public void TemperatureDialogWritesTheSetting(Type dialogType, int number)
        {
            byte[] before = m_unit.Store.GetValue(1, number);
            try
            {
                using (Form form = ShowDialogControl(dialogType))
                {
                    Controls<ValueComboBox>(form).Single().SetSelectedValue(23);
                    RoundButtonControl ok = Controls<RoundButtonControl>(form).Single(b => b.Name == "btnOK");
                    ok.PerformClick();
                    // Until the write is done OK takes no second click.
                    Assert.False(ok.Enabled);
                    WaitFor(() => form.DialogResult == DialogResult.OK);

                    Assert.Equal(2300, m_unit.Store.ReadInt16(1, number));
                    Assert.Equal(23, Setting(number).Value);
                }
            }
            finally
            {
                m_unit.Set(1, number, before);
            }
        }

        /// <summary>
        /// The dialogs offer only the unit's range (room 10-30, supply 12-25 °C); a setting outside
        /// it is not selected and OK stays disabled.
        /// </summary>
        [Theory]
        [InlineData(typeof(RoomTemperatureSettingControl), 769, 21, 35)]
        [InlineData(typeof(SupplyAirTemperatureSettingControl), 5522, 14, 26)]
        public void TemperatureOutsideTheRangeIsRefused(Type dialogType, int number, int items, int outside)
        {
            byte[] before = m_unit.Store.GetValue(1, number);
            try
            {
                m_unit.Set(1, number, "TEMPERATURE", outside.ToString());
                WaitFor(() => Setting(number).Value == outside);
                using (Form form = ShowDialogControl(dialogType))
                {
                    ValueComboBox temperatures = Controls<ValueComboBox>(form).Single();
                    Assert.Equal(items, temperatures.Items.Count);
                    Assert.Null(temperatures.SelectedValueItem);
                    Assert.False(Controls<RoundButtonControl>(form).Single(b => b.Name == "btnOK").Enabled);
                }
            }
            finally
            {
                m_unit.Set(1, number, before);
            }
        }

        /// <summary>The setting the Settings tab draws for the parameter (1, number).</summary>
        private static IntDataPoint Setting(int number)
        {
            return number == 769 ? DeviceMgr.Current.SystemSettings.RoomTemperature : DeviceMgr.Current.SystemSettings.SupplyTemperature;
        }

        /// <summary>A settings dialog in a form of its own, as Dialog.ShowSettings hosts it (not modal here).</summary>
        private static Form ShowDialogControl(Type dialogType)
        {
            Form form = new Form();
            Control dialog = (Control)Activator.CreateInstance(dialogType);
            dialog.Dock = DockStyle.Fill;
            form.Controls.Add(dialog);
            form.Show();
            return form;
        }

        private static IEnumerable<T> Controls<T>(Control parent)
        {
            foreach (Control child in parent.Controls)
            {
                if (child is T)
                {
                    yield return (T)(object)child;
                }
                foreach (T grandChild in Controls<T>(child))
                {
                    yield return grandChild;
                }
            }
        }
    }
}
