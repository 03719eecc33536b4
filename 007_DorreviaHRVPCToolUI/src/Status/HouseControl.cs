/*
 * Draws the house picture with live outdoor, supply, exhaust, extract and room temperatures and
 * humidity. Load subscribes to six status data points and calls each handler once to seed the
 * display. Each handler turns its value into a cached string and invalidates the control. Paint
 * then draws the bitmap and those strings at fixed pixel positions. The tooltip is rebuilt on
 * every mouse enter.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.Windows.Forms;
using Dorrevia.HRV.Driver;
using Dorrevia.HRV.Driver.DataPoint;
using Dorrevia.HRV.PCTool;
using Dorrevia.HRV.Resources;
using strings = Dorrevia.HRV.Resources.strings;

namespace Dorrevia.HRV.PCToolUI.Status
{
    public partial class HouseControl : UserControl
    {
        /// <summary>
        /// Captured once in the constructor, so a later change of DeviceMgr.Current is not followed
        /// by this control.
        /// </summary>
        readonly Device m_device;
        readonly Font m_fontValues;
        
        /// <summary>
        /// Display strings cached by the handlers and read only by DrawHouse, so painting never
        /// formats values.
        /// </summary>
        string m_outdoorTemp;
        string m_supplyTemp;
        string m_exhaustTemp;
        string m_extractTemp;
        string m_roomTemp;
        string m_humidity;

        public HouseControl()
        {
            // All painting happens in the Paint handler into an off-screen buffer, which avoids
            // flicker when frequent value changes trigger repaints.
            SetStyle(ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint | ControlStyles.DoubleBuffer, true);

            InitializeComponent();

            m_device = DeviceMgr.Current;
            m_fontValues = GDI.FONT_LABEL_BOLD_TEXT;
        }

        void HouseControl_Load(object sender, EventArgs e)
        {
            m_device.SystemStatus.OutdoorTemperature.ValueChanged += OutdoorTemperature_ValueChanged;
            m_device.SystemStatus.SupplyTemperature.ValueChanged += SupplyTemperature_ValueChanged;
            m_device.SystemStatus.ExhaustTemperature.ValueChanged += ExhaustTemperature_ValueChanged;
            m_device.SystemStatus.ExtractTemperature.ValueChanged += ExtractTemperature_ValueChanged;
            m_device.SystemStatus.RoomTemperature.ValueChanged += RoomTemperature_ValueChanged;
            m_device.SystemStatus.RelativeHumidity.ValueChanged += RelativeHumidity_ValueChanged;
            Disposed += HouseControl_Disposed;

            // Seeds every string with the current value before any change event arrives. The
            // handlers ignore both arguments, so the false flag has no effect.
            OutdoorTemperature_ValueChanged(m_device.SystemStatus.OutdoorTemperature, false);
            SupplyTemperature_ValueChanged(m_device.SystemStatus.SupplyTemperature, false);
            ExhaustTemperature_ValueChanged(m_device.SystemStatus.ExhaustTemperature, false);
            ExtractTemperature_ValueChanged(m_device.SystemStatus.ExtractTemperature, false);
            RoomTemperature_ValueChanged(m_device.SystemStatus.RoomTemperature, false);
            RelativeHumidity_ValueChanged(m_device.SystemStatus.RelativeHumidity, false);

            InitializeTooltip();
        }

        private void HouseControl_Disposed(object sender, EventArgs e)
        {
            m_device.SystemStatus.OutdoorTemperature.ValueChanged -= OutdoorTemperature_ValueChanged;
            m_device.SystemStatus.SupplyTemperature.ValueChanged -= SupplyTemperature_ValueChanged;
            m_device.SystemStatus.ExhaustTemperature.ValueChanged -= ExhaustTemperature_ValueChanged;
            m_device.SystemStatus.ExtractTemperature.ValueChanged -= ExtractTemperature_ValueChanged;
            m_device.SystemStatus.RoomTemperature.ValueChanged -= RoomTemperature_ValueChanged;
            m_device.SystemStatus.RelativeHumidity.ValueChanged -= RelativeHumidity_ValueChanged;
        }

        void HouseControl_MouseEnter(object sender, EventArgs e)
        {
            // Clears and re-registers the tooltip on each entry. InitializeTooltip's 30000 ms
            // AutoPopDelay replaces the designer's 60000.
            toolTip.RemoveAll();

            InitializeTooltip();
        }

        private void InitializeTooltip()
        {
            toolTip.SetToolTip(this, strings.Status.Status_HousePictureToolTip);

            toolTip.AutoPopDelay = 30000;
            toolTip.InitialDelay = 500;
            toolTip.ReshowDelay = 100;
            toolTip.ShowAlways = true;
        }

        #region Event Handlers

        /// <summary>
        /// Reads from m_device rather than the dataPoint argument, so each handler is tied to its
        /// own data point.
        /// </summary>
        void OutdoorTemperature_ValueChanged(IDataPoint dataPoint, bool validChanged)
        {
            m_outdoorTemp = Formatter.DataPointValueToString(m_device.SystemStatus.OutdoorTemperature);
            // Only queues a repaint. DrawHouse picks up the latest string when the control next
            // paints.
            Invalidate();
        }

        void SupplyTemperature_ValueChanged(IDataPoint dataPoint, bool validChanged)
        {
            m_supplyTemp = Formatter.DataPointValueToString(m_device.SystemStatus.SupplyTemperature);
            Invalidate();
        }

        void RoomTemperature_ValueChanged(IDataPoint dataPoint, bool validChanged)
        {
            m_roomTemp = Formatter.DataPointValueToString(m_device.SystemStatus.RoomTemperature);
            Invalidate();
        }

        void ExhaustTemperature_ValueChanged(IDataPoint dataPoint, bool validChanged)
        {
            m_exhaustTemp = Formatter.DataPointValueToString(m_device.SystemStatus.ExhaustTemperature);
            Invalidate();
        }

        void ExtractTemperature_ValueChanged(IDataPoint dataPoint, bool validChanged)
        {
            m_extractTemp = Formatter.DataPointValueToString(m_device.SystemStatus.ExtractTemperature);
            Invalidate();
        }

        void RelativeHumidity_ValueChanged(IDataPoint dataPoint, bool validChanged)
        {
            m_humidity = Formatter.DataPointValueToString(m_device.SystemStatus.RelativeHumidity);
            Invalidate();
        }

        void HouseControl_Paint(object sender, PaintEventArgs e)
        {
            DrawHouse(e.Graphics);
        } 

        private void DrawHouse(Graphics gdi)
        {
            const HRVImages houseImage = HRVImages.House;

            Bitmap houseBitmap = ImageMgr.GetInstance().GetHRVImage(houseImage);

            // Use the lower-right pixel as the background color (assume it's the backgorund color used in the original image).
            ImageAttributes imgAttributes = new ImageAttributes();
            // Low and high key colours are the same, so only pixels exactly matching the
            // lower-right pixel become transparent.
            imgAttributes.SetColorKey(houseBitmap.GetPixel(houseBitmap.Width-1, houseBitmap.Height-1), houseBitmap.GetPixel(houseBitmap.Width-1, houseBitmap.Height-1));

            // Destination Rectangle
            Rectangle destRect = new Rectangle(0, 0, 294, 363);

            // The whole source bitmap is scaled into a fixed 294 by 363 rectangle, matching the
            // control's designer size.
            gdi.DrawImage(houseBitmap, destRect, 0, 0, houseBitmap.Width, houseBitmap.Height, GraphicsUnit.Pixel, imgAttributes);
            imgAttributes.Dispose();

            // Value Text (without frame!)
            gdi.DrawString(m_outdoorTemp, m_fontValues, Brushes.Black, 40f, 33f);
            gdi.DrawString(m_supplyTemp, m_fontValues, Brushes.Black, 51f, 199f);
            gdi.DrawString(m_exhaustTemp, m_fontValues, Brushes.Black, 219f, 33f);
            gdi.DrawString(m_extractTemp, m_fontValues, Brushes.Black, 201f, 199f);
            // Captions start at x 70 and their values at x 180, on rows y 263 for room temperature
            // and y 283 for humidity.
            gdi.DrawString(strings.Status.Status_HouseRoomTempCap, m_fontValues, Brushes.Black, 70, 263);
            gdi.DrawString(strings.Status.Status_HouseRoomRHCap, m_fontValues, Brushes.Black, 70, 283);
            gdi.DrawString(m_roomTemp, m_fontValues, Brushes.Black, 180, 263);
            gdi.DrawString(m_humidity, m_fontValues, Brushes.Black, 180, 283);
        }

        #endregion
    }
}
