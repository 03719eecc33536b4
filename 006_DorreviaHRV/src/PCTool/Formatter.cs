/*
 * Turns driver values into display strings for the tool. Unit IDs map to localized names from the
 * Common resources, and readings become whole-number text with a unit suffix. Each
 * DataPointValueToString overload picks a helper by the data point's unit or enum value. The
 * helpers share one rule: an invalid reading prints "--" in place of the number but keeps the unit
 * suffix. Valid numbers are formatted with the current UI culture.
 */
using System;
using System.Globalization;
using Dorrevia.HRV.Driver;
using Dorrevia.HRV.Driver.Data;
using Dorrevia.HRV.Driver.DataPoint;
using Dorrevia.HRV.Resources.strings;

namespace Dorrevia.HRV.PCTool
{
    public static class Formatter
    {
        /// <summary>
        /// Several IDs share one label: both w1 variants give the w1 name, and w2a2Unspecified, a2
        /// and w2 all give the w2a2 name. Any value not listed falls to the Unknown label rather
        /// than throwing.
        /// </summary>
        public static string ToString(UnitID unitID)
        {
            switch (unitID)
            {
                case UnitID.None:
                    return Common.UnitID_None;
                case UnitID.w1Old:
                case UnitID.w1New:
                    return Common.UnitID_w1;
                case UnitID.w2a2Unspecified:
                case UnitID.a2:
                case UnitID.w2:
                    return Common.UnitID_w2a2;
                case UnitID.a3:
                    return Common.UnitID_a3;
                case UnitID.n1:
                    return Common.UnitID_n1;
                default:
                    return Common.UnitID_Unknown;
            }
        }

        public static string TemperatureValueToString(bool valid, double value)
        {
            if (valid)
            {
                // The "0" format prints no decimals and no group separator, so 21.6 shows as "22
                // °C".
                return string.Format(CultureInfo.CurrentUICulture, "{0:0} °C", value);
            }
            else
            {
                // Only literal text is inserted here, so no culture is passed; the result is "--
                // °C".
                return string.Format("{0} °C", "--");
            }
        }

        public static string PercentValueToString(bool valid, double value)
        {
            if (valid)
            {
                return string.Format(CultureInfo.CurrentUICulture, "{0:0} %", value);
            }
            else
            {
                return string.Format("{0} %", "--");
            }
        }

        public static string RpmValueToString(bool valid, double value)
        {
            if (valid)
            {
                // The suffix comes from the DataPoint resource strings, so it is localized; 1450.4
                // becomes "1450" followed by that label.
                return string.Format(CultureInfo.CurrentUICulture, "{0:0} {1}", value, DataPoint.Unit_RPM);
            }
            else
            {
                return string.Format("{0} {1}", "--", DataPoint.Unit_RPM);
            }
        }

        public static string HoursValueToString(bool valid, double value)
        {
            if (valid)
            {
                return string.Format(CultureInfo.CurrentUICulture, "{0:0} {1}", value, DataPoint.Unit_Hours);
            }
            else
            {
                return string.Format("{0} {1}", "--", DataPoint.Unit_Hours);
            }
        }

        /// <summary>
        /// Used for unitless data points: the bare rounded number, or just "--" with no suffix.
        /// </summary>
        public static string ValueToString(bool valid, double value)
        {
            if (valid)
            {
                return string.Format(CultureInfo.CurrentUICulture, "{0:0}", value);
            }
            else
            {
                return "--";
            }
        }

        /// <summary>
        /// An invalid reading, or any status other than On or Off, falls through the switch to
        /// "--".
        /// </summary>
        public static string OnOffStatusToString(bool valid, OnOffStatus status)
        {
            if (valid)
            {
                switch (status)
                {
                    case OnOffStatus.On:
                        return DataPoint.Value_On;
                    case OnOffStatus.Off:
                        return DataPoint.Value_Off;
                }
            }

            return "--";
        }

        /// <summary>
        /// The double, int and uint overloads use the same unit dispatch. A unit not handled here
        /// throws ArgumentException, and the message embeds the data point's own ToString text.
        /// </summary>
        public static string DataPointValueToString(DoubleDataPoint dataPoint)
        {
            switch (dataPoint.Unit)
            {
                case DataPointUnit.Celsius:
                    return TemperatureValueToString(dataPoint.IsValid, dataPoint.Value);
                case DataPointUnit.Percent:
                    return PercentValueToString(dataPoint.IsValid, dataPoint.Value);
                case DataPointUnit.Rpm:
                    return RpmValueToString(dataPoint.IsValid, dataPoint.Value);
                case DataPointUnit.Hours:
                    return HoursValueToString(dataPoint.IsValid, dataPoint.Value);
                case DataPointUnit.None:
                    return ValueToString(dataPoint.IsValid, dataPoint.Value);
                default:
                    throw new ArgumentException(string.Format("Dont know how to format: {0}", dataPoint));
            }
        }

        /// <summary>
        /// The int value widens to double when passed to the helpers, which is exact for every int.
        /// </summary>
        public static string DataPointValueToString(IntDataPoint dataPoint)
        {
            switch (dataPoint.Unit)
            {
                case DataPointUnit.Celsius:
                    return TemperatureValueToString(dataPoint.IsValid, dataPoint.Value);
                case DataPointUnit.Percent:
                    return PercentValueToString(dataPoint.IsValid, dataPoint.Value);
                case DataPointUnit.Rpm:
                    return RpmValueToString(dataPoint.IsValid, dataPoint.Value);
                case DataPointUnit.Hours:
                    return HoursValueToString(dataPoint.IsValid, dataPoint.Value);
                case DataPointUnit.None:
                    return ValueToString(dataPoint.IsValid, dataPoint.Value);
                default:
                    throw new ArgumentException(string.Format("Dont know how to format: {0}", dataPoint));
            }
        }

        /// <summary>
        /// uint values also widen to double exactly, so values above int.MaxValue still format
        /// correctly.
        /// </summary>
        public static string DataPointValueToString(UIntDataPoint dataPoint)
        {
            switch (dataPoint.Unit)
            {
                case DataPointUnit.Celsius:
                    return TemperatureValueToString(dataPoint.IsValid, dataPoint.Value);
                case DataPointUnit.Percent:
                    return PercentValueToString(dataPoint.IsValid, dataPoint.Value);
                case DataPointUnit.Rpm:
                    return RpmValueToString(dataPoint.IsValid, dataPoint.Value);
                case DataPointUnit.Hours:
                    return HoursValueToString(dataPoint.IsValid, dataPoint.Value);
                case DataPointUnit.None:
                    return ValueToString(dataPoint.IsValid, dataPoint.Value);
                default:
                    throw new ArgumentException(string.Format("Dont know how to format: {0}", dataPoint));
            }
        }

        /// <summary>
        /// An invalid data point, or a run mode other than Demand, Manual or Program, yields "--".
        /// </summary>
        public static string DataPointValueToString(GenericDataPoint<RunMode> dataPoint)
        {
            if (dataPoint.IsValid)
            {
                switch (dataPoint.Value)
                {
                    case RunMode.Demand:
                        return DataPoint.Value_RunModeDemand;
                    case RunMode.Manual:
                        return DataPoint.Value_RunModeManual;
                    case RunMode.Program:
                        return DataPoint.Value_RunModeProgram;
                }
            }

            return "--";
        }

        /// <summary>
        /// Yes and No map to localized words. Anything else, or an invalid reading, yields "--".
        /// </summary>
        public static string DataPointValueToString(GenericDataPoint<YesNoStatus> dataPoint)
        {
            if (dataPoint.IsValid)
            {
                switch (dataPoint.Value)
                {
                    case YesNoStatus.Yes:
                        return DataPoint.Value_Yes;
                    case YesNoStatus.No:
                        return DataPoint.Value_No;
                }
            }

            return "--";
        }

        /// <summary>
        /// Delegates so the on/off wording is defined once, in OnOffStatusToString.
        /// </summary>
        public static string DataPointValueToString(GenericDataPoint<OnOffStatus> dataPoint)
        {
            return OnOffStatusToString(dataPoint.IsValid, dataPoint.Value);
        }
    }
}
