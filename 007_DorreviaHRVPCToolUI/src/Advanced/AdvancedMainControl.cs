/*
 * Draws the advanced page as a column of clickable icons with captions and opens the matching
 * settings dialog when one is clicked. Each paint decides from the device's current configuration
 * and status which icons appear, stacks the visible ones and records each drawn icon's rectangle
 * under its index constant. The mouse handlers hit-test against those recorded rectangles: moving
 * tracks hover for each icon, pressing remembers the icon under the left button, and releasing
 * opens that icon's dialog and clears the press. Hover and press only change how an icon is
 * tinted, so each change just invalidates the control and the next paint applies it.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Imaging;
using System.Windows.Forms;
using Dorrevia.HRV.Driver.Data;
using Dorrevia.HRV.PCTool;
using Dorrevia.HRV.Resources;
using strings = Dorrevia.HRV.Resources.strings;

namespace Dorrevia.HRV.PCToolUI.Advanced
{
    public class AdvancedMainControl : UserControl, IPageControl
    {
        /// <summary>
        /// These constants fix both the top-to-bottom order of the icons and their slot in the
        /// rectangle and hover lists, so diagnostics (2) is drawn above bypass and cooling. The
        /// literal case values in AdvancedMainControl_MouseUp must stay equal to them.
        /// </summary>
        private const int INDEX_BOOST = 0;
        private const int INDEX_ALARM_LOG = 1;
        private const int INDEX_DIAGNOSTICS = 2;
        private const int INDEX_BYPASS = 3;
        private const int INDEX_COOLING = 4;
        private const int INDEX_ZWAVE = 5;

        /// <summary>
        /// ColorMatrix applied while hovering. It is the identity except for an alpha scale of 0.5,
        /// so a hovered icon is drawn at half opacity.
        /// </summary>
        private float[][] m_ptsArrayMouseOver = new float[][]
            {
            new float[] {1.0f, 0.0f, 0.0f, 0.0f, 0.0f},
            new float[] {0.0f, 1.0f, 0.0f, 0.0f, 0.0f},
            new float[] {0.0f, 0.0f, 1.0f, 0.0f, 0.0f},
            new float[] {0.0f, 0.0f, 0.0f, 0.5f, 0.0f},
            new float[] {0.0f, 0.0f, 0.0f, 0.0f, 1.0f}
            };

        /// <summary>
        /// Applied while pressed: half opacity as on hover, and the last row adds 0.1 to red and
        /// green and 0.5 to blue. A pixel with red 0.2 and blue 0.2 becomes red 0.3 and blue 0.7,
        /// and results are clamped at 1.
        /// </summary>
        private float[][] m_ptsArrayMouseDown = new float[][]
            {
            new float[] {1.0f, 0.0f, 0.0f, 0.0f, 0.0f},
            new float[] {0.0f, 1.0f, 0.0f, 0.0f, 0.0f},
            new float[] {0.0f, 0.0f, 1.0f, 0.0f, 0.0f},
            new float[] {0.0f, 0.0f, 0.0f, 0.5f, 0.0f},
            new float[] {0.1f, 0.1f, 0.5f, 0.0f, 1.0f}
            };

        /// <summary>
        /// Captions for the icons, set once in the constructor.
        /// </summary>
        private readonly string m_textBoost;
        private readonly string m_textAlarmLog;
        private readonly string m_textBypass;
        private readonly string m_textCooling;
        private readonly string m_textDiagnostics;
        private readonly string m_textZWave;

        /// <summary>
        /// Visibility flags. The bypass and cooling flags are overwritten on every paint from the
        /// device configuration.
        /// </summary>
        private bool m_showBoost;
        private bool m_showAlarmLog;
        private bool m_showBypass;
        private bool m_showCooling;
        private bool m_showDiagnostics;
        private bool m_showZWave;

        /// <summary>
        /// Pixel layout: the icons sit in one column starting at (20, 30), and each shown icon
        /// moves the next one down by its height plus the spacing, 60 pixels in all.
        /// </summary>
        private int m_xOffset;
        private int m_yOffset;

        private int m_iconWidth;
        private int m_iconHeight;
        private int m_spaceBetweenIcons;

        private Font m_fontIconTextBold;

        /// <summary>
        /// Both lists are indexed by the INDEX_ constants. A rectangle stays empty until its icon
        /// has been painted once, and an empty rectangle never contains the mouse.
        /// </summary>
        private List<Rectangle> m_listIconRectangles;
        private List<bool> m_listMouseOverIcon;
        /// <summary>
        /// Index of the icon pressed with the left button, or -1 when none is pressed.
        /// </summary>
        private int m_mouseDownIconIndex;

        private IContainer components;

        public AdvancedMainControl()
        {
            m_fontIconTextBold = GDI.FONT_TAB_MENU_TEXT;

            // Caption text, taken from each individual control
            m_textBoost = new BoostSettingsControl().Text;
            // Each caption is the Text of a freshly constructed dialog control of that kind, so it
            // matches that dialog's own header caption.
            m_textAlarmLog = new AlarmLogControl().Text;
            m_textBypass = new BypassSettingsControl().Text;
            m_textCooling = new CoolingSettingsControl().Text;
            m_textDiagnostics = new DiagnosticsControl().Text;
            m_textZWave = new ZWaveFunctions().Text;

            // By default we show all snapins
            m_showBoost = true;
            m_showAlarmLog = true;
            m_showBypass = true;
            m_showCooling = true;
            m_showDiagnostics = true;
            m_showZWave = true;

            // Set offset and sizes
            m_xOffset = 20;
            m_yOffset = 30;

            m_iconWidth = 40;
            m_iconHeight = 40;
            m_spaceBetweenIcons = 20;

            // Create lists to keep track of rectangles (to know what icon we should interact with)
            m_listIconRectangles = new List<Rectangle>();
            m_listMouseOverIcon = new List<bool>();

            // The slots are created up front so that DrawRowIcon can assign by index without
            // growing the lists.
            for (int i = 0; i < 7; i++)
            {
                // Initialize rectangles to empty
                m_listIconRectangles.Add(new Rectangle(0, 0, 0, 0));

                // Initialize mouse over values
                m_listMouseOverIcon.Add(false);
            }

            m_mouseDownIconIndex = -1;

            InitializeComponent();
        }

        private void AdvancedMainControl_Paint(object sender, PaintEventArgs e)
        {
            e.Graphics.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.AntiAlias;

            DrawIcons(e.Graphics);
        }

        /// <summary>
        /// Visibility is worked out again on every paint, so the set of icons follows the device
        /// state whenever the control repaints.
        /// </summary>
        private void DrawIcons(Graphics gdi)
        {
            // Decide what to view or not to view
            m_showBypass = (DeviceMgr.Current.SystemConfiguration.BypassExists.Value == YesNoStatus.Yes);
            m_showCooling = (DeviceMgr.Current.SystemConfiguration.NightCoolingExists.Value == YesNoStatus.Yes);
            // When this is true, every icon except diagnostics is skipped, which leaves
            // diagnostics alone at the top position.
            bool disableZWaveAndBoost = DeviceMgr.Current.DeviceInfo.IsProductVersion514 && (DeviceMgr.Current.SystemStatus.CcConnected.Value == YesNoStatus.No);

            for (int i = 0; i < m_listIconRectangles.Count; i++)
            {
                m_listIconRectangles[i] = Rectangle.Empty;
            }

            // In order to add next icon
            int yPos = m_yOffset;

            // Only icons that are shown advance yPos, so hidden ones leave no gap. With boost
            // hidden, the alarm log icon is drawn at y 30 and the next shown icon at y 90.
            for (int i = 0; i < 6; i++)
            {
                switch (i)
                {
                    case INDEX_BOOST:
                        if (m_showBoost && !disableZWaveAndBoost)
                        {
                            DrawRowIcon(gdi, i, yPos);
                            yPos += (m_iconHeight + m_spaceBetweenIcons);
                        }
                        continue;
                    case INDEX_ALARM_LOG:
                        if (m_showAlarmLog && !disableZWaveAndBoost)
                        {
                            DrawRowIcon(gdi, i, yPos);
                            yPos += (m_iconHeight + m_spaceBetweenIcons);
                        }
                        continue;
                    case INDEX_BYPASS:
                        if (m_showBypass && !disableZWaveAndBoost)
                        {
                            DrawRowIcon(gdi, i, yPos);
                            yPos += (m_iconHeight + m_spaceBetweenIcons);
                        }
                        continue;
                    case INDEX_COOLING:
                        if (m_showCooling && !disableZWaveAndBoost)
                        {
                            DrawRowIcon(gdi, i, yPos);
                            yPos += (m_iconHeight + m_spaceBetweenIcons);
                        }
                        continue;
                    case INDEX_DIAGNOSTICS:
                        if (m_showDiagnostics)
                        {
                            DrawRowIcon(gdi, i, yPos);
                            yPos += (m_iconHeight + m_spaceBetweenIcons);
                        }
                        continue;
                    case INDEX_ZWAVE:
                        if (m_showZWave && !disableZWaveAndBoost)
                        {
                            DrawRowIcon(gdi, i, yPos);
                            yPos += (m_iconHeight + m_spaceBetweenIcons);
                        }
                        continue;
                }
            }
        }

        /// <summary>
        /// Maps the index to its image and caption and draws the image into a 40 by 40 box at the
        /// left offset, tinted for hover or press. It then writes the caption vertically centred to
        /// the right of the box, and stores the box for hit-testing.
        /// </summary>
        private void DrawRowIcon(Graphics gdi, int iconIndex, int yPos)
        {
            HRVImages hrv = HRVImages.None;
            string text = "";

            switch (iconIndex)
            {
                case INDEX_BOOST:
                    hrv = HRVImages.AdvancedBoost;
                    text = m_textBoost;
                    break;
                case INDEX_ALARM_LOG:
                    hrv = HRVImages.AdvancedAlarmLog;
                    text = m_textAlarmLog;
                    break;
                case INDEX_BYPASS:
                    hrv = HRVImages.AdvancedAutoBypass;
                    text = m_textBypass;
                    break;
                case INDEX_COOLING:
                    hrv = HRVImages.AdvancedCooling;
                    text = m_textCooling;
                    break;
                case INDEX_DIAGNOSTICS:
                    hrv = HRVImages.AdvancedDiagnostics;
                    text = m_textDiagnostics;
                    break;
                case INDEX_ZWAVE:
                    hrv = HRVImages.AdvancedZWave;
                    text = m_textZWave;
                    break;
            }

            // Check that we are able to create reference
            if (hrv != HRVImages.None)
            {
                Bitmap hrvBMP = ImageMgr.GetInstance().GetHRVImage(hrv);

                // Create new rectangle
                Rectangle p_rect = new Rectangle(m_xOffset, yPos, m_iconWidth, m_iconHeight);

                // Set rectangle in list
                m_listIconRectangles[iconIndex] = p_rect;

                // Make transparent
                ImageAttributes p_imgAtt = new ImageAttributes();
                // The bottom-right pixel's colour is used as both ends of the colour key, so every
                // pixel of exactly that colour becomes transparent.
                p_imgAtt.SetColorKey(hrvBMP.GetPixel(hrvBMP.Width - 1, hrvBMP.Height - 1), hrvBMP.GetPixel(hrvBMP.Width - 1, hrvBMP.Height - 1));

                // Handle mouse over
                if (m_listMouseOverIcon[iconIndex])
                {
                    ColorMatrix m_colorMatrix;

                    // Pressed styling applies only while the pointer is also over the pressed
                    // icon. Moving off that icon drops it back to plain drawing with no matrix.
                    if (m_mouseDownIconIndex == iconIndex)
                        m_colorMatrix = new ColorMatrix(m_ptsArrayMouseDown);
                    else
                        m_colorMatrix = new ColorMatrix(m_ptsArrayMouseOver);

                    p_imgAtt.SetColorMatrix(m_colorMatrix, ColorMatrixFlag.Default, ColorAdjustType.Bitmap);
                }

                // Draw icon
                gdi.DrawImage(hrvBMP, p_rect, 0, 0, hrvBMP.Width, hrvBMP.Height, GraphicsUnit.Pixel, p_imgAtt);
                p_imgAtt.Dispose();

                // Calculate mid text position
                SizeF p_sizeText = gdi.MeasureString(text, m_fontIconTextBold);
                // Centres the text on the icon: with yPos 30, icon height 40 and a measured text
                // height of 15, Math.Round(7.5) gives 8 under the default round-to-even rule, so
                // the text top is 30 + 20 - 8 = 42. The caption's x is 20 + 40 + 15 = 75.
                int midTextPos = yPos + m_iconHeight / 2 - System.Convert.ToInt32(Math.Round(p_sizeText.Height / 2));

                // Draw text to the right
                gdi.DrawString(text, m_fontIconTextBold, Brushes.Black, m_xOffset + m_iconWidth + 15, midTextPos);

            }
        }

        /// <summary>
        /// Updates the hover state of every icon on each move and invalidates only when some icon's
        /// state has changed, so moving within one icon causes no repaint.
        /// </summary>
        private void AdvancedMainControl_MouseMove(object sender, MouseEventArgs e)
        {
            // Use this to see if we need to invalidate the control (the user has hovered over an icon)
            bool needsInvalidate = false;

            // Loop through list of rectangles
            for (int i = 0; i < m_listIconRectangles.Count; i++)
            {
                // Check if inside
                if (m_listIconRectangles[i].Contains(e.Location))
                {
                    // Check if we're inside for the first time (because we shouldn't redraw after each pixel we move within this control)
                    if (m_listMouseOverIcon[i] == false)
                    {
                        // Set cursor
                        this.Cursor = Cursors.Hand;

                        // Set value for List
                        m_listMouseOverIcon[i] = true;

                        // Set value for invalidate
                        needsInvalidate = true;
                    }
                }
                else
                {
                    // Check if we have not been there before
                    if (m_listMouseOverIcon[i] == true)
                    {
                        // Make sure we now are back to default pointer
                        this.Cursor = Cursors.Default;

                        // If we were here before, it means that the control needs to be redrawn
                        m_listMouseOverIcon[i] = false;

                        // Set value for invalidate
                        needsInvalidate = true;
                    }
                }
            }

            // Should the control be redrawn?
            if (needsInvalidate)
            {
                this.Invalidate();
            }
        }

        /// <summary>
        /// Only the left button counts. A press inside an icon records its index and repaints to
        /// show the pressed tint, while a press on empty space clears any press recorded earlier.
        /// </summary>
        private void AdvancedMainControl_MouseDown(object sender, MouseEventArgs e)
        {
            if (e.Button != MouseButtons.Left)
                return;

            bool needsInvalidate = false;

            // Loop through list of rectangles
            for (int i = 0; i < m_listIconRectangles.Count; i++)
            {
                // Check if inside
                if (m_listIconRectangles[i].Contains(e.Location))
                {
                    m_mouseDownIconIndex = i;

                    needsInvalidate = true;

                    break;
                }
            }

            if (needsInvalidate)
            {
                this.Invalidate();
                return;
            }

            // Reset mouse down
            m_mouseDownIconIndex = -1;
        }

        /// <summary>
        /// Acts only after a press that landed on an icon. The dialog is chosen from the index
        /// recorded at press time, and the press is cleared afterwards in every case.
        /// </summary>
        private void AdvancedMainControl_MouseUp(object sender, MouseEventArgs e)
        {
            // Only continue if there was a mouse down previously
            if (m_mouseDownIconIndex != -1)
            {
                DialogControl controlToShow = null;

                // The case values equal the INDEX_ constants: 0 boost, 1 alarm log, 2 diagnostics,
                // 3 bypass, 4 cooling, 5 ZWaveFunctions.
                switch (m_mouseDownIconIndex)
                {
                    case 0:
                        controlToShow = new BoostSettingsControl();
                        break;
                    case 1:
                        controlToShow = new AlarmLogControl();
                        break;
                    case 3:
                        controlToShow = new BypassSettingsControl();
                        break;
                    case 4:
                        controlToShow = new CoolingSettingsControl();
                        break;
                    case 2:
                        controlToShow = new DiagnosticsControl();
                        break;
                    case 5:
                        controlToShow = new ZWaveFunctions();
                        break;
                }

                // A new control is built for every click, so no state carries over from one
                // opening to the next.
                if (controlToShow != null)
                    Dialog.ShowSettings(controlToShow);

                // Reset mouse down variable
                m_mouseDownIconIndex = -1;

                // Redraw
                this.Invalidate();
            }
        }

        #region IPageControl Members

        /// <summary>
        /// Page title taken from the AdvancedSettings string resources.
        /// </summary>
        public string PageCaption
        {
            get { return strings.AdvancedSettings.Advanced_Caption; }
        }

        public System.Windows.Forms.Control PageControl
        {
            get { return this; }
        }

        /// <summary>
        /// Selection, reset and stop are ignored, since icon visibility is recomputed on each paint
        /// instead.
        /// </summary>
        public bool PageSelected
        {
            set { }
        }

        public void ResetPage()
        {
        }

        public void StopPage()
        {
        }

        #endregion

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
                components.Dispose();

            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary>
        /// Double buffering keeps the frequent invalidations from hover and press from flickering.
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // AdvancedMainControl
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.None;
            this.BackColor = Color.Transparent;
            this.DoubleBuffered = true;
            this.Name = "AdvancedMainControl";
            this.Size = new Size(742, 409);
            this.Paint += new PaintEventHandler(this.AdvancedMainControl_Paint);
            this.MouseMove += new MouseEventHandler(this.AdvancedMainControl_MouseMove);
            this.MouseDown += new MouseEventHandler(this.AdvancedMainControl_MouseDown);
            this.MouseUp += new MouseEventHandler(this.AdvancedMainControl_MouseUp);
            this.ResumeLayout(false);
        }

        #endregion
    }
}
