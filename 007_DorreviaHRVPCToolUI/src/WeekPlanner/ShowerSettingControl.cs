/*
 * A dialog for marking hour periods on a mini week grid. The user picks a start and end hour in
 * the time picker, and each Next Period press marks every hour from Start up to End with 1. The
 * picker then moves on to the rest of the day. The caller may set ListHourMarks before the dialog
 * loads; Load hands that list to the grid, and OK reads the grid's list back. If the user has
 * neither pressed Next Period nor clicked the grid, OK marks the picker's current range before
 * reading.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using Dorrevia.HRV.PCToolUI;
using Dorrevia.HRV.PCToolUI.Controls;
using SELTEVIA.UtilUI.Message;

using Dorrevia.HRV.Resources;

namespace Dorrevia.HRV.PCToolUI.WeekPlanner
{
    public partial class ShowerSettingControl : DialogControl
    {
        private List<HourMarkObject> m_listHourMarks;

        /// <summary>
        /// Range last applied by Next Period; it stays -1 until then, so the first comparison in
        /// btnOK_Click always finds a difference.
        /// </summary>
        private int m_lastStart;
        private int m_lastEnd;

        /// <summary>
        /// Set by Next Period or by any grid button press and never reset, so once set, OK no
        /// longer marks the picker range on its own.
        /// </summary>
        private bool m_dirty;
        
        public ShowerSettingControl()
        {
            m_listHourMarks = null;
            InitializeComponent();

            timeControl1.Font = GDI.FONT_LABEL_TEXT;

            // With this default range, pressing OK straight away marks exactly one hour, hour 7.
            timeControl1.Start = 7;
            timeControl1.End = 8;

            m_lastStart = -1;
            m_lastEnd = -1;

            m_dirty = false;

        }

        #region Properties

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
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

        #endregion

        #region Events

        private void btnOK_Click(object sender, EventArgs e)
        {
            if (m_lastEnd != timeControl1.End || m_lastStart != timeControl1.Start)
            {
                if (!m_dirty)
                {
                    this.btnNextPeriod_Click(null, null);
                }
            }

            m_listHourMarks = miniWeekControl.HourMarkList;
        }

        private void ShowerSettingControl_Load(object sender, EventArgs e)
        {
            if (m_listHourMarks == null)
            {
                // Null becomes an empty list, so the grid never receives null.
                m_listHourMarks = new List<HourMarkObject>();
            }
            
            miniWeekControl.HourMarkList = m_listHourMarks;
            miniWeekControl.buttonPressed += new MiniWeekControl.ButtonPressedEventHandler(miniWeekControl_buttonPressed);

        }

        private void miniWeekControl_buttonPressed()
        {
            m_dirty = true;
        }

        private void btnNextPeriod_Click(object sender, EventArgs e)
        {
            m_lastEnd = timeControl1.End;
            m_lastStart = timeControl1.Start;

            // Set all to
            for (int i = timeControl1.Start; i < timeControl1.End; i++)
            {
                // Example: Start 7, End 10 marks hours 7, 8 and 9; End itself is excluded, and
                // when End is not above Start nothing is marked.
                miniWeekControl.SetHourMark(i, 1);
            }

            // Next Interval
            int end = timeControl1.End;
            timeControl1.End = 24;
            // The picker moves to the rest of the day, e.g. a 7–10 period leaves 10–24 for the
            // next one.
            timeControl1.Start = end;

            m_dirty = true;
        }

        #endregion

    }
}
