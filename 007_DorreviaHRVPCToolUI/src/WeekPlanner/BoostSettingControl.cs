/*
 * Lets the user mark boost hours on a one-day grid, as CookSettingsControl does for cooking,
 * either by clicking hours or by entering a start–end range and pressing Next period. The caller
 * sets ListHourMarks before the control loads. Load hands that list to the grid, and OK reads the
 * grid's marks back into ListHourMarks.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Dorrevia.HRV.PCToolUI.Controls;
namespace Dorrevia.HRV.PCToolUI.WeekPlanner
{
    public partial class BoostSettingControl : DialogControl
    {
        #region Member
        List<HourMarkObject> m_listHourMarks;
        /// <summary>
        /// m_lastStart and m_lastEnd hold the last range applied by Next period. They stay -1 until
        /// then, so the first OK always sees a changed range.
        /// </summary>
        int m_lastStart;
        int m_lastEnd;
        bool m_dirty;
        #endregion

        #region Constructor
        public BoostSettingControl()
        {
            m_listHourMarks = null;
            InitializeComponent();

            timeControl1.Font = GDI.FONT_LABEL_TEXT;
            // The range opens at 18–19, which marks hour 18 only, because the end hour is
            // exclusive.
            timeControl1.Start = 18;
            timeControl1.End = 19;
            m_lastStart = -1;
            m_lastEnd = -1;
            m_dirty = false;
        }
        #endregion

        #region Private Event Handler
        private void BoostSettingControl_Load(object sender, EventArgs e)
        {
            // When no list was supplied, an empty one is used so the grid always receives a list.
            if (m_listHourMarks == null)
            {
                m_listHourMarks = new List<HourMarkObject>();
            }
            miniWeekControl.HourMarkList = m_listHourMarks;
            // Any grid click sets m_dirty, so the range on screen is no longer applied on OK.
            miniWeekControl.buttonPressed += new MiniWeekControl.ButtonPressedEventHandler(miniWeekControl_buttonPressed);
        }
        void miniWeekControl_buttonPressed()
        {
            m_dirty = true;
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            // On OK the on-screen range is applied only if it differs from the last applied range
            // and nothing has been marked yet. For example, opening the dialog and pressing OK at
            // once marks hour 18.
            if ((m_lastEnd != timeControl1.End)
                    || (m_lastStart != timeControl1.Start))
            {
                if (!m_dirty)
                {
                    btnNextPeriod_Click(null, null);
                }
            }
            // This takes a fresh list built by the grid, replacing the one handed in on Load.
            m_listHourMarks = miniWeekControl.HourMarkList;
        }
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

        private void btnNextPeriod_Click(object sender, EventArgs e)
        {
            m_lastEnd = timeControl1.End;
            m_lastStart = timeControl1.Start;

            // The hours Start to End-1 are marked with value 1. With Start = End, nothing is
            // marked.
            for (int i = timeControl1.Start; i < timeControl1.End; i++)
            {
                miniWeekControl.SetHourMark(i, 1);
            }

            // The range moves on to start where the last one ended: 18–19 becomes 19–24.
            int start = timeControl1.End;
            timeControl1.End = 24;
            timeControl1.Start = start;

            m_dirty = true;
        }
        #endregion
    }
}
