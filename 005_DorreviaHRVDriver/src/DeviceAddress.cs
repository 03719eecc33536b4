using System;
using System.Net;

using SELTEVIA.CommChannel.USB;

namespace Dorrevia.HRV.Driver
{
   /// <summary>Encapsulates the address of a Dorrevia device.</summary>
   public sealed class DeviceAddress
   {
      /// <summary>Holds the device address type.</summary>
      readonly DeviceAddressType m_type;

      /// <summary>Holds the USB HID device descriptor.</summary>
      readonly USBHIDDeviceDescriptor m_usbDescriptor;

      /// <summary>Holds the IP address.</summary>
      readonly IPAddress m_ipAddress;

      /// <summary>Holds the file path.</summary>
      readonly String m_filePath;

      /// <summary>Initializes a new instance of the <see cref="DeviceAddress"/> class.</summary>
      /// <param name="descriptor">The USB HID device descriptor. May not be <c>null</c>.</param>
      DeviceAddress(USBHIDDeviceDescriptor descriptor)
      {
         m_type = DeviceAddressType.USB;
         m_usbDescriptor = descriptor;
      }

      /// <summary>Initializes a new instance of the <see cref="DeviceAddress"/> class.</summary>
      /// <param name="address">The IP address. May not be <c>null</c>.</param>
      DeviceAddress(IPAddress address)
      {
         m_type = DeviceAddressType.IPAddress;
         m_ipAddress = address;
      }

      /// <summary>Initializes a new instance of the <see cref="DeviceAddress"/> class.</summary>
      /// <param name="filePath">The file path. May not be <c>null</c>.</param>
      DeviceAddress(String filePath)
      {
         m_type = DeviceAddressType.FilePath;
         m_filePath = filePath;
      }

      /// <summary>Gets the device address type.</summary>
      /// <value>One of the <see cref="DeviceAddressType"/> constants.</value>
      public DeviceAddressType Type
      {
         get { return m_type; }
      }

      /// <summary>Gets the USB HID descriptor.</summary>
      /// <value>A <see cref="USBHIDDeviceDescriptor"/> instance or <c>null</c> if <see cref="Type"/> does not return <see cref="DeviceAddressType.USB"/>.</value>
      public USBHIDDeviceDescriptor USBHIDDescriptor
      {
         get { return m_usbDescriptor; }
      }

      /// <summary>Gets the IP address.</summary>
      /// <value>An <see cref="IPAddress"/> instance or <c>null</c> if <see cref="Type"/> does not return <see cref="DeviceAddressType.IPAddress"/>.</value>
      public IPAddress IPAddress
      {
         get { return m_ipAddress; }
      }

      /// <summary>Gets the file path.</summary>
      /// <value>A <see cref="String"/> instance or <c>null</c> if <see cref="Type"/> does not return <see cref="DeviceAddressType.FilePath"/>.</value>
      public String FilePath
      {
         get { return m_filePath; }
      }

      /// <summary>Creates a new <see cref="DeviceAddress"/> instance based on the specified USB HID device descriptor.</summary>
      /// <param name="descriptor">The USB HID device descriptor. May not be <c>null</c>.</param>
      /// <returns>A new <see cref="DeviceAddress"/> instance based on the specified USB HID device descriptor.</returns>
      public static DeviceAddress FromUSB(USBHIDDeviceDescriptor descriptor)
      {
         if (descriptor == null)
            throw new ArgumentNullException("descriptor");

         return new DeviceAddress(descriptor);
      }

      /// <summary>Creates a new <see cref="DeviceAddress"/> instance based on the specified IP address.</summary>
      /// <param name="ipAddress">The IP address. May not be <c>null</c>.</param>
      /// <returns>A new <see cref="DeviceAddress"/> instance based on the specified IP address.</returns>
      public static DeviceAddress FromIPAddress(String ipAddress)
      {
         if (ipAddress == null)
            throw new ArgumentNullException("ipAddress");

         return new DeviceAddress(IPAddress.Parse(ipAddress));
      }

      /// <summary>Creates a new <see cref="DeviceAddress"/> instance based on the specified IP address.</summary>
      /// <param name="ipAddress">The IP address. May not be <c>null</c>.</param>
      /// <returns>A new <see cref="DeviceAddress"/> instance based on the specified IP address.</returns>
      public static DeviceAddress FromIPAddress(IPAddress ipAddress)
      {
         if (ipAddress == null)
            throw new ArgumentNullException("ipAddress");

         return new DeviceAddress(ipAddress);
      }

      /// <summary>Creates a new <see cref="DeviceAddress"/> instance based on the specified file path.</summary>
      /// <param name="filePath">The file path. May not be <c>null</c>.</param>
      /// <returns>A new <see cref="DeviceAddress"/> instance based on the specified file path.</returns>
      public static DeviceAddress FromFile(String filePath)
      {
         if (filePath == null)
            throw new ArgumentNullException("filePath");

         return new DeviceAddress(filePath);
      }
   }
}
