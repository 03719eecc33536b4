/*
 * Converts an integer flow into a whole-number pressure with a quadratic chosen by unit type and
 * rounds the result. Unit types without a case, such as a2 and None, return 0.
 */
using System;
using Dorrevia.HRV.Driver.Data;

namespace Dorrevia.HRV.PCTool.Wizard
{
    public static class WizardCalcEngine
    {
        /// <summary>
        /// Converts flow to pressure.
        /// </summary>
        /// <param name="flow">The flow.</param>
        /// <param name="type">The type.</param>
        public static int GetPressure(int flow, UnitID type)
        {
            int value = 0;

            switch (type)
            {
                case UnitID.w1Old:
                    // Example: flow 100 gives 8 + 23.77 - 0.021 = 31.749, which rounds to 32.
                    value = Convert.ToInt32(Math.Round(0.0008 * Math.Pow(flow, 2) + 0.2377 * flow - 0.021));
                    break;
                case UnitID.w1New:
                    value = Convert.ToInt32(Math.Round(0.0006 * Math.Pow(flow, 2) + 0.149 * flow + 0.2924));
                    break;
                case UnitID.w2:
                case UnitID.w2a2Unspecified:
                case UnitID.n1:
                    value = Convert.ToInt32(Math.Round(0.0003 * Math.Pow(flow, 2) + 0.1508 * flow + -0.081));
                    break;
                case UnitID.a3:
                    value = Convert.ToInt32(Math.Round(0.000030 * Math.Pow(flow, 2) + 0.1487 * flow + -1.4557));
                    break;
            }
            return value;
        }
    }
}
