/*
 * A start/end hour picker built from two ValueInputControls limited to 0–24. It keeps Start no
 * greater than End: when one side is moved past the other, the other is moved to match. The Start
 * and End setters push the value into the child control, whose change event then writes back into
 * the same fields.
 */
using System.Drawing;
using System.Windows.Forms;

namespace Dorrevia.HRV.PCToolUI.WeekPlanner
{
    public partial class TimeControl : UserControl
    {

        int m_start;
        int m_end;
        
        public TimeControl()
        {
            InitializeComponent();

            lblPeriod.Font = GDI.FONT_LABEL_TEXT;
            fromControl.Font = GDI.FONT_LISTVIEW_TEXT;
            toControl.Font = GDI.FONT_LISTVIEW_TEXT;

            // ShowTime is set before Value, so the Value assignments below redraw the text in
            // hh:00 form.
            fromControl.ShowTime = true;
            toControl.ShowTime = true;

            // Max and Min must be set before Value, because a NumericUpDown throws when given a
            // value outside its current range.
            fromControl.Max = 24;
            fromControl.Min = 0;
            toControl.Max = 24;
            toControl.Min = 0;

            fromControl.Value = 0;
            toControl.Value = 0;

            fromControl.valueChanged += new ValueInputControl.ValueChanged(fromControl_valueChanged);
            toControl.valueChanged += new ValueInputControl.ValueChanged(toControl_valueChanged);
        }

        void toControl_valueChanged(int value)
        {
            m_end = value;

            // Example: with Start 10, lowering End to 8 moves Start to 8, leaving an empty 8–8
            // range instead of a reversed one.
            if (m_end < m_start)
            {
                this.Start = m_end;
            }
        }

        void fromControl_valueChanged(int value)
        {
            m_start = value;

            // Raising Start past End drags End up with it, e.g. End 5 and Start raised to 9 gives
            // 9–9.
            if (m_start > m_end)
            {
                this.End = m_start;
            }
        }

        #region Properties

        public int Start
        {
            get
            {
                return m_start;
            }
            set
            {
                m_start = value;
                this.fromControl.Value = m_start;
            }
        }

        public int End
        {
            get
            {
                return m_end;
            }
            set
            {
                m_end = value;
                this.toControl.Value = m_end;
            }
        }
        
        #endregion



    }
}
