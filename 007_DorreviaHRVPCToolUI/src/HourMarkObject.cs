/*
 * Holds one marked hour of the day grid: the hour, its value, and the mark type that was current
 * when the grid created it.
 */
using System;
namespace Dorrevia.HRV.PCToolUI
{
    #region Class HourMarkObject
    public class HourMarkObject
    {
        #region Member
        /// <summary>
        /// The grid uses Hour as the dictionary key, so two objects with the same hour cannot be
        /// handed to it together.
        /// </summary>
        private int m_hour;
        /// <summary>
        /// Grid clicks keep Value between 1 and 99, and removing the mark takes it to 0.
        /// SetHourMark accepts any non-zero value.
        /// </summary>
        private int m_value;
        /// <summary>
        /// The grid draws marks using its own HourMarkType, not this field.
        /// </summary>
        private HourMarkType m_type;
        #endregion

        public HourMarkObject(int hour, int value, HourMarkType type)
        {
            m_hour = hour;
            m_value = value;
            m_type = type;
        }

        #region Property Accessors
        public int Hour
        {
            get
            {
                return m_hour;
            }
            set
            {
                m_hour = value;
            }
        }
        public int Value
        {
            get
            {
                return m_value;
            }
            set
            {
                m_value = value;
            }
        }
        public HourMarkType Type
        {
            get
            {
                return m_type;
            }
            set
            {
                m_type = value;
            }
        }
        #endregion

    }
    #endregion
}
