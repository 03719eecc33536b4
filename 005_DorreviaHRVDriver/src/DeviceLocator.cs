using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.NetworkInformation;
using System.Net.Sockets;
using System.Reflection;
using System.Threading;

using SELTEVIA.CommChannel;
using SELTEVIA.CommChannel.USB;
using SELTEVIA.Util.Configuration;
using SELTEVIA.Util.Logging;

using Dorrevia.HECTArch.AppLayer;
using Dorrevia.HECTArch.AppLayer.SetGet;

namespace Dorrevia.HRV.Driver
{
   /// <summary>Encapsulates logic to locate all Dorrevia devices.</summary>
   public sealed class DeviceLocator
   {
      /// <summary>Holds the singleton instance.</summary>
      static readonly DeviceLocator m_instance;

      /// <summary>Holds a logger.</summary>
      readonly ILog m_log;

      /// <summary>Holds a list of <see cref="DeviceInfo"/> instances that describes the connected devices.</summary>
      readonly List<DeviceInfo> m_deviceInfos;

      /// <summary>Holds a list containing the path to any demo files.</summary>
      readonly IList<String> m_demoFilePaths;

      /// <summary>Occurs when the located devices changed.</summary>
      public event EventHandler LocatedDevicesChanged;

      /// <summary>Initializes the <see cref="DeviceLocator"/> class.</summary>
      static DeviceLocator()
      {
         m_instance = new DeviceLocator();
      }

      /// <summary>Initializes a new instance of the <see cref="DeviceLocator"/> class.</summary>
      DeviceLocator()
      {
         m_log = LogManager.GetLogger(this);
         m_deviceInfos = new List<DeviceInfo>();
         m_demoFilePaths = new List<String>();
      }

      /// <summary>Gets the singleton instance of the <see cref="DeviceLocator"/> class.</summary>
      /// <value>The singleton instance of the <see cref="DeviceLocator"/> class.</value>
      public static DeviceLocator Instance
      {
         get { return m_instance; }
      }

      /// <summary>Gets the located devices.</summary>
      /// <value>A read-only list of <see cref="DeviceInfo"/> instances that describes the connected devices.</value>
      public IList<DeviceInfo> LocatedDevices
      {
         get
         {
            lock (m_deviceInfos)
            {
               return new List<DeviceInfo>(m_deviceInfos).AsReadOnly();
            }
         }
      }

      /// <summary>Synchronously locates all Dorrevia devices.</summary>
      /// <param name="includeDemoFiles"><c>true</c> to include the demo files; otherwise <c>false</c>.</param>
      public void Locate(Boolean includeDemoFiles)
      {
         // Create list with located devices
         List<DeviceInfo> locatedDevices = new List<DeviceInfo>();

         // Locate USB devices
         foreach (USBHIDDeviceDescriptor descriptor in USBHIDDeviceMgr.Instance.GetDeviceDescriptors(0xFFFF, 2))
         {
            try
            {
               using (Device device = new Device())
               {
                  DeviceInfo deviceInfo = device.GetDeviceInfo(DeviceAddress.FromUSB(descriptor));

                  m_log.Info(String.Format("USB: {0} located.", deviceInfo));
                  locatedDevices.Add(deviceInfo);
               }
            }
            catch (Exception ex)
            {
               m_log.Error(String.Format("An error occurred getting device info from USB device {0}.", descriptor), ex);
            }
         }

         // Locate LAN devices via UDP
         if (NetworkInterface.GetIsNetworkAvailable())
         {
            DateTime utcNow1 = DateTime.Now;
            UdpHelper udpHelper;
            using (UdpClient udpClient = new UdpClient())
            {
               udpClient.Client.Bind(new IPEndPoint(IPAddress.Any, 0));

               AppLayerPDU txAppLayerPDU = SendRequest(udpClient);
               udpHelper = new UdpHelper { UdpClient = udpClient, TxAppLayerPDU = txAppLayerPDU };
               udpClient.BeginReceive(UdpReadCallback, udpHelper);

               // Repeat the request a few times to compensate for network packet loss
               for (int i = 0; i < 3; i++)
               {
                  Thread.Sleep(500);
                  SendRequest(udpClient);
               }

               Thread.Sleep(500);
               udpHelper.Done = true;
            }

            m_log.Info(String.Format("Locating {0} CCMs via UDP took {1:N3} seconds.", udpHelper.IPAddresses.Count, DateTime.Now.Subtract(utcNow1).TotalSeconds));

            if (udpHelper.IPAddresses.Count > 0)
            {
               DateTime utcNow2 = DateTime.Now;
               foreach (IPAddress ipAddress in udpHelper.IPAddresses)
               {
                  try
                  {
                     using (Device device = new Device())
                     {
                        DeviceInfo deviceInfo = device.GetDeviceInfo(DeviceAddress.FromIPAddress(ipAddress));

                        m_log.Info(String.Format("LAN {0}: {1}.", ipAddress, deviceInfo));
                        locatedDevices.Add(deviceInfo);
                     }
                  }
                  catch (Exception ex)
                  {
                     m_log.Error(String.Format("An error occurred getting device info from LAN device {0}.", ipAddress), ex);
                  }
               }

               TimeSpan timeSpan = DateTime.Now.Subtract(utcNow2);
               Double tcpAdds = timeSpan.TotalSeconds;
               m_log.Info(String.Format("Getting initial device info from {0} CCMs via TCP took {1:N1} seconds ({2:N3} seconds/CCM).",
                  udpHelper.IPAddresses.Count, tcpAdds, tcpAdds / udpHelper.IPAddresses.Count));
            }
         }

         // Locate files
         if (includeDemoFiles)
         {
            lock (m_demoFilePaths)
            {
               ExtractDemoFiles();
               foreach (String filePath in m_demoFilePaths)
               {
                  try
                  {
                     using (Device device = new Device())
                     {
                        DeviceInfo deviceInfo = device.GetDeviceInfo(DeviceAddress.FromFile(filePath));

                        m_log.Info(String.Format("FILE: {0} located.", deviceInfo));
                        locatedDevices.Add(deviceInfo);
                     }
                  }
                  catch (Exception ex)
                  {
                     m_log.Error(String.Format("An error occurred getting device info from file {0}.", filePath), ex);
                  }
               }
            }
         }

         // Sort list such that devices are in some reasonable order
         locatedDevices.Sort((d1, d2) =>
            {
               if (d1.UnitSerialNumber != d2.UnitSerialNumber)
                  if (d1.DeviceAddress.Type == d2.DeviceAddress.Type)
                     return d1.UnitSerialNumber.CompareTo(d2.UnitSerialNumber);
                  else if (d1.DeviceAddress.Type == DeviceAddressType.IPAddress)
                     return -2;
                  else if (d1.DeviceAddress.Type == DeviceAddressType.USB)
                     return d2.DeviceAddress.Type == DeviceAddressType.IPAddress ? 1 : -1;
                  else
                     return 1;

               if (d1.DeviceAddress.Type == d2.DeviceAddress.Type)
                  return 0;
               else if (d1.DeviceAddress.Type == DeviceAddressType.IPAddress)
                  return -1;

               return 1;
            }
         );

         lock (m_deviceInfos)
         {
            m_deviceInfos.Clear();
            m_deviceInfos.AddRange(locatedDevices);
         }

         EventHandler localLocatedDevicesChanged = LocatedDevicesChanged;
         if (localLocatedDevicesChanged != null)
            localLocatedDevicesChanged(this, EventArgs.Empty);
      }

      /// <summary>Begins an asynchronous locate of all Dorrevia devices.</summary>
      /// <param name="includeDemoFiles"><c>true</c> to include the demo files; otherwise <c>false</c>.</param>
      /// <param name="callback">The callback. May be <c>null</c>.</param>
      /// <param name="userState">The user state. May be <c>null</c>.</param>
      public IAsyncResult BeginLocate(Boolean includeDemoFiles, AsyncCallback callback, Object userState)
      {
         return new Action<Boolean>(Locate).BeginInvoke(includeDemoFiles, callback, userState);
      }

      /// <summary>Ends a previously started asynchronous locate of all Dorrevia devices.</summary>
      /// <param name="asyncResult">The result of the asynchronous operation. May not be <c>null</c>.</param>
      public void EndLocate(IAsyncResult asyncResult)
      {
         ((Action<Boolean>)((System.Runtime.Remoting.Messaging.AsyncResult)asyncResult).AsyncDelegate).EndInvoke(asyncResult);
      }

      /// <summary>Sends an UDP request for device information.</summary>
      /// <param name="udpClient">The UDP client. May not be <c>null</c>.</param>
      /// <returns>A <see cref="AppLayerPDU"/> instance containing the request</returns>
      AppLayerPDU SendRequest(UdpClient udpClient)
      {
         using (DummyCommChannel dummyCommChannel = new DummyCommChannel())
         {
            CommChannelWriter commChannelWriter = new CommChannelWriter(dummyCommChannel, SELTEVIA.Util.Conversion.Endianness.LittleEndian);
            SetGetRequestCommandData setGetRequestCommandData = new SetGetRequestCommandData(0);

            dummyCommChannel.Open();
            setGetRequestCommandData.Get(17, ParameterDataType.BYTE);  // Division ID
            setGetRequestCommandData.Get(18, ParameterDataType.BYTE);  // Brand ID
            setGetRequestCommandData.Get(19, ParameterDataType.WORD); // Product ID

            AppLayerPDU txAppLayerPDU = AppLayerPDU.Write(commChannelWriter, setGetRequestCommandData);
            Byte[] buffer = dummyCommChannel.GetWriteBuffer();
            // The exe's config may name the address to ask (e.g. one unit's); without it every unit on the LAN is asked.
            String discoveryAddress = System.Configuration.ConfigurationManager.AppSettings["DiscoveryAddress"];
            udpClient.Send(buffer, buffer.Length, new IPEndPoint(String.IsNullOrEmpty(discoveryAddress) ? IPAddress.Broadcast : IPAddress.Parse(discoveryAddress), 30045));
            return txAppLayerPDU;
         }
      }

      /// <summary>An asynchronous read callback.</summary>
      /// <param name="asyncResult">The result of the asynchronous operation. May not be <c>null</c>.</param>
      void UdpReadCallback(IAsyncResult asyncResult)
      {
         UdpHelper udpHelper = asyncResult.AsyncState as UdpHelper;
         IPEndPoint ipEndPoint = new IPEndPoint(IPAddress.Any, 0);

         try
         {
            if (udpHelper.Done)
               return;

            Byte[] bytes = udpHelper.UdpClient.EndReceive(asyncResult, ref ipEndPoint);
            try
            {
               using (DummyCommChannel dummyCommChannel = new DummyCommChannel())
               {
                  CommChannelReader commChannelReader = new CommChannelReader(dummyCommChannel, SELTEVIA.Util.Conversion.Endianness.LittleEndian);

                  dummyCommChannel.ReadTimeout = 10;
                  dummyCommChannel.Open();
                  dummyCommChannel.NotifyDataRead(bytes, bytes.Length);

                  AppLayerPDU appLayerPDU = AppLayerPDU.Read(commChannelReader, udpHelper.TxAppLayerPDU);

                  SetGetResponseCommandData commandData = appLayerPDU.CommandData as SetGetResponseCommandData;
                  Byte divisionId = commandData.GetValue<Byte>(17);
                  Byte brandId = commandData.GetValue<Byte>(18);
                  UInt16 productId = commandData.GetValue<UInt16>(19);

                  if (divisionId == 0x07 && brandId == 0x00 && (productId == 0x0200 || productId == 0x0202))
                     udpHelper.AddIPAddress(ipEndPoint.Address);
                  else
                     m_log.Debug(String.Format("Non HRV CCM rejected: divisionID={0}, brandID={1}, productID={2}.", divisionId, brandId, productId));
               }
            }
            catch (Exception ex)
            {
               m_log.Warning(String.Format("An error occurred parsing response {0} from {1}.", SELTEVIA.Util.Encoding.HexEncoding.ToString(bytes), ipEndPoint), ex);
            }

            // Sometimes the CCM accepts a request but responds with communication errors
            udpHelper.UdpClient.BeginReceive(new AsyncCallback(UdpReadCallback), asyncResult.AsyncState);
         }
         catch (ObjectDisposedException)
         {
            // Ignore this exception - it occurs when the UDP client has been closed
         }
         catch (Exception ex)
         {
            m_log.Error("Unexpected UDP error!", ex);
         }
      }

      /// <summary>Extracts all demo files and populates the <see cref="m_demoFilePaths"/> collection.</summary>
      void ExtractDemoFiles()
      {
         if (m_demoFilePaths.Count > 0)
            return;

         try
         {
            Assembly assembly = Assembly.GetExecutingAssembly();

            String tempPath = ApplicationPaths.GetTempPath("DeviceLocator", "Demo Files");
            String filePath;

            filePath = Path.Combine(tempPath, "HRV a3 250 Diagnostic.xml");
            Directory.CreateDirectory(tempPath);

            using (Stream inputStream = assembly.GetManifestResourceStream("Dorrevia.HRV.Driver.Resources.HRV a3 250 Diagnostic.xml"))
            using (FileStream outputStream = File.Create(filePath))
               CopyStream(inputStream, outputStream);

            m_demoFilePaths.Add(filePath);
         }
         catch (Exception ex)
         {
            m_log.Error("An error occurred extracting demo files.", ex);
         }
      }

      /// <summary>Copies all bytes from an input stream to an output stream.</summary>
      /// <param name="input">The input stream. May not be <c>null</c>.</param>
      /// <param name="output">The output stream. May not be <c>null</c>.</param>
      void CopyStream(Stream input, Stream output)
      {
         Byte[] buffer = new Byte[32768];

         while (true)
         {
            Int32 read = input.Read(buffer, 0, buffer.Length);
            if (read <= 0)
               return;

            output.Write(buffer, 0, read);
         }
      }

      /// <summary>Encapsulates a UDP helper class.</summary>
      sealed class UdpHelper
      {
         /// <summary>Holds the collected IP addresses.</summary>
         readonly List<IPAddress> m_ipAddresses;

         /// <summary>Initializes a new instance of the <see cref="UdpHelper"/> class.</summary>
         public UdpHelper()
         {
            Done = false;
            m_ipAddresses = new List<IPAddress>();
         }

         /// <summary>Gets or sets the UDP client.</summary>
         /// <value>A <see cref="UdpClient"/> instance.</value>
         public UdpClient UdpClient { get; set; }

         /// <summary>Gets or sets the TX <see cref="AppLayerPDU"/> instance.</summary>
         /// <value>The original request associated with this UDP client.</value>
         public AppLayerPDU TxAppLayerPDU { get; set; }

         /// <summary>Gets or sets a value indicating whether the asynchronous locate operation is done.</summary>
         /// <value><c>true</c> if the asynchronous locate operation is done; otherwise <c>false</c>.</value>
         public Boolean Done { get; set; }

         /// <summary>Gets the IP addresses.</summary>
         /// <value>An <see cref="ICollection{T}"/> instance containing <see cref="IPAddress"/> instances.</value>
         public ICollection<IPAddress> IPAddresses
         {
            get
            {
               lock (m_ipAddresses)
               {
                  return new List<IPAddress>(m_ipAddresses);
               }
            }
         }

         /// <summary>Adds the specified IP address.</summary>
         /// <param name="ipAddress">The IP address. May not be <c>null</c>.</param>
         public void AddIPAddress(IPAddress ipAddress)
         {
            lock (m_ipAddresses)
            {
               if (!m_ipAddresses.Contains(ipAddress))
                  m_ipAddresses.Add(ipAddress);
            }
         }
      }

      /// <summary>Encapsulates a dummy communication channel.</summary>
      sealed class DummyCommChannel : CommChannelBase
      {
         /// <summary>Holds the default buffer size.</summary>
         public const Int32 DefaultBufferSize = 8192;

         /// <summary>Initializes a new instance of the <see cref="DummyCommChannel"/> class.</summary>
         public DummyCommChannel()
            : base(DummyCommChannel.DefaultBufferSize)
         {
         }

         /// <summary>Opens the communication channel.</summary>
         protected override void OnOpen()
         {
         }

         /// <summary>Writes the specified data into the communication channel.</summary>
         /// <param name="buffer">An array of <see cref="System.Byte"/> that contains the data to write to the communication channel.</param>
         /// <param name="offset">The zero-based byte offset in <paramref name="buffer"/> from which to begin copying bytes to the communication channel.</param>
         /// <param name="count">The maximum number of bytes to write. Less bytes can be written.</param>
         protected override void OnWrite(Byte[] buffer, Int32 offset, Int32 count)
         {
         }

         /// <summary>Closes the communication channel.</summary>
         protected override void OnClose()
         {
         }

         /// <summary>Notifies the communication channel that data has been read.</summary>
         /// <param name="buffer">An array of <see cref="System.Byte"/> that contains the data to notify the communication channel.</param>
         /// <param name="count">The maximum number of bytes to notify. Less bytes can be notified.</param>
         public void NotifyDataRead(Byte[] buffer, Int32 count)
         {
            base.NotifyDataRead(buffer, 0, count);
         }
      }
   }
}
