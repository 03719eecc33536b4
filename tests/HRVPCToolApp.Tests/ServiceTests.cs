/*
 * Checks the Service tab and the parameter list against the fixture's unit. SetReadings writes
 * values into the unit and records the previous bytes, and Dispose writes them back in reverse
 * order and closes the shared device. Pages open the device first and are hosted in a throwaway
 * Form. Because the unit is read once a second, AssertEventually reselects the page and pumps
 * messages until the text matches. Advice and Expected turn the guide's paragraphs and resource
 * keys into comparable strings, with "|" standing for a rule.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Dorrevia.HRV.Driver;
using Dorrevia.HRV.PCTool;
using Dorrevia.HRV.PCToolUI.Controls;
using Dorrevia.HRV.PCToolUI.Service;
using Xunit;
using ServiceStrings = Dorrevia.HRV.Resources.strings.Service;

namespace HRVPCToolApp.Tests
{
    /// <summary>The Service tab: readings, thermal efficiency and advice, and the parameter list.</summary>
    [Collection("App")]
    public class ServiceTests : IDisposable
    {
        private readonly AppFixture m_fixture;
        /// <summary>
        /// Endpoint, number and earlier bytes for each value set, newest first.
        /// </summary>
        private readonly List<Tuple<int, int, byte[]>> m_saved = new List<Tuple<int, int, byte[]>>();

        public ServiceTests(AppFixture fixture)
        {
            m_fixture = fixture;
        }

        public void Dispose()
        {
            // Restores newest first, so a value set twice ends with the bytes it had before the
            // test.
            foreach (Tuple<int, int, byte[]> saved in m_saved)
                m_fixture.Unit.Set(saved.Item1, saved.Item2, saved.Item3);
            // Closes the shared device that the page tests opened.
            DeviceMgr.Current.Close();
        }

        /// <summary>Sets readings in the stand-in, e.g. "1,820 TEMPERATURE 4.0; 4,5235 TEMPERATURE 19.0"; Dispose restores them.</summary>
        private void SetReadings(string readings)
        {
            foreach (string reading in readings.Split(new[] { ';' }, StringSplitOptions.RemoveEmptyEntries))
            {
                // Each reading is "endpoint,number TYPE value"; for example, "1,820 TEMPERATURE
                // 4.0" calls Set(1, 820, "TEMPERATURE", "4.0").
                string[] parts = reading.Trim().Split(' ');
                int[] id = Array.ConvertAll(parts[0].Split(','), int.Parse);
                // Keeps the first two bytes of the current value and inserts at the front, so
                // Dispose walks the list in reverse order of setting.
                m_saved.Insert(0, Tuple.Create(id[0], id[1], m_fixture.Unit.Get(id[0], id[1]).Take(2).ToArray()));
                m_fixture.Unit.Set(id[0], id[1], parts[1], parts[2]);
            }
        }

        /// <summary>Selects the page until its text equals the expected text (the unit is read once a second), then compares.</summary>
        private static void AssertEventually(string expected, ServiceMainControl page, Func<string> actual)
        {
            DateTime end = DateTime.Now.AddSeconds(20);
            // Gives up after 20 s, and the final Assert.Equal then reports the last text seen.
            while (actual() != expected && DateTime.Now < end)
            {
                Application.DoEvents();
                System.Threading.Thread.Sleep(100);
                // Selecting the page again makes it refresh from the latest reads.
                page.PageSelected = true;
            }
            Assert.Equal(expected, actual());
        }

        /// <summary>The guide's advice: its paragraphs, "|" for a rule, the closing blank paragraph left out.</summary>
        private static string Advice(ServiceMainControl page)
        {
            Control guide = page.Controls.Find("guideControl", true)[0];
            // The entries are the children of the guide's first control, in order.
            IEnumerable<Control> entries = guide.Controls[0].Controls.Cast<Control>();
            // Entries whose text is a single space are skipped, and empty entries become "|"; for
            // example, three paragraphs with one rule give "a | b c".
            return string.Join(" ", entries.Where(e => e.Text != " ").Select(e => e.Text == "" ? "|" : e.Text));
        }

        private static string Expected(string keys)
        {
            // Looks each key up in the Service strings, so the expected text follows the current
            // culture, as the page does.
            return string.Join(" ", keys.Split(' ').Select(k => k == "|" ? "|" : ServiceStrings.ResourceManager.GetString(k)));
        }

        private static string Text(Control page, string name)
        {
            return page.Controls.Find(name, true)[0].Text;
        }

        private static void ShowServicePage(Action<ServiceMainControl> check)
        {
            // The page reads from the shared device, so it is opened first.
            TrendManualTests.OpenDevice();
            using (Form form = new Form())
            {
                ServiceMainControl page = new ServiceMainControl();
                form.Controls.Add(page);
                form.Show();
                // Selecting the page starts its reading of the unit.
                page.PageSelected = true;
                check(page);
            }
        }

        [Fact]
        public void ServiceTabShowsTheUnitsReadingsEfficiencyAndAdvice()
        {
            ShowServicePage(page =>
            {
                Assert.Equal("22 °C", Text(page, "lblExtractAirTemperatureValue"));
                // 81 % follows from the seeded temperatures; see the efficiency rows below.
                Assert.Equal("81 %", Text(page, "lblApparentThermalEfficiencyValue"));
                Assert.Equal("123456", Text(page, "lblSerialNoValue"));
                AssertEventually(Expected("diagRole1b | diagRole2b | diagRole3b | diagRole4c"), page, () => Advice(page));
            });
        }

        /// <summary>Seeds: basic steps 20/20, room 21.5, extract 22.0, outdoor 8.5, efficiency 81 %, bypass off, filter 75 %.</summary>
        [Theory]
        [InlineData("1,5185 BYTE 60; 1,5184 BYTE 55", "diagRole1a | diagRole2b | diagRole3b | diagRole4c")]
        [InlineData("1,768 TEMPERATURE 25.0", "diagRole1b | diagRole2a | diagRole3b | diagRole4c")]
        [InlineData("4,5222 BYTE 255", "diagRole1b | diagRole2b | diagRole3c | diagRole4c")]
        [InlineData("4,5235 TEMPERATURE 18.0", "diagRole1b | diagRole2b | diagRole3a | diagRole4c")]
        [InlineData("1,820 TEMPERATURE 4.0; 4,5235 TEMPERATURE 19.0", "diagRole1b | diagRole2b | diagRole3a | diagRole4c")]
        [InlineData("1,820 TEMPERATURE 5.0; 4,5235 TEMPERATURE 19.0", "diagRole1b | diagRole2b | diagRole3b | diagRole4c")]
        [InlineData("1,820 TEMPERATURE n/a", "diagRole1b | diagRole2b | diagRole4c")]
        [InlineData("1,5226 PERCENT 2", "diagRole1b | diagRole2b | diagRole3b | diagRole4a")]
        [InlineData("1,5226 PERCENT 13", "diagRole1b | diagRole2b | diagRole3b | diagRole4b")]
        public void AdviceFollowsTheReadings(string readings, string expectedAdvice)
        {
            SetReadings(readings);
            ShowServicePage(page => AssertEventually(Expected(expectedAdvice), page, () => Advice(page)));
        }

        /// <summary>(supply - outdoor) / (extract - outdoor), in whole percent; none outside 0..100 or with extract = outdoor.</summary>
        [Theory]
        [InlineData("4,5235 TEMPERATURE 8.5", "0 %")]
        [InlineData("4,5235 TEMPERATURE 22.0", "100 %")]
        [InlineData("4,5235 TEMPERATURE 23.0", "-- %")]
        [InlineData("4,5236 TEMPERATURE 8.5", "-- %")]
        [InlineData("4,5235 TEMPERATURE n/a", "-- %")]
        public void EfficiencyFigure(string readings, string expected)
        {
            SetReadings(readings);
            ShowServicePage(page => AssertEventually(expected, page, () => Text(page, "lblApparentThermalEfficiencyValue")));
        }

        [Fact]
        public void ShowAllParametersListsTheValuesTheUnitHolds()
        {
            TrendManualTests.OpenDevice();
            using (ParametersForm form = new ParametersForm())
            {
                form.Show();
                Application.DoEvents();
                DataGridView grid = (DataGridView)form.Controls.Find("dgvParameters", true)[0];
                // Finds the row for endpoint 1 number 820, the outdoor temperature;
                // SingleOrDefault yields null until that row exists.
                Func<string> outdoor = () => grid.Rows.Cast<DataGridViewRow>()
                    .Where(r => (byte)r.Cells["Endpoint"].Value == 1 && (ushort)r.Cells["Number"].Value == 820)
                    .Select(r => (string)r.Cells["Value"].Value).SingleOrDefault();

                // Every parameter in the list gets a row, 478 in all.
                Assert.Equal(478, grid.Rows.Count);
                Assert.Equal("8.50 °C", outdoor());

                SetReadings("1,820 TEMPERATURE -2.5");
                // The grid follows the unit's later reads, so the new value appears once it is
                // polled.
                TrendManualTests.WaitFor(() => outdoor() == "-2.50 °C");
            }
        }
    }
}
