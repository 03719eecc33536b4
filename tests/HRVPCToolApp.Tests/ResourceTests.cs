/*
 * Loads every string resource table and two images from the program assembly, so that a missing or
 * empty resource fails here instead of at run time.
 */
using System;
using System.Linq;
using System.Reflection;
using Dorrevia.HRV.Resources;
using Xunit;

namespace HRVPCToolApp.Tests
{
    /// <summary>
    /// Runs in the App collection, with the other tests that share the program's state.
    /// </summary>
    [Collection("App")]
    public class ResourceTests
    {
        [Fact]
        public void EveryStringTableTextLoads()
        {
            Assembly program = typeof(MainForm).Assembly;
            // Takes every type in the strings namespace plus the comm channel's Resources class;
            // at least 11 tables must be found, so a lost table is noticed.
            var tables = program.GetTypes().Where(t => t.Namespace == "Dorrevia.HRV.Resources.strings" || t.FullName == "SELTEVIA.CommChannel.Properties.Resources").ToList();
            Assert.True(tables.Count >= 11);
            foreach (Type table in tables)
            {
                // Reads static string properties of any visibility, which include resource
                // accessors that are not public.
                foreach (PropertyInfo text in table.GetProperties(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic).Where(p => p.PropertyType == typeof(string)))
                {
                    // The failure message names the table and property that came back null or
                    // empty.
                    Assert.False(string.IsNullOrEmpty((string)text.GetValue(null)), table.Name + "." + text.Name);
                }
            }
        }

        [Fact]
        public void ImageManagerLoadsItsImages()
        {
            // Two images are requested through the manager's singleton; each must load as
            // non-null.
            Assert.NotNull(ImageMgr.GetInstance().GetHRVImage(HRVImages.SystemOK));
            Assert.NotNull(ImageMgr.GetInstance().GetHRVImage(HRVImages.ZWaveIconShiftController));
        }
    }
}
