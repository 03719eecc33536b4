/*
 * Lists the remembered units that the latest search did not find (DeviceButler.OfflineDevices),
 * each as its DeviceInfoPersist text, and lets the user name one or remove it from the
 * remembered list.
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
    /// Dialog showing the offline units.
    /// </summary>
    public class OfflineDevicesForm : Form
    {
        #region Fields

        /// <summary>
        /// The list holds the DeviceInfoPersist objects themselves and shows each as its text.
        /// SelectedItem is therefore cast straight back to the device for naming or removal.
        /// </summary>
        private ListBox lbDevices;
        private RoundButtonControl btnName;
        private RoundButtonControl btnRemove;

        #endregion

        #region Constructors

        public OfflineDevicesForm()
        {
            Text = Common.OfflineHRVDevices_Button;
            Font = GDI.FONT_LABEL_TEXT;
            BackColor = Color.White;
            ClientSize = new Size(520, 260);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterParent;
            MinimizeBox = false;
            MaximizeBox = false;
            ShowInTaskbar = false;

            // With IntegralHeight off, the list stays exactly 200 pixels tall instead of snapping
            // to a whole number of item rows.
            lbDevices = new ListBox { Location = new Point(12, 12), Size = new Size(496, 200), IntegralHeight = false };
            lbDevices.SelectedIndexChanged += new EventHandler(lbDevices_SelectedIndexChanged);

            btnName = new RoundButtonControl { Text = Common.SetHRVDeviceName, Location = new Point(12, 224), Size = new Size(130, 25) };
            btnName.Click += new EventHandler(btnName_Click);
            btnRemove = new RoundButtonControl { Text = Common.Button_Remove, Location = new Point(150, 224), Size = new Size(100, 25) };
            btnRemove.Click += new EventHandler(btnRemove_Click);
            // Close carries DialogResult.OK and is also the cancel button, so Esc closes the form
            // with OK as well.
            RoundButtonControl btnClose = new RoundButtonControl { Text = Common.Button_Close, Location = new Point(408, 224), Size = new Size(100, 25), DialogResult = DialogResult.OK };

            Controls.AddRange(new Control[] { lbDevices, btnName, btnRemove, btnClose });
            CancelButton = btnClose;

            // Filling the list here also sets the initial enabled state of the Name and Remove
            // buttons.
            FillList();
        }

        #endregion

        #region Methods

        private void FillList()
        {
            // The list is rebuilt from scratch from DeviceButler's offline devices on each call,
            // so any earlier selection is gone afterwards.
            lbDevices.Items.Clear();
            foreach (DeviceInfoPersist device in DeviceButler.Instance.OfflineDevices)
            {
                lbDevices.Items.Add(device);
            }
            // Re-evaluating the buttons after the rebuild leaves Name and Remove disabled until
            // the user picks an item again.
            lbDevices_SelectedIndexChanged(this, EventArgs.Empty);
        }

        #endregion

        #region Events

        private void lbDevices_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Both handlers below cast SelectedItem without checking it, so they rely on these
            // buttons being enabled only while an item is selected.
            btnName.Enabled = lbDevices.SelectedItem != null;
            btnRemove.Enabled = lbDevices.SelectedItem != null;
        }

        private void btnName_Click(object sender, EventArgs e)
        {
            // The same object from the list goes to DeviceNameForm, which writes the new name into
            // it on OK. SetDeviceName then saves that object.
            DeviceInfoPersist device = (DeviceInfoPersist)lbDevices.SelectedItem;
            using (DeviceNameForm form = new DeviceNameForm(device))
            {
                if (form.ShowDialog(this) == DialogResult.OK)
                {
                    DeviceButler.Instance.SetDeviceName(device);
                    // Refilling makes the list show the device's new text.
                    FillList();
                }
            }
        }

        private void btnRemove_Click(object sender, EventArgs e)
        {
            // After removal, the list is refilled and the selection is cleared, which disables
            // both buttons again.
            DeviceButler.Instance.RemoveOfflineDevice((DeviceInfoPersist)lbDevices.SelectedItem);
            FillList();
        }

        #endregion
    }
}
