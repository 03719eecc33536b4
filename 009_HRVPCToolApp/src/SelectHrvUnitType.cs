/*
 * Shows a two-choice picker whose header and button texts depend on whether the given device's
 * UnitID is w1Old or w1New, or something else. Each choice button repeats that test to pick a
 * fixed UnitID. Store then records the pick in the HrvUnitSettings singleton under the device's
 * CCMSerialNumber, saves it and sets the parent form's DialogResult. The DeviceInfo kept by the
 * constructor is read again by the click handlers.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using SELTEVIA.Util.Logging;
using Dorrevia.HRV.Driver;
using Dorrevia.HRV.Driver.Data;
using Dorrevia.HRV.PCTool;
using Dorrevia.HRV.PCToolUI;
using Dorrevia.HRV.Resources;
using strings = Dorrevia.HRV.Resources.strings;


namespace HRVPCToolApp
{
    /// <summary>
    /// Dialog for selecting the HRV unit type
    /// </summary>
    public partial class SelectHrvUnitType : DialogControl
    {
        #region Fields

        private DeviceInfo m_deviceInfo;

        #endregion

        #region Construction

        /// <summary>
        /// Dialog Construction
        /// </summary>
        /// <param name="deviceInfo">Device info</param>
        public SelectHrvUnitType(DeviceInfo deviceInfo)
        {
            InitializeComponent();

            lblHeader.Font = GDI.FONT_LABEL_BOLD_TEXT;

            m_log = LogManager.GetLogger(this);
            m_deviceInfo = deviceInfo;

            Text = strings.Common.SelectUnitType_Caption;
            btnCancel.Text = strings.Common.Button_Cancel;

            // The same w1Old-or-w1New test is repeated in both click handlers; if they diverge,
            // a button's label no longer matches the value it stores.
            if (deviceInfo.UnitID == UnitID.w1Old || deviceInfo.UnitID == UnitID.w1New)
            {
                lblHeader.Text = strings.Common.SelectUnitType_Header_w1;
                btn1.Text = strings.Common.SelectUnitType_Btn1_w1;
                btn2.Text = strings.Common.SelectUnitType_Btn2_w1;
            }
            else
            {
                lblHeader.Text = strings.Common.SelectUnitType_Header_w2a2;
                btn1.Text = strings.Common.SelectUnitType_Btn1_w2a2;
                btn2.Text = strings.Common.SelectUnitType_Btn2_w2a2;
            }

        }

        #endregion

        #region Methodes

        /// <summary>
        /// Stores Unit type in HrvUnitSettings
        /// </summary>
        /// <param name="unitId">Unit type</param>
        private void Store(UnitID unitId)
        {
            HrvUnitSettings.Instance.HrvUnitType.Add(new HrvUnitType(m_deviceInfo.CCMSerialNumber, unitId));

            try
            {
                HrvUnitSettings.Instance.Save();
                // Setting DialogResult on the parent form closes it when it was shown with
                // ShowDialog; OK is set only after Save returns without throwing.
                ParentForm.DialogResult = DialogResult.OK;
            }
            catch (Exception err)
            {
                m_log.Error(string.Format("Could NOT save the setting for unit with the CCM Serial No. {0}",
                    m_deviceInfo.CCMSerialNumber),err);

                // A failed save is logged with the serial number and closes the dialog as Cancel,
                // so the caller sees it like a user cancel.
                ParentForm.DialogResult = DialogResult.Cancel; 
            }
        }

        #endregion

        #region Events

        private void btnCancel_Click(object sender, EventArgs e)
        {
            ParentForm.DialogResult = DialogResult.Cancel;
        }

        private void btn1_Click(object sender, EventArgs e)
        {
            // For example, a device reported as w1New makes this button store w1Old; any other
            // UnitID stores w2.
            if (m_deviceInfo.UnitID == UnitID.w1Old || m_deviceInfo.UnitID == UnitID.w1New)
            {
                Store(UnitID.w1Old);
            }
            else
            {
                Store(UnitID.w2);
            }
        }

        private void btn2_Click(object sender, EventArgs e)
        {
            if (m_deviceInfo.UnitID == UnitID.w1Old || m_deviceInfo.UnitID == UnitID.w1New)
            {
                Store(UnitID.w1New);
            }
            else
            {
                Store(UnitID.a2);
            }
        }

        #endregion


    }
}
