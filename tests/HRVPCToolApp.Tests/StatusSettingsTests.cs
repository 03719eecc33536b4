using System;
using System.Threading;
using System.Windows.Forms;
using DeviceStandIn;
using Dorrevia.HRV.Driver;
using Dorrevia.HRV.PCTool;
using Dorrevia.HRV.PCToolUI;
using Xunit;

namespace HRVPCToolApp.Tests
{
    /// <summary>Status and Settings tabs (issue 7), against the stand-in.</summary>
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

        [Fact]
        public void StatusBarsShowTheUnitAndFollowIt()
        {
            Device device = DeviceMgr.Current;
            byte[] filterLife = m_unit.Store.GetValue(1, 5226);
            using (RemainingLifeControl filter = new RemainingLifeControl())
            using (FanSpeedControl fan = new FanSpeedControl())
            {
                filter.SetDataPoints(device.SystemStatus.RemainingFilterLife, device.SystemSettings.ChangeFilterLimit);
                fan.SetDataPoints(device.SystemStatus.FanCurrentStep, device.SystemConfiguration.BasicStep);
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

        [Theory]
        [InlineData(TemperatureSetting.Room, 769)]
        [InlineData(TemperatureSetting.Supply, 5522)]
        public void TemperatureSettingReachesTheUnit(TemperatureSetting setting, int number)
        {
            byte[] before = m_unit.Store.GetValue(1, number);
            try
            {
                Device device = DeviceMgr.Current;
                device.EndWriteTemperatureSetting(device.BeginWriteTemperatureSetting(setting, 23, null, null));

                Assert.Equal(2300, m_unit.Store.ReadInt16(1, number));
                Assert.Equal(23, setting == TemperatureSetting.Room ? device.SystemSettings.RoomTemperature.Value : device.SystemSettings.SupplyTemperature.Value);
            }
            finally
            {
                m_unit.Set(1, number, before);
            }
        }
    }
}
