namespace SELTEVIA.CommChannel.USB
{
    /// <summary>
    /// Identifies one connected USB HID device: its system path, vendor and product id and serial number.
    /// </summary>
    public sealed class USBHIDDeviceDescriptor
    {
        public USBHIDDeviceDescriptor(string devicePath, int vendorID, int productID, string serialNumber)
        {
            DevicePath = devicePath;
            VendorID = vendorID;
            ProductID = productID;
            SerialNumber = serialNumber;
        }

        public string DevicePath { get; private set; }

        public int VendorID { get; private set; }

        public int ProductID { get; private set; }

        public string SerialNumber { get; private set; }

        public override string ToString()
        {
            return string.Format("VID {0:X4} PID {1:X4} S/N {2} ({3})", VendorID, ProductID, SerialNumber, DevicePath);
        }
    }
}
