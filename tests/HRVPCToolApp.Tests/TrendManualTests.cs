/*
 * Covers the Trends tab, the trend data behind it and the User manual tab, all on the shared
 * DeviceMgr.Current device opened at the fixture's address. OpenDevice opens that device only if
 * it is closed, then blocks until its trend curve is valid, so each test can read the curve at
 * once. Dispose closes the device after every test. WaitFor pumps window messages between checks
 * so that form events can run. Any unit value or thread culture that a test changes is put back in
 * a finally block, because later tests in the collection share that state.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.Globalization;
using System.IO;
using System.Runtime.InteropServices;
using System.Threading;
using System.Windows.Forms;
using Dorrevia.HRV.Driver;
using Dorrevia.HRV.Driver.Data;
using Dorrevia.HRV.PCTool;
using Dorrevia.HRV.PCToolUI.Controls;
using Dorrevia.HRV.PCToolUI.TrendCurve;
using Dorrevia.HRV.PCToolUI.UserManual;
using Xunit;
using ManualStrings = Dorrevia.HRV.Resources.strings.UserManual;

namespace HRVPCToolApp.Tests
{
    /// <summary>The Trends tab over the unit's trend curve, the trend data it rests on, and the User manual tab.</summary>
    [Collection("App")]
    public class TrendManualTests : IDisposable
    {
        /// <summary>
        /// Gives access to the fixture's unit, whose values the sample test reads, changes and
        /// restores.
        /// </summary>
        private readonly AppFixture m_fixture;

        public TrendManualTests(AppFixture fixture)
        {
            m_fixture = fixture;
        }

        public void Dispose()
        {
            // xUnit disposes each test class instance after its test, so each test opens the
            // device again through OpenDevice.
            DeviceMgr.Current.Close();
        }

        /// <summary>Opens the program's device on the stand-in and waits until its trend curve is read.</summary>
        internal static Device OpenDevice()
        {
            // The device is shared by every test in the collection. Opening it only from Closed
            // lets a test call OpenDevice while the device is already open.
            Device device = DeviceMgr.Current;
            if (device.State == DeviceState.Closed)
                device.Open(DeviceAddress.FromIPAddress(AppFixture.Address));
            // Returns only once the curve is valid, so callers can index AllItems right away.
            WaitFor(() => device.TrendCurve.IsValid);
            return device;
        }

        /// <summary>Waits, pumping Windows Forms messages, until the condition holds (fails after 20 s).</summary>
        internal static void WaitFor(Func<bool> condition)
        {
            DateTime end = DateTime.Now.AddSeconds(20);
            // The condition is checked before the deadline, so a condition that already holds
            // returns without pumping. The test fails with "timed out" only on a pass where the
            // condition is still false after 20 s.
            while (!condition())
            {
                Assert.True(DateTime.Now < end, "timed out");
                // Runs queued messages on this thread, so work raised through the message loop can
                // change the condition between checks.
                Application.DoEvents();
                Thread.Sleep(20);
            }
        }

        /// <summary>
        /// Renders the control off screen and reports whether any pixel matches the colour exactly,
        /// alpha included. A blended shade near the colour does not count.
        /// </summary>
        private static bool HasColor(Control control, Color color)
        {
            Rectangle bounds = new Rectangle(Point.Empty, control.Size);
            // There is one int per pixel. At 32 bits per pixel each row takes exactly width × 4
            // bytes with no padding, so width × height ints cover the whole locked image.
            int[] pixels = new int[bounds.Width * bounds.Height];
            using (Bitmap bitmap = new Bitmap(bounds.Width, bounds.Height, PixelFormat.Format32bppArgb))
            {
                control.DrawToBitmap(bitmap, bounds);
                BitmapData data = bitmap.LockBits(bounds, ImageLockMode.ReadOnly, PixelFormat.Format32bppArgb);
                // Each 32bpp ARGB pixel read as a little-endian int has the same layout as
                // Color.ToArgb(), so Array.IndexOf can compare the values directly.
                Marshal.Copy(data.Scan0, pixels, 0, pixels.Length);
                bitmap.UnlockBits(data);
            }
            return Array.IndexOf(pixels, color.ToArgb()) >= 0;
        }

        /// <summary>
        /// The test takes each legend's ForeColor as its curve's colour. The chart must show both
        /// colours, lose only the outdoor one after one click on its legend, and show it again
        /// after a second click.
        /// </summary>
        [Fact]
        public void TrendTabDrawsTheUnitsCurvesAndItsLegendTogglesThem()
        {
            OpenDevice();
            using (Form form = new Form { Size = new Size(800, 500) })
            {
                TrendCurveMainControl page = new TrendCurveMainControl { Dock = DockStyle.Fill };
                form.Controls.Add(page);
                form.Show();
                // Lets the page finish loading and laying out before its children are searched.
                // Find with true searches the whole control tree.
                Application.DoEvents();
                Control chart = page.Controls.Find("trendCurveChart", true)[0];
                ImageButton outdoorLegend = (ImageButton)page.Controls.Find("legendOutdoorTemp", true)[0];
                Color outdoor = outdoorLegend.ForeColor, humidity = page.Controls.Find("legendHumidity", true)[0].ForeColor;

                Assert.True(HasColor(chart, outdoor));
                Assert.True(HasColor(chart, humidity));

                outdoorLegend.PerformClick();
                // Humidity stays visible, so the click hides only the outdoor series.
                Assert.False(HasColor(chart, outdoor));
                Assert.True(HasColor(chart, humidity));

                outdoorLegend.PerformClick();
                Assert.True(HasColor(chart, outdoor));
            }
        }

        [Fact]
        public void TrendEntriesRunNewestFirstOneHourApartFromTheUnitsClockHour()
        {
            Dorrevia.HRV.Driver.Data.TrendCurve curve = OpenDevice().TrendCurve;
            DateTime clock = DeviceMgr.Current.SystemStatus.Clock.Value;

            // 336 entries one hour apart span 14 days.
            Assert.Equal(336, curve.AllItems.Count);
            // Entry 0 is the unit's clock cut down to the hour. For example, a clock at 14:37:12
            // gives 14:00:00.
            Assert.Equal(new DateTime(clock.Year, clock.Month, clock.Day, clock.Hour, 0, 0), curve.AllItems[0].Timestamp);
            for (int i = 1; i < curve.AllItems.Count; i++)
            {
                // Index is expected to equal the position in AllItems. The loop starts at 1, so
                // entry 0's Index is not checked here.
                Assert.Equal(i, curve.AllItems[i].Index);
                // Every step back in the list is one hour earlier, so entry 335 lies 335 hours
                // before entry 0.
                Assert.Equal(TimeSpan.FromHours(1), curve.AllItems[i - 1].Timestamp - curve.AllItems[i].Timestamp);
            }
        }

        /// <summary>
        /// A new hourly sample (all five temperatures alike) reaches the curve as entry 0: temperatures in hundredths of a
        /// degree, humidity as a fraction of 255, 0x8000 as no value, and an entry with neither is left out of ValidItems.
        /// </summary>
        [Theory]
        [InlineData("-3.25", "204", -3.25f, 80f, true)]
        [InlineData("n/a", "115", float.NaN, 45.09804f, true)]
        [InlineData("n/a", "0", float.NaN, float.NaN, false)]
        public void ANewSampleReachesTheCurveScaled(string temperature, string humidity, float expectedTemperature, float expectedHumidity, bool expectedValid)
        {
            Dorrevia.HRV.Driver.Data.TrendCurve curve = OpenDevice().TrendCurve;
            // The five parameters all receive the same temperature text, so every value type on
            // the new entry is checked against one expected number.
            int[][] temperatures = { new[] { 1, 820 }, new[] { 4, 5235 }, new[] { 4, 5236 }, new[] { 4, 5237 }, new[] { 1, 768 } };
            // The current values are read before any write so the finally block can put them back.
            byte[][] saved = Array.ConvertAll(temperatures, p => m_fixture.Unit.Get(p[0], p[1]));
            byte[] savedHumidity = m_fixture.Unit.Get(1, 5232);
            try
            {
                foreach (int[] p in temperatures) m_fixture.Unit.Set(p[0], p[1], "TEMPERATURE", temperature);
                m_fixture.Unit.Set(1, 5232, "PERCENT", humidity);
                // AddSample makes the unit produce a new entry. Waiting until entry 0 carries the
                // unit's trend Revision ensures the checks read this sample and not an older one.
                m_fixture.Unit.Trend.AddSample();
                WaitFor(() => curve.AllItems[0].Revision == m_fixture.Unit.Trend.Revision);

                TrendCurveItem item = curve.AllItems[0];
                foreach (TrendCurveValueType type in new[] { TrendCurveValueType.OutdoorTemp, TrendCurveValueType.SupplyTemp, TrendCurveValueType.ExtractTemp, TrendCurveValueType.ExhaustTemp, TrendCurveValueType.RoomTemp })
                {
                    float value;
                    // For an "n/a" row, GetValue returns false and the out value is expected to be
                    // NaN.
                    Assert.Equal(!float.IsNaN(expectedTemperature), item.GetValue(type, out value));
                    Assert.Equal(expectedTemperature, value, 3);
                }
                // Humidity is the raw value over 255 as a percentage. For example, 204 gives 204 /
                // 255 × 100 = 80, and 115 gives 45.098.
                Assert.Equal(expectedHumidity, item.Humidity, 3);
                // Humidity alone keeps an entry valid (the second row). With neither value present
                // (the third row) the entry is invalid and is left out of ValidItems.
                Assert.Equal(expectedValid, item.IsValid);
                Assert.Equal(expectedValid, curve.ValidItems.Contains(item));
                // The entry before the new one is expected to keep an outdoor temperature of 8.5,
                // untouched by the values written here.
                Assert.Equal(8.5f, curve.AllItems[1].OutdoorTemp);
            }
            finally
            {
                // Writes back the first two bytes of each saved temperature and one byte of the
                // saved humidity. A further sample then makes the newest entry carry the restored
                // readings for later tests.
                for (int i = 0; i < temperatures.Length; i++) m_fixture.Unit.Set(temperatures[i][0], temperatures[i][1], new[] { saved[i][0], saved[i][1] });
                m_fixture.Unit.Set(1, 5232, savedHumidity[0]);
                m_fixture.Unit.Trend.AddSample();
            }
        }

        [Fact]
        public void ManualTabShowsTheManualOfTheLanguageOrTellsItIsMissing()
        {
            // The culture is set before each page is created. The old culture is restored
            // afterwards because the test thread is shared with later tests.
            CultureInfo culture = Thread.CurrentThread.CurrentUICulture;
            try
            {
                Thread.CurrentThread.CurrentUICulture = new CultureInfo("en-US");
                // With en-US the manual text must contain "Week program". With pl-PL the page must
                // show the NotFound text instead.
                Assert.Contains("Week program", ManualText(new UserManualMainControl()));

                Thread.CurrentThread.CurrentUICulture = new CultureInfo("pl-PL");
                Assert.Equal(ManualStrings.NotFound, ManualText(new UserManualMainControl()));
            }
            finally
            {
                Thread.CurrentThread.CurrentUICulture = culture;
            }
        }

        [Fact]
        public void ManualThatCannotBeReadShowsTheLoadError()
        {
            // The manual files are looked up next to the assembly of UserManualMainControl.
            string folder = Path.GetDirectoryName(typeof(UserManualMainControl).Assembly.Location);
            string path = Path.Combine(folder, "UserManual.de.rtf");
            CultureInfo culture = Thread.CurrentThread.CurrentUICulture;
            try
            {
                // File.Copy throws if UserManual.de.rtf already exists. The finally block deletes
                // the copy so the next run starts without it.
                File.Copy(Path.Combine(folder, "UserManual.en.rtf"), path);
                Thread.CurrentThread.CurrentUICulture = new CultureInfo("de-DE");
                // FileShare.None makes every other open of the file fail while this stream is
                // open. The page is built inside the using block, so reading the manual fails and
                // the page must show LoadError.
                using (new FileStream(path, FileMode.Open, FileAccess.ReadWrite, FileShare.None))
                    Assert.Equal(ManualStrings.LoadError, ManualText(new UserManualMainControl()));
            }
            finally
            {
                Thread.CurrentThread.CurrentUICulture = culture;
                // The delete comes after the using block has closed the stream; a file still held
                // open could not be deleted.
                File.Delete(path);
            }
        }

        /// <summary>Shows the page in a form, as the tab does, and returns the text it shows.</summary>
        private static string ManualText(UserManualMainControl page)
        {
            // The text is read before the form is disposed. The page, added as a child, is
            // disposed along with the form.
            using (Form form = new Form())
            {
                form.Controls.Add(page);
                form.Show();
                // Lets the page's load handling run before the text is read.
                Application.DoEvents();
                return page.Controls.Find("rtbManual", true)[0].Text;
            }
        }
    }
}
