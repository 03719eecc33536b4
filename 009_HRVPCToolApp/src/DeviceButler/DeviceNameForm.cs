/*
 * Lets the user type the device name of one remembered unit, with a preview of the text the
 * device list then shows. OK writes the name into the given DeviceInfoPersist; the caller saves
 * it through DeviceButler.SetDeviceName.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Dorrevia.HRV.PCToolUI;
using Dorrevia.HRV.PCToolUI.Controls;
using Dorrevia.HRV.Resources.strings;

namespace HRVPCToolApp.DeviceButler
{
    /// <summary>
    /// Dialog for naming a unit.
    /// </summary>
    public class DeviceNameForm : Form
    {
        #region Fields

        private readonly DeviceInfoPersist m_device;
        private TextBox txtName;
        private Label lblPreview;

        #endregion

        #region Constructors

        public DeviceNameForm(DeviceInfoPersist device)
        {
            m_device = device;

            Text = Common.DeviceName_Caption;
            Font = GDI.FONT_LABEL_TEXT;
            BackColor = Color.White;
            ClientSize = new Size(360, 150);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterParent;
            MinimizeBox = false;
            MaximizeBox = false;
            ShowInTaskbar = false;

            Label lblName = new Label { Text = Common.SetHRVDeviceName, Location = new Point(12, 12), AutoSize = true };
            txtName = new TextBox { Text = device.DeviceName, Location = new Point(12, 32), Width = 336 };
            txtName.TextChanged += new EventHandler(txtName_TextChanged);
            Label lblPreviewCaption = new Label { Text = Common.DeviceName_Name, Location = new Point(12, 64), AutoSize = true };
            lblPreview = new Label { Location = new Point(12, 84), Size = new Size(336, 18), Font = GDI.FONT_LABEL_BOLD_TEXT };

            RoundButtonControl btnOK = new RoundButtonControl { Text = Common.Button_OK, Location = new Point(168, 114), Size = new Size(86, 25) };
            btnOK.Click += new EventHandler(btnOK_Click);
            RoundButtonControl btnCancel = new RoundButtonControl { Text = Common.Button_Cancel, Location = new Point(262, 114), Size = new Size(86, 25), DialogResult = DialogResult.Cancel };

            Controls.AddRange(new Control[] { lblName, txtName, lblPreviewCaption, lblPreview, btnOK, btnCancel });
            AcceptButton = btnOK;
            CancelButton = btnCancel;

            txtName_TextChanged(this, EventArgs.Empty);
        }

        #endregion

        #region Events

        private void txtName_TextChanged(object sender, EventArgs e)
        {
            // The device list shows the device name before the unit name.
            lblPreview.Text = txtName.Text + " - " + m_device.Name;
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            m_device.DeviceName = txtName.Text;
            DialogResult = DialogResult.OK;
        }

        #endregion
    }
}
