/*
 * Shows advice as a vertical list: each AddText adds a paragraph wrapped to the control's width,
 * and each AddLine adds a thin grey rule between paragraphs. Entries stay in the order they were
 * added, and Clear removes them all. The paragraphs use the control's font, so a font set on the
 * control applies to every paragraph. A list taller than the control can be scrolled.
 */
using System.Drawing;
using System.Windows.Forms;

namespace Dorrevia.HRV.PCToolUI.Controls
{
    public class GuideControl : UserControl
    {
        #region Fields

        /// <summary>
        /// Same grey as the guide lines of the settings page.
        /// </summary>
        private static readonly Color COLOR_LINE = Color.FromArgb(178, 179, 180);

        private FlowLayoutPanel pnlEntries;

        #endregion Fields

        #region Constructors

        public GuideControl()
        {
            InitializeComponent();
        }

        #endregion Constructors

        #region Methods

        public void AddText(string text)
        {
            Label label = new Label();
            label.AutoSize = true;
            label.MaximumSize = new Size(EntryWidth, 0);
            label.Margin = new Padding(0, 2, 0, 2);
            label.Text = text;
            pnlEntries.Controls.Add(label);
        }

        public void AddLine()
        {
            Label line = new Label();
            line.AutoSize = false;
            line.BackColor = COLOR_LINE;
            line.Size = new Size(EntryWidth, 1);
            line.Margin = new Padding(0, 4, 0, 4);
            pnlEntries.Controls.Add(line);
        }

        public void Clear()
        {
            while (pnlEntries.Controls.Count > 0)
            {
                Control entry = pnlEntries.Controls[0];
                pnlEntries.Controls.RemoveAt(0);
                entry.Dispose();
            }
        }

        /// <summary>
        /// Leaves room for the vertical scroll bar.
        /// </summary>
        private int EntryWidth
        {
            get { return ClientSize.Width - SystemInformation.VerticalScrollBarWidth; }
        }

        #endregion Methods

        private void InitializeComponent()
        {
            this.pnlEntries = new FlowLayoutPanel();
            this.SuspendLayout();
            // 
            // pnlEntries
            // 
            this.pnlEntries.AutoScroll = true;
            this.pnlEntries.BackColor = Color.Transparent;
            this.pnlEntries.Dock = DockStyle.Fill;
            this.pnlEntries.FlowDirection = FlowDirection.TopDown;
            this.pnlEntries.Name = "pnlEntries";
            this.pnlEntries.WrapContents = false;
            // 
            // GuideControl
            // 
            this.Controls.Add(this.pnlEntries);
            this.Name = "GuideControl";
            this.ResumeLayout(false);
        }
    }
}
