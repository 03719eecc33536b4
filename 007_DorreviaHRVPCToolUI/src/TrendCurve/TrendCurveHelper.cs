/*
 * Maps each trend curve value type to its translated legend text, and holds the fixed colours used
 * to draw those curves and the item values panel. GetShortLegendText serves the compact item
 * values panel and tight legends, and GetLongLegendText serves the chart legends. Both switch over
 * the same six value types and must be kept in step, because a type missing from either switch
 * reaches the throw instead of returning text. The class holds no state beyond its read-only
 * colours, so its members can be called in any order.
 */
using System;
using System.Drawing;

using Strings = Dorrevia.HRV.Resources.strings;
using DR = Dorrevia.HRV.Driver;

namespace Dorrevia.HRV.PCToolUI.TrendCurve
{
    internal static class TrendCurveHelper
    {
        /// <summary>
        /// Curve colours are given as red, green and blue components with full opacity. Each is
        /// read-only, so every chart and panel draws a given value type in the same colour.
        /// </summary>
        public static readonly Color COLOR_OUTDOOR_TEMP = Color.FromArgb(0, 130, 190);
        public static readonly Color COLOR_SUPPLY_TEMP = Color.FromArgb(9, 162, 198);
        public static readonly Color COLOR_EXTRACT_TEMP = Color.FromArgb(50, 196, 236);
        public static readonly Color COLOR_EXHAUST_TEMP = Color.FromArgb(103, 198, 214);
        public static readonly Color COLOR_ROOM_TEMP = Color.FromArgb(109, 226, 226);
        public static readonly Color COLOR_HUMIDITY = Color.FromArgb(237, 28, 36);
        /// <summary>
        /// Colour of the separator line in TrendCurveItemValues; its components are the same as
        /// those of COLOR_SUPPLY_TEMP.
        /// </summary>
        public static readonly Color COLOR_ITEM_VALUES_LINE = Color.FromArgb(9, 162, 198);

        /// <summary>
        /// Gets the short text (used for <see cref="TrendCurveItemValues"/> and the legend if space is an issue) for
        /// the specified trend curve value type.
        /// </summary>
        /// <param name="valueType">One of the <see cref="DR.Data.TrendCurveValueType"/> values.</param>
        /// <returns>Short text (translated) for the specified trend curve value type.</returns>
        /// <exception cref="ArgumentException">Unkown value type.</exception>
        public static string GetShortLegendText(DR.Data.TrendCurveValueType valueType)
        {
            // Each case returns at once, so only a value type without a case falls through to the
            // exception below.
            switch (valueType)
            {
            case DR.Data.TrendCurveValueType.RoomTemp:
                return Strings.Trends.Trends_RoomAirTemp_Short;
            case DR.Data.TrendCurveValueType.OutdoorTemp:
                return Strings.Trends.Trends_OutdoorAirTemp_Short;
            case DR.Data.TrendCurveValueType.SupplyTemp:
                return Strings.Trends.Trends_SupplyAirTemp_Short;
            case DR.Data.TrendCurveValueType.ExtractTemp:
                return Strings.Trends.Trends_ExtractAirTemp_Short;
            case DR.Data.TrendCurveValueType.ExhaustTemp:
                return Strings.Trends.Trends_ExhaustAirTemp_Short;
            case DR.Data.TrendCurveValueType.Humidity:
                return Strings.Trends.Trends_RelativeHumidity_Short;
            }

            // Reached for any value outside the six handled cases, for example an integer cast to
            // the enum; the message includes the value.
            throw new ArgumentException("Unknown value type: " + valueType, "valueType");
        }

        /// <summary>
        /// Gets the long text (used for charts plotted in <see cref="TrendChartForm"/>) for the specified trend curve
        /// value type.
        /// </summary>
        /// <param name="valueType">One of the <see cref="DR.Data.TrendCurveValueType"/> values.</param>
        /// <returns>Long text (translated) for the specified trend curve value type.</returns>
        /// <exception cref="ArgumentException">Unkown value type.</exception>
        public static string GetLongLegendText(DR.Data.TrendCurveValueType valueType)
        {
            // Same six cases as GetShortLegendText, in the same order, but reading the long
            // resource strings.
            switch (valueType)
            {
            case DR.Data.TrendCurveValueType.RoomTemp:
                return Strings.Trends.Trends_RoomAirTemp_Long;
            case DR.Data.TrendCurveValueType.OutdoorTemp:
                return Strings.Trends.Trends_OutdoorAirTemp_Long;
            case DR.Data.TrendCurveValueType.SupplyTemp:
                return Strings.Trends.Trends_SupplyAirTemp_Long;
            case DR.Data.TrendCurveValueType.ExtractTemp:
                return Strings.Trends.Trends_ExtractAirTemp_Long;
            case DR.Data.TrendCurveValueType.ExhaustTemp:
                return Strings.Trends.Trends_ExhaustAirTemp_Long;
            case DR.Data.TrendCurveValueType.Humidity:
                return Strings.Trends.Trends_RelativeHumidity_Long;
            }

            throw new ArgumentException("Unknown value type: " + valueType, "valueType");
        }
    }
}
