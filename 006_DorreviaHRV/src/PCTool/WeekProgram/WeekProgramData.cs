/*
 * Holds one week program as plain int arrays. There is an hourly program for weekdays and one for
 * the weekend, plus Home, Shower, Cook, Heating and Boost profile arrays for each of the two day
 * types. WeekProgramMgr writes and reads the class as XML with XmlSerializer, which works through
 * the public read-write array properties. The constructor gives every array 24 zero entries, so a
 * new instance is an empty program.
 */
namespace Dorrevia.HRV.PCTool.WeekProgram
{
    /// <summary>
    /// XML member.
    /// </summary>
    public class WeekProgramData
    {
        private int[] m_weekdaysProgram;
        private int[] m_weekendProgram;

        private int[] m_weekdaysProgramHome;
        private int[] m_weekdaysProgramShower;
        private int[] m_weekdaysProgramCook;
        private int[] m_weekdaysProgramHeating;
        private int[] m_weekdaysProgramBoost;

        private int[] m_weekendProgramHome;
        private int[] m_weekendProgramShower;
        private int[] m_weekendProgramCook;
        private int[] m_weekendProgramHeating;
        private int[] m_weekendProgramBoost;

        /// <summary>
        /// Internal, so code outside this assembly cannot create instances directly.
        /// </summary>
        internal WeekProgramData()
        {
            m_weekendProgram = new int[24];
            m_weekdaysProgram = new int[24];

            // Declare to default Away
            for (int i = 0; i < 24; i++)
            {
                m_weekdaysProgram[i] = 0;
                m_weekendProgram[i] = 0;
            }

            // Day
            m_weekdaysProgramHome = new int[24];
            // The profile arrays start zero-filled, so every hour of every profile begins at level
            // 0.
            m_weekdaysProgramShower = new int[24];
            m_weekdaysProgramCook = new int[24];
            m_weekdaysProgramHeating = new int[24];
            m_weekdaysProgramBoost = new int[24];
            // Weekend
            m_weekendProgramHome = new int[24];
            m_weekendProgramShower = new int[24];
            m_weekendProgramCook = new int[24];
            m_weekendProgramHeating = new int[24];
            m_weekendProgramBoost = new int[24];
        }

        /// <summary>
        /// Setters store the given array as is, with no length or null check. Code that indexes
        /// hours 0..23 relies on each array keeping 24 entries.
        /// </summary>
        public int[] WeekdaysProgram
        {
            get { return m_weekdaysProgram; }
            set { m_weekdaysProgram = value; }
        }

        public int[] WeekendProgram
        {
            get { return m_weekendProgram; }
            set { m_weekendProgram = value; }
        }

        /// <summary>
        /// Weekday and weekend profiles come in matching sets. WeekProgramMgr's Clear methods
        /// replace a whole set with new arrays at once.
        /// </summary>
        public int[] WeekdaysProgramHome
        {
            get { return m_weekdaysProgramHome; }
            set { m_weekdaysProgramHome = value; }
        }

        public int[] WeekdaysProgramShower
        {
            get { return m_weekdaysProgramShower; }
            set { m_weekdaysProgramShower = value; }
        }

        public int[] WeekdaysProgramCook
        {
            get { return m_weekdaysProgramCook; }
            set { m_weekdaysProgramCook = value; }
        }

        public int[] WeekdaysProgramHeating
        {
            get { return m_weekdaysProgramHeating; }
            set { m_weekdaysProgramHeating = value; }
        }

        public int[] WeekdaysProgramBoost
        {
            get { return m_weekdaysProgramBoost; }
            set { m_weekdaysProgramBoost = value; }
        }

        public int[] WeekendProgramHome
        {
            get { return m_weekendProgramHome; }
            set { m_weekendProgramHome = value; }
        }

        public int[] WeekendProgramShower
        {
            get { return m_weekendProgramShower; }
            set { m_weekendProgramShower = value; }
        }

        public int[] WeekendProgramCook
        {
            get { return m_weekendProgramCook; }
            set { m_weekendProgramCook = value; }
        }

        public int[] WeekendProgramHeating
        {
            get { return m_weekendProgramHeating; }
            set { m_weekendProgramHeating = value; }
        }

        public int[] WeekendProgramBoost
        {
            get { return m_weekendProgramBoost; }
            set { m_weekendProgramBoost = value; }
        }
    }
}
