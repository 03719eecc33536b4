/*
 * Draws one day as a row of 24 hour cells with rotated hour captions and filled, optionally
 * numbered marks. It keeps the marks in a dictionary keyed by hour. SetHourMark and the
 * HourMarkList setter let the dialogs write marks, and mouse clicks raise or lower them. Every
 * click that changes a mark raises buttonPressed and then valueChanged. The cell rectangles used
 * for hit testing are computed during the first paint, so clicks have no effect before the control
 * has painted once.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using Dorrevia.HRV.PCToolUI.Controls;
namespace Dorrevia.HRV.PCToolUI.WeekPlanner
{
	public class MiniWeekControl : UserControl
	{
		#region Delegates
		public delegate void ButtonPressedEventHandler();
		public delegate void ValueChangedEventHandler(int value);
		#endregion

		#region Events
		/// <summary>
		/// buttonPressed fires before valueChanged on every click that changes a mark.
		/// </summary>
		public event ButtonPressedEventHandler buttonPressed;
		/// <summary>
		/// valueChanged carries the hour's new value, or 0 when the mark was removed.
		/// </summary>
		public event ValueChangedEventHandler valueChanged;
		#endregion
		
		#region Member
		readonly int m_rowHeight;
		readonly int m_hourColumnWidth;
		readonly int m_timeLinesExtend;
		readonly Color m_colorGridLines;
		readonly Font m_fontTime;
		readonly Brush m_brushFont;
		readonly int m_xOffset;

		readonly Color m_colorControlBack;

		readonly Font m_fontHourTextBold;

		/// <summary>
		/// The dictionary is keyed by hour (0–23), with at most one mark per hour.
		/// </summary>
		Dictionary<int, HourMarkObject> m_dicHourMarks;

		/// <summary>
		/// The list holds 24 empty rectangles until the first paint fills them in, and until then
		/// Contains is always false.
		/// </summary>
		readonly List<Rectangle> m_listHourRectangles;

		readonly Pen m_penGrid;

		bool m_rectangleListCreated;

		readonly Brush m_brushHourMark;
		readonly Brush m_brushHourMarkValue;
        readonly Timer m_timerClickUpdate;
        HourMarkType m_hourMarkType;

		private System.ComponentModel.IContainer components = null;
		#endregion
		
		#region Constructors and Destructors
		public MiniWeekControl()
		{
			SetStyle(ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint | ControlStyles.DoubleBuffer, true);

            // The timer is created stopped. MouseUp starts it after a change, and each 50 ms tick
            // repaints the control until the next MouseDown stops it.
            m_timerClickUpdate=new Timer();
            m_timerClickUpdate.Interval=50;
            m_timerClickUpdate.Enabled=true;
            m_timerClickUpdate.Stop();
            m_timerClickUpdate.Tick+=new EventHandler(TickClickUpdate);

			m_rectangleListCreated = false;
			m_listHourRectangles = new List<Rectangle>();
			for (int i = 0; i < 24; i++)
            {
                m_listHourRectangles.Add(new Rectangle(0,0,0,0));
            }
			
			m_rowHeight = 40;
			m_hourColumnWidth = 16;
			m_timeLinesExtend = 5;

			m_xOffset = 10;

			m_colorGridLines = Color.Black;

			m_fontTime = GDI.FONT_WEEK_TIME_TEXT;
			m_brushFont = new SolidBrush(Color.Black);

			m_colorControlBack = Color.Transparent;
			m_fontHourTextBold = GDI.FONT_WEEK_TIME_BOLD_TEXT;

			m_penGrid = new Pen(m_colorGridLines, 1.0f);

			Color colorBack = Color.FromArgb(0, 102, 179);
			m_brushHourMark = new SolidBrush(colorBack);
			m_brushHourMarkValue = new SolidBrush(Color.White);

			m_dicHourMarks = new System.Collections.Generic.Dictionary<int, HourMarkObject>();


			m_hourMarkType = HourMarkType.Number;	

			
			InitializeComponent();
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			if (disposing)
			{
				m_timerClickUpdate.Stop();
				m_timerClickUpdate.Dispose();
				m_penGrid.Dispose();
				m_brushFont.Dispose();
				m_brushHourMark.Dispose();
				m_brushHourMarkValue.Dispose();
			}
			base.Dispose(disposing);
		}
		#endregion
        void TickClickUpdate(object Sender,System.EventArgs e)
        {
            Invalidate();
        }
        
		void MiniWeekControl_Paint(object sender, PaintEventArgs e)
		{
			// Get the graphics object
			e.Graphics.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.AntiAlias;
			this.BackColor = m_colorControlBack;
			DrawMiniWeek(e.Graphics);
			DrawHourMarks(e.Graphics);
		}

		#region Private Methods

		private void DrawHourMarks(Graphics gdi)
		{
			if (m_dicHourMarks != null)
			{
				foreach (HourMarkObject hourMark in m_dicHourMarks.Values)
				{
					DrawHourMark(gdi, hourMark.Hour, hourMark.Value);
				}
			}
			else
			{
				m_dicHourMarks = new System.Collections.Generic.Dictionary<int, HourMarkObject>();
			}
		}

		private void DrawHourMark(Graphics gdi, int hour, int value)
		{
			int hourIndex = 0;
			hourIndex = hour;

			int yPos = 0;
			// Hour h starts at x = 10 + 16·h. For example, hour 18 is at 298, and the mark is
			// inset by 2 px, making it 12×36.
			int xPos = m_xOffset + m_hourColumnWidth * hourIndex;

			gdi.FillRectangle(m_brushHourMark, xPos + 2, yPos + 2, m_hourColumnWidth - 4, m_rowHeight - 4);

			// In Empty mode only the filled block is drawn. Otherwise the value is centred in it
			// horizontally and vertically.
			if (m_hourMarkType != HourMarkType.Empty)
			{
				SizeF messureSize = gdi.MeasureString(value.ToString(), m_fontHourTextBold);
				int offsetX = m_hourColumnWidth - System.Convert.ToInt32(messureSize.Width);
				int offsetY = m_rowHeight / 2 - System.Convert.ToInt32(messureSize.Height / 2);
				gdi.DrawString(value.ToString(), m_fontHourTextBold, m_brushHourMarkValue, xPos + offsetX / 2 + 1, yPos + offsetY);
			}

		}

		private void DrawMiniWeek(Graphics gdi)
		{
			int yPos;
			int MiniWeekWidth = 24 * m_hourColumnWidth;
			int MiniWeekHeight = m_rowHeight;
			
			// Two horizontal lines, at y = 0 and y = 40, bound the single row.
			for (int i = 0; i <= 1; i++)
			{
				yPos = m_rowHeight*i;
				gdi.DrawLine(m_penGrid,
					m_xOffset, yPos,
					MiniWeekWidth + m_xOffset, yPos);
			}

			// x 
			int clockTime = 0;
			// Twenty-five vertical lines are drawn, so the captions run from 00:00 to 24:00.
			for (int i = 0; i <= 24; i++)
			{
				// hour line
				int xPos = m_hourColumnWidth * i + m_xOffset;
				gdi.DrawLine(m_penGrid, xPos, 0, xPos, MiniWeekHeight + m_timeLinesExtend);

				// hour caption
				string time = clockTime.ToString("00") + ":00" ;
				SizeF size = gdi.MeasureString(time, m_fontTime);
				// The origin is moved below the line, shifted by half the text height and down by
				// the text width. After rotating by -90°, the caption reads upward and ends just
				// under the tick.
				gdi.TranslateTransform(xPos-size.Height/2, MiniWeekHeight + m_timeLinesExtend + 5+size.Width);
				gdi.RotateTransform(-90.0f);
				gdi.DrawString(time, m_fontTime, m_brushFont, 0, 0);
				
				gdi.ResetTransform();

				if (!m_rectangleListCreated)
				{
					// create hour list
					Rectangle rec = new Rectangle(xPos - m_hourColumnWidth, 0, m_hourColumnWidth, m_rowHeight);
					if(i!=0)
					    m_listHourRectangles[i - 1] = rec;
				}

				clockTime++;
				if (clockTime >24)
					clockTime = 1;
			}
			m_rectangleListCreated = true;

		}

		/// <summary>
		/// A value of 0 clears the hour, and any other value overwrites or creates its mark. A new
		/// mark takes the current HourMarkType, and the hour is not range-checked.
		/// </summary>
		public void SetHourMark(int hour, int value)
		{
			if (value == 0)
			{
				if (m_dicHourMarks.ContainsKey(hour))
				{
					m_dicHourMarks.Remove(hour);
				}
			}
			else
			{
				if (m_dicHourMarks.ContainsKey(hour))
				{
					m_dicHourMarks[hour].Value = value;					
				}
				else
				{
					m_dicHourMarks.Add(hour, new HourMarkObject(hour, value,m_hourMarkType));
				}
			}
			Invalidate();
		}

		private int GetHourFromIndex(int index)
		{
			int hour = index ;
			return hour;
		}

		
		void MiniWeekControl_MouseDown(object sender, MouseEventArgs e)
		{
            m_timerClickUpdate.Stop();
		}

		void MiniWeekControl_MouseUp(object sender, MouseEventArgs e)
		{
			// A release with no button, or on a disabled control, changes nothing.
			if (e.Button == MouseButtons.None || !Enabled)
			{
				return;
			}

            bool fireUpdate = false;
			for (int i = 0; i < 24; i++)
			{
				if (m_listHourRectangles[i].Contains(e.Location))
				{
                    int hour = GetHourFromIndex(i);
					if (e.Button == MouseButtons.Left)
					{
						// add a hour marked
						if (m_dicHourMarks.ContainsKey(hour))
						{
							// Left click adds one and caps the value at 99. In Empty mode the
							// value is forced back to 1, so marks there are only on or off.
							m_dicHourMarks[hour].Value += 1;
							if (m_dicHourMarks[hour].Value > 99)
							{
								m_dicHourMarks[hour].Value = 99;
							}
							if (m_hourMarkType == HourMarkType.Empty)
							{
								m_dicHourMarks[hour].Value = 1;
							}
							fireUpdate = true;
							if (buttonPressed != null)
							{
								buttonPressed();
							}
							if (valueChanged != null)
							{
								valueChanged(m_dicHourMarks[hour].Value);
							}
							break;
						}
						else
						{
							// A left click on an unmarked hour creates it with value 1.
							m_dicHourMarks.Add(hour, new HourMarkObject(hour, 1,m_hourMarkType));
							fireUpdate = true;
							if (buttonPressed != null)
							{
								buttonPressed();
							}
							if (valueChanged != null)
							{
								valueChanged(1);
							}
							break;
						}
					}
					else
					{
						if (e.Button == MouseButtons.Right)
						{
							if (m_dicHourMarks.ContainsKey(hour))
							{
								// Right click lowers the value by one, and reaching 0 removes the
								// mark. A right click on an unmarked hour changes nothing and
								// raises no events.
								m_dicHourMarks[hour].Value -= 1;
								if (m_dicHourMarks[hour].Value == 0)
								{
									m_dicHourMarks.Remove(hour);
								}
								fireUpdate = true;
								if (buttonPressed != null)
								{
									buttonPressed();
								}
								if (valueChanged != null)
								{
									if (m_dicHourMarks.ContainsKey(hour))
									{
										valueChanged(m_dicHourMarks[hour].Value);
									}
									else
									{
										valueChanged(0);
									}
								}
								break;
							}
							
						}
						break;
					}
				}
			}

            if (fireUpdate)
            {
                m_timerClickUpdate.Start();
            }
		}
		#endregion

		#region Properties
		public HourMarkType HourMarkType
		{
			get
			{
				return m_hourMarkType;
			}
			set
			{
				m_hourMarkType = value;
			}
		}
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
		public List<HourMarkObject> HourMarkList
		{
			// The getter builds a new list on every call, but it holds the same HourMarkObject
			// instances the grid edits.
			get
			{
				List<HourMarkObject> listHM = new List<HourMarkObject>();
				foreach (KeyValuePair<int, HourMarkObject> entry in m_dicHourMarks)
				{
					listHM.Add(entry.Value);
				}
				return listHM;
			}
			set
			{
				// The setter keeps the passed objects themselves, so clicks on hours from the list
				// change those objects in place. Two entries with the same hour make
				// Dictionary.Add throw.
				m_dicHourMarks = new System.Collections.Generic.Dictionary<int, HourMarkObject>();
				foreach (HourMarkObject hm in value)
				{
					m_dicHourMarks.Add(hm.Hour, hm);
				}
			}
		}
		#endregion

		#region Component Designer generated code
		private void InitializeComponent()
		{
			this.SuspendLayout();
			// 
			// MiniWeekControl
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
			this.Name = "MiniWeekControl";
			this.Size = new System.Drawing.Size(274, 89);
			this.Paint += new System.Windows.Forms.PaintEventHandler(this.MiniWeekControl_Paint);
			this.MouseDown += new System.Windows.Forms.MouseEventHandler(this.MiniWeekControl_MouseDown);
			this.MouseUp += new System.Windows.Forms.MouseEventHandler(this.MiniWeekControl_MouseUp);
			this.ResumeLayout(false);
		}
		#endregion
	}
}
