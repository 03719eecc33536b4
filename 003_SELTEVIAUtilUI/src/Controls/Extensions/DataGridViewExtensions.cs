/*
 * Helpers for a DataGridView: one switches on its double buffering, which is not publicly
 * settable, and the other applies a white background with one shared colour for grid lines and the
 * selection background.
 */
using System;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;

namespace SELTEVIA.UtilUI.Controls.Extensions
{
    public static class DataGridViewExtensions
    {
        public static void SetDoubleBuffered(DataGridView dataGridView, bool enabled)
        {
            if (dataGridView == null)
                throw new ArgumentNullException("dataGridView");

            // DoubleBuffered is protected on Control, so it can only be reached by reflection with
            // NonPublic and SetProperty; GetType() also finds it on a derived grid.
            dataGridView.GetType().InvokeMember(
                "DoubleBuffered",
                BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.SetProperty,
                null,
                dataGridView,
                new object[] { enabled });
        }

        public static void ApplySelteviaStyle(DataGridView dataGridView)
        {
            dataGridView.BackgroundColor = Color.White;
            dataGridView.GridColor = Color.FromArgb(18, 90, 110);
            dataGridView.DefaultCellStyle.SelectionBackColor = Color.FromArgb(18, 90, 110);
        }
    }
}
