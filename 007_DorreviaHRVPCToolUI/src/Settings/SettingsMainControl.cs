/*
 * Owner-draws the settings page as a column of clickable icons for bypass, away, boost, run mode,
 * room temperature and supply temperature. Each icon has a caption, and a guide line on the right
 * shows the row's current device value. Every paint re-reads device state and records each drawn
 * icon's rectangle. The mouse handlers hit-test against those rectangles, so clicks only register
 * after a paint has placed the icons. Mouse move and mouse down set hover and pressed state, which
 * changes the icon's colour matrix. Mouse up opens the matching settings dialog. Changes to the
 * subscribed device data points only trigger a repaint.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.Text;
using System.Windows.Forms;
using Dorrevia.HRV.Driver.Data;
using Dorrevia.HRV.Driver.DataPoint;
using Dorrevia.HRV.PCTool;
using Dorrevia.HRV.Resources;
using SELTEVIA.Util.Logging;
using System.Collections.Generic;
using strings = Dorrevia.HRV.Resources.strings.Settings;

namespace Dorrevia.HRV.PCToolUI.Settings
{
	public class SettingsMainControl : UserControl, IPageControl
	{
		#region Constants

		/// <summary>
		/// Slot indexes into m_listIconRectangles and m_listMouseOverIcon. DrawIcons loops 0 to 5,
		/// so rows appear in this numeric order with run mode before the temperatures.
		/// </summary>
		private const int INDEX_BYPASS = 0;
		private const int INDEX_AWAY = 1;
		private const int INDEX_BOOST = 2;
		private const int INDEX_RUN_MODE = 3;
		private const int INDEX_ROOM_TEMP = 4;
		private const int INDEX_SUPPLY_TEMP = 5;

		#endregion Constants

		#region Variables

		/// <summary>
		/// Hover matrix: an identity matrix except that alpha is scaled by 0.5, so the icon is
		/// drawn half transparent.
		/// </summary>
		float[][] m_ptsArrayMouseOver = new float[][]{
			new float[] {1.0f, 0.0f, 0.0f, 0.0f, 0.0f},
			new float[] {0.0f, 1.0f, 0.0f, 0.0f, 0.0f},
			new float[] {0.0f, 0.0f, 1.0f, 0.0f, 0.0f},
			new float[] {0.0f, 0.0f, 0.0f, 0.5f, 0.0f},
			new float[] {0.0f, 0.0f, 0.0f, 0.0f, 1}};

		/// <summary>
		/// Pressed matrix: it also halves alpha and adds 0.1, 0.1 and 0.5 to red, green and blue.
		/// For example, a pixel (0.2, 0.2, 0.2) becomes (0.3, 0.3, 0.7), a blue tint.
		/// </summary>
		private readonly float[][] m_ptsArrayMouseDown = new float[][]{
		                                                     	new float[] {1.0f, 0.0f, 0.0f, 0.0f, 0.0f},
		                                                     	new float[] {0.0f, 1.0f, 0.0f, 0.0f, 0.0f},
		                                                     	new float[] {0.0f, 0.0f, 1.0f, 0.0f, 0.0f},
		                                                     	new float[] {0.0f, 0.0f, 0.0f, 0.5f, 0.0f},
		                                                     	new float[] {0.1f, 0.1f, 0.5f, 0.0f, 1}};

		/// <summary>
		/// Captions are read once from the Text of a dialog instance created in the constructor, so
		/// the page and each dialog's title match.
		/// </summary>
		private readonly string m_textBypass;
		private readonly string m_textAway;
		private readonly string m_textBoost;
		private readonly string m_textRoomTemp;
		private readonly string m_textSupplyTemp;
		private readonly string m_textRunMode;

		/// <summary>
		/// Only the bypass and both temperature flags are recomputed, on every paint, from the
		/// system configuration. The others stay true.
		/// </summary>
		private bool m_showBypass;
		private bool m_showAway;
		private bool m_showBoost;
		private bool m_showRoomTemp;
		private bool m_showSupplyTemp;
		private bool m_showRunMode;
		/// <summary>
		/// Cleared while a settings dialog is open, so DrawRowGuide skips the guide lines.
		/// </summary>
		private bool m_drawLineGuide;

		/// <summary>
		/// Layout in pixels. Rows advance by icon height plus spacing (40 + 20 = 60), so visible
		/// rows start at y = 30, 90, 150 and so on.
		/// </summary>
		private int m_xOffset;
		private int m_yOffset;

		private int m_iconWidth;
		private int m_iconHeight;
		private int m_spaceBetweenIcons;

		private Font m_fontIconTextBold;

		private Pen m_penGuide;
		private Color m_colorGuide;

		private ILog m_log;
		/// <summary>
		/// Each slot holds the rectangle where that icon was last drawn. Empty rectangles contain
		/// no point, so undrawn icons cannot be hit.
		/// </summary>
		private List<Rectangle> m_listIconRectangles;
		private List<bool> m_listMouseOverIcon;

		/// <summary>
		/// -1 means no icon is pressed.
		/// </summary>
		private int m_mouseDownIconIndex;

		private IContainer components;

		#endregion Variables

		#region Constructor

		public SettingsMainControl()
		{
			m_log = LogManager.GetLogger(this);

			InitializeComponent();

			m_fontIconTextBold = GDI.FONT_TAB_MENU_TEXT;

			m_colorGuide = Color.FromArgb(178, 179, 180);
			m_penGuide = new Pen(m_colorGuide);

			m_textBypass = new BypassSettingsControl().Text;
			m_textAway = new AwaySettingsControl().Text;
			m_textBoost = new BoostSettingsControl().Text;
			m_textRoomTemp = new RoomTemperatureSettingControl().Text;
			m_textSupplyTemp = new SupplyAirTemperatureSettingControl().Text;
			m_textRunMode = new RunModeSettingsControl().Text;

			m_showBypass = true;
			m_showAway = true;
			m_showBoost = true;
			m_showRoomTemp = true;
			m_showSupplyTemp = true;
			m_showRunMode = true;
			m_drawLineGuide = true;

			m_xOffset = 20;
			m_yOffset = 30;
			m_iconWidth = 40;
			m_iconHeight = 40;
			m_spaceBetweenIcons = 20;

			m_listIconRectangles = new List<Rectangle>();
			m_listMouseOverIcon = new List<bool>();

			// Six slots, one per INDEX_ constant, so painting and hit-testing can index them
			// directly.
			for (int i = 0; i < 6; i++)
			{
				m_listIconRectangles.Add(new Rectangle(0,0,0,0));
				m_listMouseOverIcon.Add(false);
			}
			m_mouseDownIconIndex = -1;
		}

		#endregion Constructor

		#region Events

		/// <summary>
		/// Each subscribed data point triggers a repaint when it changes, which refreshes the guide
		/// texts.
		/// </summary>
		private void SettingsMainControl_Load(object sender, EventArgs e)
		{
			DeviceMgr.Current.SystemStatus.RunMode.ValueChanged += new DataPointValueChangedEventHandler(device_valueChanged);
			DeviceMgr.Current.SystemSettings.BypassStatus.ValueChanged += new DataPointValueChangedEventHandler(device_valueChanged);
			DeviceMgr.Current.SystemSettings.BoostStatus.ValueChanged += new DataPointValueChangedEventHandler(device_valueChanged);
			DeviceMgr.Current.SystemStatus.AwayPeriodActiveOrPlanned.ValueChanged += new DataPointValueChangedEventHandler(device_valueChanged);
			DeviceMgr.Current.SystemSettings.Away.ValueChanged += new DataPointValueChangedEventHandler(device_valueChanged);
		}
		
		/// <summary>
		/// The arguments are ignored because the paint reads every value again.
		/// </summary>
		private void device_valueChanged(IDataPoint dataPoint, bool validChanged)
		{
			Invalidate();
		}

		protected override void OnPaint(PaintEventArgs e)
		{
			e.Graphics.SmoothingMode = SmoothingMode.AntiAlias;
			DrawIcons(e.Graphics);
		}

		/// <summary>
		/// The continue statements jump to the next loop iteration without advancing yPos, so
		/// hidden rows leave no gap. For example, with bypass hidden, away is drawn at y = 30 and
		/// boost at 90.
		/// </summary>
		private void DrawIcons(Graphics gdi)
		{
			SystemConfiguration sysSetting = DeviceMgr.Current.SystemConfiguration;
			m_showBypass = (sysSetting.BypassExists.Value == YesNoStatus.Yes);
			m_showRoomTemp = (sysSetting.CanSetRoomTemperature.Value == YesNoStatus.Yes);
			m_showSupplyTemp = (sysSetting.CanSetSupplyTemperature.Value == YesNoStatus.Yes);

			for (int i = 0; i < m_listIconRectangles.Count; i++)
			{
				m_listIconRectangles[i] = Rectangle.Empty;
			}

			int yPos = m_yOffset;
			for (int i = 0; i < 6; i++)
			{
				switch (i)
				{
					case INDEX_BYPASS:
						if(false == m_showBypass)
							continue;
						DrawRowIcon(gdi, i, yPos);
						DrawRowGuide(gdi, i, yPos);
						yPos += m_iconHeight + m_spaceBetweenIcons;
						break;
					case INDEX_AWAY:
						if(false == m_showAway)
							continue;
						DrawRowIcon(gdi, i, yPos);
						DrawRowGuide(gdi, i, yPos);
						yPos += m_iconHeight + m_spaceBetweenIcons;
						break;
					case INDEX_BOOST:
						if(false == m_showBoost)
							continue;
						DrawRowIcon(gdi, i, yPos);
						DrawRowGuide(gdi, i, yPos);
						yPos += m_iconHeight + m_spaceBetweenIcons;
						break;
					case INDEX_ROOM_TEMP:
						if(false == m_showRoomTemp)
							continue;
						DrawRowIcon(gdi, i, yPos);
						DrawRowGuide(gdi, i, yPos);
						yPos += m_iconHeight + m_spaceBetweenIcons;
						break;
					case INDEX_SUPPLY_TEMP:
						if(false == m_showSupplyTemp)
							continue;
						DrawRowIcon(gdi, i, yPos);
						DrawRowGuide(gdi, i, yPos);
						yPos += m_iconHeight + m_spaceBetweenIcons;
						break;
					case INDEX_RUN_MODE:
						if(false == m_showRunMode)
							continue;
						DrawRowIcon(gdi, i, yPos);
						DrawRowGuide(gdi, i, yPos);
						yPos += m_iconHeight + m_spaceBetweenIcons;
						break;
				}
			}
		}

		/// <summary>
		/// The guide line runs from x = 75 (20 + 40 + 15) at y + 8 to endOfLine = Width - 40, which
		/// is 704 at the designer width of 744. The title is right-aligned at endOfLine and centred
		/// on the icon. The description sits one title height below it.
		/// </summary>
		private void DrawRowGuide(Graphics gdi, int iconIndex, int yPos)
		{
			if (m_drawLineGuide == false)
			{
				return;
			}

			SystemStatus systemStatus = DeviceMgr.Current.SystemStatus;
			SystemSettings systemSettings = DeviceMgr.Current.SystemSettings;

			string title = "GuideText";
			StringBuilder tempDescription = new StringBuilder();

			switch (iconIndex)
			{
				case INDEX_BYPASS:
					title = strings.GuideBypassCaption;
					tempDescription.AppendFormat("{0} {1}", strings.GuideCurrentSetting, Formatter.DataPointValueToString(systemSettings.BypassStatus));
					break;
				case INDEX_AWAY:
					title = strings.GuideAwayCaption;
					tempDescription.AppendFormat("{0} ", strings.GuideCurrentSetting);
					// When an away period is active or planned, its start and end dates and times
					// are shown. For No, the none text is shown, and for any other status "--".
					switch (systemStatus.AwayPeriodActiveOrPlanned.Value)
					{
						case YesNoStatus.Yes:
							tempDescription.AppendFormat("{0} {1}  -  {2} {3}",
							                             systemSettings.Away.Value.StartTime.ToShortDateString(),
							                             systemSettings.Away.Value.StartTime.ToShortTimeString(),
							                             systemSettings.Away.Value.EndTime.ToShortDateString(),
							                             systemSettings.Away.Value.EndTime.ToShortTimeString());

							break;
						case YesNoStatus.No:
							tempDescription.Append(strings.GuideNone);
							break;
						default:
							tempDescription.Append("--");
							break;
					}
					break;
				case INDEX_BOOST:
					title = strings.GuideBoostCaption;
					tempDescription.AppendFormat("{0} {1}", strings.GuideCurrentSetting, Formatter.DataPointValueToString(systemSettings.BoostStatus));
					break;
				case INDEX_ROOM_TEMP:
					title = strings.GuideSetRoomTemperature;
					tempDescription.AppendFormat("{0} {1}", strings.GuideCurrentSetting, Formatter.DataPointValueToString(systemSettings.RoomTemperature));
					break;
				case INDEX_SUPPLY_TEMP:
					title = strings.GuideSetSupplyAirTemperature;
					tempDescription.AppendFormat("{0} {1}", strings.GuideCurrentSetting, Formatter.DataPointValueToString(systemSettings.SupplyTemperature));
					break;
				case INDEX_RUN_MODE:
					title = strings.GuideRunModeCaption;
					tempDescription.AppendFormat("{0} {1}", strings.GuideCurrentMode, Formatter.DataPointValueToString(systemStatus.RunMode));
					break;
			}

			int endOfLine = this.Width - m_iconWidth;
			gdi.DrawLine(m_penGuide, m_xOffset + m_iconWidth + 15, yPos + 8, endOfLine, yPos + 8);

			SizeF titleSize = gdi.MeasureString(title, m_fontIconTextBold);
			SizeF tempDescriptionSize = gdi.MeasureString(tempDescription.ToString(), m_fontIconTextBold);

			// The text is centred on the icon. For a 14 px high title, textY = yPos + 20 - 7 =
			// yPos + 13.
			int textY = yPos + m_iconHeight / 2 - Convert.ToInt32(Math.Round(titleSize.Height / 2));
			StringFormat tempAlign = new StringFormat();
			tempAlign.Alignment = StringAlignment.Far;
			RectangleF titleRect = new RectangleF(endOfLine - titleSize.Width, textY, titleSize.Width, titleSize.Height);
			RectangleF rectWeather = new RectangleF(endOfLine - tempDescriptionSize.Width, textY + titleSize.Height, tempDescriptionSize.Width, titleSize.Height);
			Brush brushText = new SolidBrush(m_colorGuide);

			gdi.DrawString(title, m_fontIconTextBold, brushText, titleRect, tempAlign);
			gdi.DrawString(tempDescription.ToString(), m_fontIconTextBold, brushText, rectWeather, tempAlign);
			brushText.Dispose();
			tempAlign.Dispose();
		}

		/// <summary>
		/// Draws one icon with its caption to the right. It also stores the icon rectangle used by
		/// the mouse handlers, so hit-testing matches what was painted.
		/// </summary>
		private void DrawRowIcon(Graphics gdi, int iconIndex, int yPos)
		{
			HRVImages imageEnum;
			String text = "";
			switch (iconIndex)
			{
				case INDEX_BYPASS:
					imageEnum = HRVImages.SettingsBypass;
					text = m_textBypass;
					break;
				case INDEX_AWAY:
					imageEnum = HRVImages.SettingsAway;
					text = m_textAway;
					break;
				case INDEX_BOOST:
					imageEnum = HRVImages.SettingsBoost;
					text = m_textBoost;
					break;
				case INDEX_ROOM_TEMP:
					imageEnum = HRVImages.SettingsTemperature;
					text = m_textRoomTemp;
					break;
				case INDEX_SUPPLY_TEMP:
					imageEnum = HRVImages.SettingsTemperature;
					text = m_textSupplyTemp;
					break;
				case INDEX_RUN_MODE:
					imageEnum = HRVImages.SettingsRunMode;
					text = m_textRunMode;
					break;
				default:
					imageEnum = HRVImages.None;
					text = string.Empty;
					break;
			}

			// An index outside the six slots draws nothing and leaves the rectangles untouched.
			if (imageEnum == HRVImages.None)
			{
				return;
			}

			Bitmap bitmapIcon = ImageMgr.GetInstance().GetHRVImage(imageEnum);
			Rectangle target = new Rectangle(m_xOffset, yPos, m_iconWidth, m_iconHeight);
			m_listIconRectangles[iconIndex] = target;
			ImageAttributes attributes = new ImageAttributes();
			//make the imported background image transparrent background.
			attributes.SetColorKey(bitmapIcon.GetPixel(bitmapIcon.Width - 1, bitmapIcon.Height - 1), bitmapIcon.GetPixel(bitmapIcon.Width - 1, bitmapIcon.Height - 1));

			// The pressed tint applies only while the pressed icon is also hovered. Dragging off
			// it shows the normal icon, and hovering elsewhere shows the hover matrix.
			if(m_listMouseOverIcon[iconIndex])
			{
				ColorMatrix mouseOverMatrix;

				if (m_mouseDownIconIndex == iconIndex)
				{
					mouseOverMatrix = new ColorMatrix(m_ptsArrayMouseDown);
				} else
				{
					mouseOverMatrix = new ColorMatrix(m_ptsArrayMouseOver);
				}

				attributes.SetColorMatrix(
					mouseOverMatrix,
					ColorMatrixFlag.Default,
					ColorAdjustType.Bitmap);
			}

			gdi.DrawImage(bitmapIcon, target, 0, 0, bitmapIcon.Width, bitmapIcon.Height, GraphicsUnit.Pixel, attributes);
			attributes.Dispose();

			SizeF textSize = gdi.MeasureString(text, m_fontIconTextBold);
			int textY = yPos + m_iconHeight / 2 - Convert.ToInt32(Math.Round(textSize.Height / 2));
			// The caption starts at x = 75, the same x as the guide line, and is centred
			// vertically on the icon.
			gdi.DrawString(text, m_fontIconTextBold, Brushes.Black, m_xOffset + m_iconWidth + 15, textY);
		}

		/// <summary>
		/// A hover flag changes only when the pointer enters or leaves an icon. The cursor becomes
		/// a hand on entering and the default on leaving, and a repaint is requested only when some
		/// flag changed.
		/// </summary>
		private void SettingsMainControl_MouseMove(object sender, MouseEventArgs e)
		{
			//Find out if the mouse has been moved over a new icon and then redraw if needed.

			bool redraw = false;
			
			for (int i = 0; i < m_listIconRectangles.Count; i++)
			{
				if (m_listIconRectangles[i].Contains(e.Location))
				{
					if (m_listMouseOverIcon[i] == false)
					{
						m_listMouseOverIcon[i] = true;
						redraw = true;
						Cursor = Cursors.Hand;
					}
				} else
				{
					if(m_listMouseOverIcon[i])
					{
						m_listMouseOverIcon[i] = false;
						redraw = true;
						Cursor = Cursors.Default;
					}
				}
			}
			
			if (redraw)
			{
				Invalidate();
			}
		}

		/// <summary>
		/// Only the left button counts. The first rectangle containing the point becomes the
		/// pressed icon, and a press outside every icon clears it to -1.
		/// </summary>
		private void SettingsMainControl_MouseDown(object sender, MouseEventArgs e)
		{
			if(e.Button != MouseButtons.Left)
			{
				return;
			}
			
			bool redraw = false;
			
			for (int i = 0; i < m_listIconRectangles.Count; i++)
			{
				if (m_listIconRectangles[i].Contains(e.Location))
				{
					m_mouseDownIconIndex = i;
					redraw = true;
					break;
				}
			}
			
			if(redraw)
			{
				Invalidate();
			}
			else
			{
				m_mouseDownIconIndex = -1;
			}
		}
		
		/// <summary>
		/// The dialog opens for the icon pressed in MouseDown; the release position is not checked.
		/// A new dialog instance is created on each click.
		/// </summary>
		private void SettingsMainControl_MouseUp(object sender, MouseEventArgs e)
		{
			if (m_mouseDownIconIndex != -1)
			{
				DialogControl dialog = null;

				switch (m_mouseDownIconIndex)
				{
					case INDEX_BYPASS:
						dialog = new BypassSettingsControl();
						break;
					case INDEX_AWAY:
						dialog = new AwaySettingsControl();
						break;
					case INDEX_BOOST:
						dialog = new BoostSettingsControl();
						break;
					case INDEX_ROOM_TEMP:
						dialog = new RoomTemperatureSettingControl();
						break;
					case INDEX_SUPPLY_TEMP:
						dialog = new SupplyAirTemperatureSettingControl();
						break;
					case INDEX_RUN_MODE:
						dialog = new RunModeSettingsControl();
						break;
				}

				// The guide lines are hidden while the dialog is shown. Afterwards the pressed
				// index is reset and the guides are turned back on with a repaint.
				if(dialog != null)
				{
					// We do not want the line guide to get painted when we execute a dialog
					m_drawLineGuide = false;
					Invalidate();
					
					Dialog.ShowSettings(dialog);

					m_mouseDownIconIndex = -1;
					m_drawLineGuide = true;
					Invalidate();
				}
			}
		}

		#endregion Events

		#region Interface implementation

		/// <summary>
		/// For the page host, the caption comes from the settings resources and the page control is
		/// this control itself.
		/// </summary>
		public string PageCaption
		{
			get { return strings.TabPageCaption; }
		}

		public Control PageControl
		{
			get { return this; }
		}

		public bool PageSelected
		{
			set { }
		}

		public void ResetPage()
		{ }

		public void StopPage()
		{ }

		#endregion Interface implementation

		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			if (disposing)
			{
				DeviceMgr.Current.SystemStatus.RunMode.ValueChanged -= new DataPointValueChangedEventHandler(device_valueChanged);
				DeviceMgr.Current.SystemSettings.BypassStatus.ValueChanged -= new DataPointValueChangedEventHandler(device_valueChanged);
				DeviceMgr.Current.SystemSettings.BoostStatus.ValueChanged -= new DataPointValueChangedEventHandler(device_valueChanged);
				DeviceMgr.Current.SystemStatus.AwayPeriodActiveOrPlanned.ValueChanged -= new DataPointValueChangedEventHandler(device_valueChanged);
				DeviceMgr.Current.SystemSettings.Away.ValueChanged -= new DataPointValueChangedEventHandler(device_valueChanged);
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Double buffering avoids flicker, since every hover change repaints the whole page. The
		/// Load and mouse handlers are wired here.
		/// </summary>
		private void InitializeComponent()
		{
			SuspendLayout();
			AutoScaleMode = AutoScaleMode.None;
			BackColor = Color.Transparent;
			DoubleBuffered = true;
			Font = new Font("Arial", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
			Name = "SettingsMainControl";
			Size = new Size(744, 406);
			Load += new EventHandler(SettingsMainControl_Load);
			MouseMove += new MouseEventHandler(SettingsMainControl_MouseMove);
			MouseDown += new MouseEventHandler(SettingsMainControl_MouseDown);
			MouseUp += new MouseEventHandler(SettingsMainControl_MouseUp);
			ResumeLayout(false);
		}
	}
}
