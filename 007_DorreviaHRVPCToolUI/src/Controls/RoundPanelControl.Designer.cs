namespace Dorrevia.HRV.PCToolUI.Controls
{
	using System.Drawing;
	using System.Drawing.Drawing2D;
	using System.Windows.Forms;

	/// <summary>
	/// This is a regular panel that has round corners.
	/// </summary>
	public partial class RoundPanelControl : UserControl
	{
		Pen m_pen;
		int m_penWidth;

		#region "Constructors"

		/// <summary>
		/// Create an instance.
		/// </summary>
		public RoundPanelControl()
		{
			InitializeComponent();

			m_penWidth = 2;
			m_pen = new Pen(ColorDefinitions.DorreviaColor, m_penWidth);
		}

		/// <summary>
		/// Dispose the pen.
		/// </summary>
		~RoundPanelControl()
		{
			m_pen.Dispose();
		}
		#endregion

		#region "Events handling of base class"

		private void RoundPanelControl_Paint(object sender, PaintEventArgs e)
		{
			this.BackColor = Color.Transparent;
			Draw(e.Graphics);
		}

		#endregion

		#region "Draw"

		private void Draw(Graphics gdi)
		{
			gdi.SmoothingMode = SmoothingMode.AntiAlias;

			Rectangle rectToDraw = new Rectangle(m_penWidth, m_penWidth, this.Width - 2 * m_penWidth,
				this.Height - 2 * m_penWidth);

			this.DrawRoundedRectangle(gdi, rectToDraw, 10, m_pen);
		}

		private void DrawRoundedRectangle(Graphics gdi, Rectangle r, int d, Pen p)
		{
			using (SolidBrush brush = new SolidBrush(Color.Transparent))
				gdi.FillRectangle(brush, -1, -1, this.Width + 1, this.Height + 1);
			using (GraphicsPath gp = new GraphicsPath())
			{
				gp.AddArc(r.X, r.Y, d, d, 180, 90);
				gp.AddArc(r.X + r.Width - d, r.Y, d, d, 270, 90);
				gp.AddArc(r.X + r.Width - d, r.Y + r.Height - d, d, d, 0, 90);
				gp.AddArc(r.X, r.Y + r.Height - d, d, d, 90, 90);
				gp.AddLine(r.X, r.Y + r.Height - d, r.X, r.Y + d / 2);
				gdi.DrawPath(p, gp);
			}
		}

		#endregion   

		#region "Settings"

		/// <summary>
		/// A number indicating the number of pixels used for drawing the pen.
		/// </summary>
		public int PenWidth
		{
			get
			{
				return m_penWidth;
			}
			set
			{
				m_penWidth = value;
				m_pen.Dispose();
				m_pen = new Pen(ColorDefinitions.DorreviaColor, m_penWidth);
				this.Invalidate();
			}
		}

		#endregion
	}
}
