/*
 * Turns 24-hour level profiles into one hourly step program. Home, cook and shower levels are
 * scaled to flows, and a level-1 shower carries over into the next hour. Each flow becomes a step
 * through a curve chosen by the connected unit's ID, and each hour takes the highest step, or 100
 * when boost is set. CalculateDayProgram returns the engine's own result buffer, so a second call
 * overwrites the array the first call returned.
 */
using System;
using System.Linq;
using Dorrevia.HRV.Driver.Data;

namespace Dorrevia.HRV.PCTool.WeekProgram
{
    /// <summary>
    /// Calculates the Day Program on basis of profiles and pressure.
    /// </summary>
    public class WeekProgramCalcEngine
    {
        private int[] m_bufHome;
        private int[] m_bufShower;
        private int[] m_bufCook;
        private int[] m_bufHeating;
        private int[] m_bufBoost;

        // Flow buffers
        private int[] m_bufHomeFlow;
        private int[] m_bufShowerFlow;
        private int[] m_bufCookFlow;
        private int[] m_bufHeatingFlow;
        private int[] m_bufBoostFlow;

        private int[] m_bufResult;

        /// <summary>
        /// Initializes a new instance of the <see cref="WeekProgramCalcEngine"/> class.
        /// </summary>
        /// <param name="bufHome">Home profile.</param>
        /// <param name="bufShower">Shower profile.</param>
        /// <param name="bufCook">Cook profile.</param>
        /// <param name="bufHeating">Night Cooling profile.</param>
        /// <param name="bufBoost">Boost profile.</param>
        public WeekProgramCalcEngine(int[] bufHome,
                                     int[] bufShower,
                                     int[] bufCook,
                                     int[] bufHeating,
                                     int[] bufBoost)
        {
            // The profile arrays are stored by reference, not copied, so later edits by the caller
            // change the next calculation. Each array needs at least 24 entries.
            m_bufHome = bufHome;
            m_bufShower = bufShower;
            m_bufCook = bufCook;
            m_bufHeating = bufHeating;
            m_bufBoost = bufBoost;

            m_bufResult = new int[24];

            m_bufHomeFlow = new int[24];
            m_bufShowerFlow = new int[24];
            m_bufCookFlow = new int[24];
            m_bufHeatingFlow = new int[24];
            m_bufBoostFlow = new int[24];

            for (int i = 0; i < 24; i++)
            {
                m_bufHomeFlow[i] = 0;
                m_bufShowerFlow[i] = 0;
                m_bufCookFlow[i] = 0;
                m_bufHeatingFlow[i] = 0;
                m_bufBoostFlow[i] = 0;
                m_bufResult[i] = 0;
            }
        }

        /// <summary>
        /// Calculate day program with current data.
        /// </summary>
        /// <returns>Calculated day program</returns>
        public int[] CalculateDayProgram()
        {
            Calculate();
            return m_bufResult;
        }

        private void Calculate()
        {
            for (int i = 0; i < 24; i++)
            {
                //Calculate flows instead of working on levels
                m_bufHomeFlow[i] = m_bufHome[i] * 36;
                // Cook and shower levels scale by 180 and home by 36, so cook or shower level 1
                // gives flow 180, the same as home level 5.
                m_bufCookFlow[i] = m_bufCook[i] * 180;
                m_bufShowerFlow[i] = m_bufShower[i] * 180;
            }
            // An hour whose shower flow is exactly 180 raises the next hour to at least 150. A
            // level-2 shower (360) does not pass the equality test, so it does not carry over.
            for (int i = 0; i < 23; i++)
            {
                if (m_bufShowerFlow[i] == 180 && m_bufShowerFlow[i + 1] < 150)
                {
                    m_bufShowerFlow[i + 1] = 150;
                }
            }
            // Hour 23 wraps to hour 0, treating the day as a cycle; the loop above stops at 22 so
            // this index is handled here.
            if (m_bufShowerFlow[23] == 180 && m_bufShowerFlow[0] < 150)
            {
                m_bufShowerFlow[0] = 150;
            }

            for (int i = 0; i < 24; i++)
            {
                // Step 1 is the floor, so an hour with no demand still gets 1.
                int maxstep = 1; // Default
                int homestep = GetStep(m_bufHomeFlow[i]);
                int cookstep = GetStep(m_bufCookFlow[i]);
                int showerstep = GetStep(m_bufShowerFlow[i]);

                // Any positive boost value sets step 100 and ignores the other profiles for that
                // hour.
                if (m_bufBoost[i] > 0)
                {
                    maxstep = 100; // Use boost level
                }
                else
                {
                    // Find the highest demand from profiles
                    if (homestep > maxstep)
                    {
                        maxstep = homestep;
                    }
                    if (showerstep > maxstep)
                    {
                        maxstep = showerstep;
                    }
                    if (cookstep > maxstep)
                    {
                        maxstep = cookstep;
                    }
                }
                m_bufResult[i] = maxstep;
            }
        }

        /// <summary>
        /// The formula depends on DeviceMgr.Current's unit ID at the time of the call. A unit ID
        /// with no case leaves pressure 0, which the clamp raises to 1. Example: w1Old with flow
        /// 180 gives 180/2.2 ≈ 81.8, which rounds to 82.
        /// </summary>
        private int GetStep(double flow)
        {
            // Convert flow to pressure step based on change-over point
            var pressure = 0.0;

            switch (DeviceMgr.Current.DeviceInfo.UnitID)
            {
                case UnitID.w1Old:
                    pressure = flow/2.2;
                    break;
                case UnitID.w1New:
                    // For flow 180 this gives about -3.97 + 25.92 + 50.65 - 4.85 ≈ 67.75, so step
                    // 68.
                    pressure = -3.783/1.0E9*Math.Pow(flow, 4) + 0.0008*Math.Pow(flow, 2) + 0.2814*flow - 4.85;
                    break;
                case UnitID.w2:
                    pressure = -1.36/1.0E9*Math.Pow(flow, 4) + 0.0006*Math.Pow(flow, 2) +
                               0.228*flow - 2.695;
                    break;
                case UnitID.w2a2Unspecified:
                case UnitID.n1:
                    pressure = 7.57/1.0E10*Math.Pow(flow, 4) +
                               0.32/1000.0*Math.Pow(flow, 2) + 0.265*flow - 7.704;
                    break;
                case UnitID.a2: // not used yet
                    pressure = flow/3F;
                    break;
                case UnitID.a3: // Not used yet
                    pressure = flow/5F;
                    break;
            }
            // Clamping keeps the step in 1..100; w1Old flow 360 gives 163.6, capped at 100.
            if (pressure < 1)
            {
                pressure = 1;
            }
            else if (pressure > 100)
            {
                pressure = 100;
            }
            // Math.Round rounds halves to even by default, so 2.5 becomes 2 and 3.5 becomes 4.
            return Convert.ToInt32(Math.Round(pressure));
        }
    }
}
