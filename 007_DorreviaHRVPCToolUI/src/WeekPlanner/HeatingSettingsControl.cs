/*
 * Lets the user mark heating hours on a one-day grid by clicking hours or by entering a range and
 * pressing Next period, which marks each hour in it with 1. The range then moves on to end at 24.
 * The caller's ListHourMarks is handed to the grid on Load and replaced by the grid's marks on OK.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Dorrevia.HRV.PCToolUI.Controls;
namespace Dorrevia.HRV.PCToolUI.WeekPlanner
{
    public partial class HeatingSettingsControl : DialogControl
    {
        #region Member
        List<HourMarkObject> m_listHourMarks;
        bool m_dirty;
        #endregion

        #region Constructor
        public HeatingSettingsControl()
        {
            m_listHourMarks = null;
            InitializeComponent();

            timeControl1.Font = GDI.FONT_LABEL_TEXT;
            // Start comes from the designer as 0, so the first range covers the whole day, 0–24.
            timeControl1.End = 24;
            m_dirty = false;
        }
        #endregion

        #region Private Event Handler
        private void HeatingSettingsControl_Load(object sender, EventArgs e)
        {
            if (m_listHourMarks == null)
            {
                m_listHourMarks = new List<HourMarkObject>();
            }
            miniWeekControl.HourMarkList = m_listHourMarks;
            // A grid click sets m_dirty, so OK leaves the on-screen range unapplied.
            miniWeekControl.buttonPressed += new MiniWeekControl.ButtonPressedEventHandler(miniWeekControl_buttonPressed);
        }
        void miniWeekControl_buttonPressed()
        {
            m_dirty = true;
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            // Unlike the other dialogs, OK does not compare against a last range: it applies the
            // on-screen range whenever nothing has been marked yet in this session.
            if (!m_dirty)
            {
                btnNextPeriod_Click(null, null);
            }
            m_listHourMarks = miniWeekControl.HourMarkList;
        }

        private void btnNextPeriod_Click(object sender, EventArgs e)
        {
            // In Number mode, SetHourMark with 1 resets an already marked hour back to 1 rather
            // than adding to it.
            for (int i = timeControl1.Start; i < timeControl1.End; i++)
            {
                miniWeekControl.SetHourMark(i, 1);
            }

            // For example, 6–9 becomes 9–24 after the click.
            int start = timeControl1.End;
            timeControl1.End = 24;
            timeControl1.Start = start;

            m_dirty = true;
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
