/*
 * A whole-number input made of a NumericUpDown for changing the value and a read-only text box
 * that shows it. The text box shows either an hour such as 07:00 or a plain number. Every change
 * from the spin box updates m_value, refreshes the text and raises valueChanged. Setting Value in
 * code also goes through the spin box, so valueChanged is raised whenever the number actually
 * changes.
 */
using System;
using System.Windows.Forms;

namespace Dorrevia.HRV.PCToolUI.WeekPlanner
{
    public partial class ValueInputControl : UserControl
    {
        private int m_max;
        private int m_min;
        private int m_value;
        private bool m_showTime;

        public ValueInputControl()
        {
            InitializeComponent();

            // Max is set before Value because assigning the spin box a value outside Min..Max
            // throws.
            ShowTime = true;
            Max = 24;
            Min = 0;
            Value = 0;
        }

        #region Events

        private void numUpDown_ValueChanged(object sender, EventArgs e)
        {
            m_value = Convert.ToInt32(this.numUpDown.Value);
            UpdateValueText();

            if (valueChanged != null)
            {
                valueChanged(m_value);
            }
        }

        #endregion 

        #region Private

        private void UpdateValueText()
        {
            string text;

            if (this.m_showTime)
            {
                // Example: 7 shows as 07:00 and 24 as 24:00; without ShowTime, 7 shows as 7.
                text = m_value.ToString("00") + ":00";
            }
            else
            {
                text = m_value.ToString();
            }

            this.txtValue.Text = text;
        }

        #endregion

        #region Properties

        public int Max 
        {
            get
            {
                return m_max;
            }
            set
            {
                m_max = value;
                this.numUpDown.Maximum = (decimal)m_max;
            }
        }

        public int Min
        {
            get
            {
                return m_min;
            }
            set
            {
                m_min = value;
                this.numUpDown.Minimum = (decimal)m_min;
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
                this.numUpDown.Value = (decimal)m_value;
                // Called directly because the spin box raises no ValueChanged when the number is
                // unchanged, yet the text may still be out of date.
                UpdateValueText();
            }
        }

        public bool ShowTime
        {
            get
            {
                return m_showTime;
            }
            set
            {
                // Only the flag is stored; the text keeps its old format until the value is next
                // set or changed.
                this.m_showTime = value;
            }
        }

        #endregion

        #region Events

        public delegate void ValueChanged(int value);
        public event ValueChanged valueChanged;

        #endregion
    }
}
