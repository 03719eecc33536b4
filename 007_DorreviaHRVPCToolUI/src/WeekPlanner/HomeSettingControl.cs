/*
 * Lets the user record how many people are at home in each hour of a day. A count chosen in the
 * person input is written to every hour of a start–end range with Next period, or single hours are
 * raised and lowered by clicking the grid. Clicking an hour also copies its count back into the
 * person input. The caller sets ListHourMarks before Load, and OK replaces it with the grid's
 * marks.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Dorrevia.HRV.PCToolUI.Controls;
namespace Dorrevia.HRV.PCToolUI.WeekPlanner
{
    public partial class HomeSettingControl : DialogControl
    {
        #region Member
        List<HourMarkObject> m_listHourMarks;
        int m_lastStart;
        int m_lastEnd;
        /// <summary>
        /// This is the person count used by the last Next period. It is -1 until then, so the first
        /// OK always counts as changed.
        /// </summary>
        int m_lastNoPerson;
        bool m_dirty;
        #endregion

        #region Constructor
        public HomeSettingControl()
        {
            m_listHourMarks = null;
            InitializeComponent();

            timeControl1.Font = GDI.FONT_LABEL_TEXT;
            label1.Font = GDI.FONT_LABEL_TEXT;
            noPeronsControl.Font = GDI.FONT_LABEL_TEXT;
            // The input allows 0 to 99, matching the cap that grid clicks enforce.
            noPeronsControl.Min = 0;
            noPeronsControl.Max = 99;
            noPeronsControl.ShowTime = false;
            // The range opens empty (0–0), so Next period or OK marks nothing until an end is
            // chosen.
            timeControl1.End = 0;
            m_lastStart = -1;
            m_lastEnd = -1;
            m_lastNoPerson = -1;
            m_dirty = false;
        }
        #endregion

        #region Private Event Handler
        private void btnNextPeriod_Click(object sender, EventArgs e)
        {
            
            m_lastEnd = timeControl1.End;
            m_lastStart = timeControl1.Start;
            m_lastNoPerson = noPeronsControl.Value;

            // Each hour from Start to End-1 gets the current count. A count of 0 removes those
            // hours' marks, because SetHourMark treats 0 as clear.
            for (int i = timeControl1.Start; i < timeControl1.End; i++)
            {
                miniWeekControl.SetHourMark(i, noPeronsControl.Value);
            }

            // The range moves on: 7–8 becomes 8–24.
            int start = timeControl1.End;
            timeControl1.End = 24;
            timeControl1.Start = start;

            m_dirty = true;
        }

        private void HomeSettingControl_Load(object sender, EventArgs e)
        {
            if (m_listHourMarks == null)
            {
                m_listHourMarks = new List<HourMarkObject>();
            }
            miniWeekControl.HourMarkList = m_listHourMarks;
            miniWeekControl.buttonPressed += new MiniWeekControl.ButtonPressedEventHandler(miniWeekControl_buttonPressed);
            // A grid click reports the hour's new count (0 after its mark is removed), and this
            // keeps the person input showing it.
            miniWeekControl.valueChanged += new MiniWeekControl.ValueChangedEventHandler(miniWeekControl_valueChanged);
        }

        void miniWeekControl_valueChanged(int value)
        {
            noPeronsControl.Value = value;
        }
        void miniWeekControl_buttonPressed()
        {
            m_dirty = true;
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            // OK applies the on-screen range and count only when one of the three differs from the
            // last Next period and no grid click or Next period has happened. Otherwise only the
            // grid's marks are taken.
            if ((m_lastEnd != timeControl1.End)
                || (m_lastStart != timeControl1.Start)
                || (m_lastNoPerson != noPeronsControl.Value))
            {
                if (!m_dirty)
                {
                    
                    btnNextPeriod_Click(null, null);
                }
            }
            m_listHourMarks = miniWeekControl.HourMarkList;
        }
        #endregion

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public List<HourMarkObject> ListHourMarks
        {
            get
            {
                return m_listHourMarks;
            }
            set
            {
                m_listHourMarks = value;
            }
        }
    }
}
