/*
 * Small read-only table of rooms with their projected and measured air flow in m³/h, drawn in
 * three equal columns under a header line in the small grid font. The headers start as the
 * Room/Projected/Measured texts and can be replaced by SetHeaderText; SetObjects sets the rows.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Dorrevia.HRV.PCTool.Commissioning;
using strings = Dorrevia.HRV.Resources.strings;

namespace Dorrevia.HRV.PCToolUI.Wizard
{
    public class SELTEVIAMiniGridControl : UserControl
    {
        /// <summary>
        /// Three header texts, one per column. DrawRow splits the width by the number of cells it
        /// gets, so the header and every data row must keep three cells to line up.
        /// </summary>
        private string[] m_headers;
        private List<CommissioningRoomItem> m_items;

        public SELTEVIAMiniGridControl()
        {
            SetStyle(ControlStyles.SupportsTransparentBackColor | ControlStyles.OptimizedDoubleBuffer | ControlStyles.ResizeRedraw, true);
            m_headers = new string[] { strings.Wizard.SELTEVIAGridControl_label1, strings.Wizard.SELTEVIAGridControl_label2, strings.Wizard.SELTEVIAGridControl_label3 };
            m_items = new List<CommissioningRoomItem>();
        }

        public void SetObjects(List<CommissioningRoomItem> items)
        {
            // Only the reference to the list is stored, not a copy. Each repaint reads it again,
            // so items added to the same list later appear at the next paint.
            m_items = items;
            Invalidate();
        }

        public void SetHeaderText(string room, string projected, string measured)
        {
            m_headers = new string[] { room, projected, measured };
            Invalidate();
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            Font font = GDI.FONT_WIZARD_SMALL_GRID;
            // Row height is the font height plus 4 pixels. For example, a font 13 pixels high
            // gives 17-pixel rows, with data rows starting at y = 17, 34 and so on.
            int rowHeight = font.Height + 4;
            int y = 0;
            DrawRow(e.Graphics, font, y, rowHeight, m_headers);
            y += rowHeight;
            // The separator is drawn on the last pixel row of the header row, just above the first
            // data row.
            e.Graphics.DrawLine(SystemPens.ControlDark, 0, y - 1, Width, y - 1);
            foreach (CommissioningRoomItem item in m_items)
            {
                DrawRow(e.Graphics, font, y, rowHeight, new string[] { item.Room, item.ProjectedAirflow.ToString(), item.MessuredAirflow.ToString() });
                y += rowHeight;
            }
        }

        private void DrawRow(Graphics graphics, Font font, int y, int height, string[] cells)
        {
            // Integer division leaves any remainder unused at the right. For example, a width of
            // 301 gives three 100-pixel columns.
            int width = Width / cells.Length;
            for (int i = 0; i < cells.Length; i++)
            {
                // The room column is left-aligned and the two air-flow columns are right-aligned.
                // Text longer than its column is cut off with an ellipsis.
                TextRenderer.DrawText(graphics, cells[i], font, new Rectangle(i * width, y, width, height), ForeColor,
                    TextFormatFlags.VerticalCenter | TextFormatFlags.EndEllipsis | (i == 0 ? TextFormatFlags.Left : TextFormatFlags.Right));
            }
        }
    }
}
