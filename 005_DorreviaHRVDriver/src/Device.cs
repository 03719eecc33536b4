using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Runtime.Remoting.Messaging;
using System.Threading;
using SELTEVIA.Async;
using SELTEVIA.CommChannel;
using SELTEVIA.CommChannel.Sockets;
using SELTEVIA.CommChannel.USB;
using SELTEVIA.Util.Logging;
using Dorrevia.HRV.Driver.CCM;
using Dorrevia.HRV.Driver.CCM.Diagnostic;
using Dorrevia.HRV.Driver.Data;
using Dorrevia.HRV.Driver.DataPoint;

namespace Dorrevia.HRV.Driver
{
    /// <summary>
    /// Represents a Dorrevia HRV device. The device class handles communication with the device. The device class tries to keep its data
    /// up to date, data is stored in a number of data classes like <see cref="SystemStatus"/> and <see cref="SystemConfiguration"/>.
    /// </summary>
    /// <remarks>
    /// Use <see cref="Open"/> or <see cref="BeginOpen"/> to open the device. Upon successful connection the <see cref="State"/>
    /// property will change from Closed to Opened. Use <see cref="Close"/> or <see cref="BeginClose"/> to close the connection to
    /// the device, then the <see cref="State"/> will change from Opened to Closed.
    /// <br/><br/>
    /// When the device can be controlled by, and then read by, another party as when being power by a <see cref="AirDial"/> deuice then when
    /// you are writing (setting) a device setting you should read the setting back to validate that the device indead also changed its setting.
    /// This is implemented by an exception that is thrown when calling a Write...() method. An exception is thrown as soon as the
    /// read back settings does NOT equal the write settings. Calling code could then retry writing to avoid getting such exception thrown.
    /// <br/><br/>
    /// Implementation note: The device driver is singlethreaded, it use a background thread to communicate with the device.
    /// The device driver implements the Dispose design pattern, so calling Dispose() is equivalent to calling Close(). <br/>
    /// Events are raised on the synchronization context of the thread that created the device.
    /// </remarks>
    public sealed class Device : IDisposable
    {
        /// <summary>
        /// Initializes a new instance of <see cref="Device"/>.
        /// </summary>
        /// <remarks>
        /// The background thread that is responsible for communication with the device is created but not started at this point. It is first
        /// started when calling <see cref="Open"/> or <see cref="BeginOpen"/> to open a connection to a device.
        /// </remarks>
        public Device()
        {
            m_syncRoot = new object();
            m_syncContext = SynchronizationContext.Current;
            if (m_syncContext == null)
            {
                m_syncContext = new SynchronizationContext();
            }
            m_log = LogManager.GetLogger(this);
            m_commCloseEvent = new ManualResetEvent(initialState: false);
            m_commClosedEvent = new ManualResetEvent(initialState: false);
            m_params = new ParameterList();
            m_sysConfig = new SystemConfiguration();
            m_sysStatus = new SystemStatus();
            m_sysSettings = new SystemSettings();
            m_deviceInfo = new DeviceInfo();
            m_lastCommThreadMs = new GenericDataPoint<Int32>("LastCommThreadMs", -1);
            m_maxCommThreadMs = new GenericDataPoint<Int32>("MaxCommThreadMs", -1);
            m_trendCurve = new TrendCurve();
            m_protocol = null;
            m_state = DeviceState.Closed;
            CommChannelReadWriteTimeoutMs = 2000;
            CommChannelMaxRetries = 1;
        }

        /// <summary>
        /// Occurs when the <see cref="State"><c>State</c></see> property value has changed.
        /// </summary>
        public event StateChangedEventHandler StateChanged;

        /// <summary>
        /// Occurs when a communication error has occurred and the device has closed the connection.
        /// </summary>
        public event CommunicationErrorEventHandler CommunicationError;

        #region Properties

        /// <summary>
        /// The time in milliseconds that the last comm thread iteration took.
        /// </summary>
        public GenericDataPoint<Int32> LastCommThreadMs
        {
            get { return m_lastCommThreadMs; }
        }

        /// <summary>
        /// The max time in milliseconds that a comm thread iteration have taken since the device was <see cref="Open">opened</see>.
        /// </summary>
        public GenericDataPoint<Int32> MaxCommThreadMs
        {
            get { return m_maxCommThreadMs; }
        }

        /// <summary>
        /// Gets device parameter list.
        /// </summary>
        public ParameterList ParameterList
        {
            get { return m_params; }
        }

        /// <summary>
        /// Gets system configuration read from the device.
        /// </summary>
        public SystemConfiguration SystemConfiguration
        {
            get { return m_sysConfig; }
        }

        /// <summary>
        /// Gets system status read from the device.
        /// </summary>
        public SystemStatus SystemStatus
        {
            get { return m_sysStatus; }
        }

        /// <summary>
        /// Gets system settings read from the device.
        /// </summary>
        public SystemSettings SystemSettings
        {
            get { return m_sysSettings; }
        }

        /// <summary>
        /// Gets thermal controller trend curve.
        /// </summary>
        public TrendCurve TrendCurve
        {
            get { return m_trendCurve; }
        }

        /// <summary>
        /// Gets state of the device.
        /// </summary>
        public DeviceState State
        {
            get { return m_state; }
        }

        /// <summary>
        /// Gets value indicating whether connected to a device (same as State == Opened).
        /// </summary>
        public bool IsOpened
        {
            get { return (m_state == DeviceState.Opened); }
        }

        /// <summary>
        /// Gets value indicating whether the device can be opened with a call to this devices Open method (same as State == Closed).
        /// </summary>
        public bool CanOpen
        {
            get { return (m_state == DeviceState.Closed); }
        }

        /// <summary>
        /// Gets value indicating whether the device can be closed with a call to this devices Close method (same as State == Opened).
        /// </summary>
        public bool CanClose
        {
            get { return (m_state == DeviceState.Opened); }
        }

        /// <summary>
        /// Gets device information for the currently connected device.
        /// </summary>
        public DeviceInfo DeviceInfo
        {
            get { return m_deviceInfo; }
        }

        /// <summary>
        /// Gets or sets a value, If true the device is put into tuning mode. If false the device is put to normal mode.
        /// </summary>
        /// <value>
        /// If true the device is in tuning mode. If false the device is in normal mode.
        /// </value>
        /// <remarks>
        /// Setting TuningEnabled to true will set BasicSupplyStep and BasicExtractStep to the current BasicSupplyStep and BasicExtractStep
        /// values specified in <see cref="SystemConfiguration"/> read from the device. The step can be changed while TuningEnabled is true by setting
        /// BasicSupplyStep and BasicExtractStep to new values.
        /// </remarks>
        public bool TuningEnabled
        {
            get
            {
                return m_tuningEnabled;
            }
            set
            {
                if (value == true)
                {
                    TuningBasicExtractStep = m_sysConfig.BasicExtractStep.Value;
                    TuningBasicSupplyStep = m_sysConfig.BasicSupplyStep.Value;
                }
                m_tuningEnabled = value;
            }
        }

        /// <summary>
        /// Gets or sets BasicSupplyStep used when TuningEnabled == true.
        /// </summary>
        public Int32 TuningBasicSupplyStep
        {
            private get;
            set;
        }

        /// <summary>
        /// Gets or sets BasicExtractStep used when TuningEnabled == true.
        /// </summary>
        public Int32 TuningBasicExtractStep
        {
            private get;
            set;
        }

        /// <summary>
        /// Gets or sets the read and write timeout in milliseconds of the communication channel.
        /// </summary>
        public Int32 CommChannelReadWriteTimeoutMs
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the number of retries used when communicating with the device.
        /// </summary>
        public Int32 CommChannelMaxRetries
        {
            get;
            set;
        }

        /// <summary>
        /// Debug property.
        /// </summary>
        public Boolean DebugReadAllParameters
        {
            get;
            set;
        }

        #endregion // Properties

        #region Sync methods

        /// <summary>
        /// Opens a new connection to the device at the Device address speciffied in the deviceAddress parameter.
        /// <br/><br/>
        /// Read initial parameters from the device and starts the background thread responsible for communicating with the device. Once
        /// the connection is successfully established the background thread will start reading parameters from the device.
        /// <br/><br/>
        /// Open() or BeginOpen() can only be called when the device is in state Closed. To change devices while the device is not closed
        /// then call Close() or BeginClose() first. Alternattively a new instance of the Device class can be created.
        /// <br/><br/>
        /// <strong>NOTE:</strong> if Open throws and exception or error is reported by an EndOpen() method then the device will be in state <see cref="DeviceState.Closed"/>.
        /// </summary>
        /// <param name="deviceAddress">The address of the device to open.</param>
        /// <exception cref="ArgumentNullException">if deviceAddress is null.</exception>
        /// <exception cref="InvalidOperationException">if the current state of the device is not State=Closed.</exception>
        /// <exception cref="NotImplementedException">if deviceAddress.Type contains a value, that does not map to a
        /// <see cref="DeviceAddress"/> creation static method.</exception>
        /// <exception cref="TimeoutException">if the communication with the device times out.</exception>
        /// <exception cref="IOException">if the connection to device ca not be opened or the initial parameters can not be read.</exception>
        public void Open(DeviceAddress deviceAddress)
        {
            if (deviceAddress == null)
            {
                throw new ArgumentNullException("deviceAddress");
            }

            lock (m_syncRoot)
            {
                if (m_state != DeviceState.Closed)
                {
                    throw new InvalidOperationException(string.Format("Cannot open in state {0}.", m_state));
                }
                m_state = DeviceState.Opening;
            }
            RaiseStateChanged();

            ICommChannel commChannel = null;

            try
            {
            // Create CommChannel object defined by deviceAddress.
            switch (deviceAddress.Type)
            {
                case DeviceAddressType.USB:
                    commChannel = new USBHIDCommChannel();
                    ((USBHIDCommChannel)commChannel).DeviceDescriptor = deviceAddress.USBHIDDescriptor;
                    break;

                case DeviceAddressType.IPAddress:
                    commChannel = new TcpClientCommChannel();
                    ((TcpClientCommChannel)commChannel).RemoteHost = deviceAddress.IPAddress.ToString();
                    ((TcpClientCommChannel)commChannel).RemotePort = 30046;
                    break;

                case DeviceAddressType.FilePath:
                    commChannel = new FileCommChannel(deviceAddress.FilePath);
                    break;
                
                default:
                    throw new NotImplementedException(string.Format("Unknown device address type {0}.", deviceAddress.Type));
            }
            commChannel.WriteTimeout = CommChannelReadWriteTimeoutMs;
            commChannel.ReadTimeout = CommChannelReadWriteTimeoutMs;
            }
            catch (Exception)
            {
                m_state = DeviceState.Closed;
                RaiseStateChanged();
                throw;
            }

            // Before opening a connection then reset device info, params, settings, config and status.
            m_deviceInfo.Reset();
            m_params.Reset();
            m_sysConfig.Reset();
            m_sysStatus.Reset();
            m_sysSettings.Reset();
            m_trendCurve.Reset();
            m_maxCommThreadMs.Reset();
            m_lastCommThreadMs.Reset();
            m_enrollHeatingSurface = false;
            TuningEnabled = false;

            // Open connection to device.
            try
            {
                commChannel.Open();
            }
            catch (Exception exc)
            {
                m_state = DeviceState.Closed;
                RaiseStateChanged();
                m_log.Error(String.Format("An error occurred opening connection to device ({0}).", commChannel), exc);
                throw;
            }
            m_protocol = new Protocol(commChannel, CommChannelMaxRetries + 1);

            // Connected, then read initial parameters.
            try
            {
                m_state = DeviceState.InitialParameters;
                RaiseStateChanged();

                // System info.
                m_protocol.ReadParameter(m_params.CCMRevision);
                m_protocol.ReadParameter(m_params.CCMSerialNumber);
                m_protocol.ReadParameter(m_params.UnitID);
                m_protocol.ReadParameter(m_params.UnitHardwareRevision);
                m_protocol.ReadParameter(m_params.UnitSoftwareRevision);
                m_protocol.ReadParameter(m_params.UnitSerialNumberHi);
                m_protocol.ReadParameter(m_params.UnitSerialNumberLo);
                m_protocol.ReadParameter(m_params.HasAlarm);
                m_protocol.ReadParameter(m_params.ProductID);

                Boolean hasAlarm = (m_params.HasAlarm.Value != 0);

                // Hymidity level alarm condition.
                m_protocol.ReadParameter(m_params.Humidity); // Optional parameter.
                Int32 humidity = 0;
                if (m_params.Humidity.Value > 0)
                {
                    humidity = Convert.ToInt32(Converter.HumidityToDouble(m_params.Humidity.Value));
                    if (humidity > HumidityAlarmLimit)
                    {
                        hasAlarm = true;
                    }
                }
                
                // Update device info.
                m_deviceInfo.Update(
                    deviceAddress,
                    m_params.CCMRevision.Value,
                    m_params.CCMSerialNumber.Value,
                    m_params.UnitID.Value,
                    m_params.UnitHardwareRevision.Value,
                    m_params.UnitSoftwareRevision.Value,
                    Convert.ToUInt32(m_params.UnitSerialNumberHi.Value << 16 | m_params.UnitSerialNumberLo.Value),
                    hasAlarm,
                    m_params.ProductID.Value,
                    humidity);

                // System configuration.
                ReadSystemConfiguration();

                // System settings.
                ReadSystemSettings();

                // System status.
                ReadSystemStatus();
                
                // Connected.
                m_log.Info(String.Format("Connected to {0}.", m_deviceInfo));
            }
            catch (Exception exc)
            {
                // Close comm channel and return closed.
                try
                {
                    commChannel.Close();
                }
                catch (Exception innerExc)
                {
                    m_log.Error(String.Format("An error occurred closing connection to device ({0}) after read inital parameters error.", commChannel), innerExc);
                }
                m_state = DeviceState.Closed;
                RaiseStateChanged();
                m_log.Error(String.Format("An error occurred reading initial parameters from device ({0}).", commChannel), exc);
                throw;
            }

            // Start the communication thread.
            m_commCloseEvent.Reset();
            m_commClosedEvent.Reset();
            m_state = DeviceState.Opened;
            RaiseStateChanged();
            Thread commThread = new Thread(this.CommThread);
            commThread.IsBackground = true;
            commThread.Priority = ThreadPriority.Lowest;
            commThread.Name = "HRV Device Communication";
            commThread.Start();
        }

        /// <summary>
        /// Closes the currently used connection to the device.
        /// </summary>
        public void Close()
        {
            Boolean stateChanged = false;

            while (true)
            {
                Boolean sleepAndTryAgain = false;

                lock (m_syncRoot)
                {
                    switch (m_state)
                    {
                        case DeviceState.Opened:
                            m_state = DeviceState.Closing;
                            stateChanged = true;
                            break;
                        case DeviceState.Opening:
                        case DeviceState.InitialParameters:
                            sleepAndTryAgain = true;
                            break;
                        case DeviceState.Closed:
                            return;
                        default:
                            break;
                    }
                }

                if (sleepAndTryAgain)
                {
                    Thread.Sleep(500);
                    continue;
                }
                else
                {
                    break;
                }
            }

            if (stateChanged)
            {
                RaiseStateChanged();
            }

            m_commCloseEvent.Set();
            if (m_commClosedEvent.WaitOne(60000) == false)
            {
                throw new TimeoutException("Timeout waiting for communication thread to run out.");
            }
        }
        #endregion // Sync methods

        #region Async methods

        /// <summary>
        /// Async equivalent of the <see cref="Open"/> method.
        /// </summary>
        /// <param name="deviceAddress">The device address to open.</param>
        /// <param name="callback"><see cref="AsyncCallback"/> method called when the asynchronous method call is completed.</param>
        /// <param name="userState">Userstate object which is passed to the callback method.</param>
        /// <returns><see cref="IAsyncResult"/> asynchronous operation handle to pass to the <see cref="EndOpen"/> method.</returns>
        public IAsyncResult BeginOpen(DeviceAddress deviceAddress, AsyncCallback callback, Object userState)
        {
            Action<DeviceAddress> self = Open;
            return self.BeginInvoke(deviceAddress, callback, userState);
        }

        /// <summary>
        /// Ends a pending async operation opening a connection to a device.
        /// </summary>
        /// <param name="asyncResult">The <see cref="IAsyncResult"/> object returned from the corresponding call to BeginOpen().</param>
        /// <exception cref="ArgumentNullException">if deviceAddress is null.</exception>
        /// <exception cref="InvalidOperationException">if the current state of the device is not State=Closed.</exception>
        /// <exception cref="NotImplementedException">if deviceAddress.Type contains a value, that does not map to a
        /// <see cref="DeviceAddress"/> creation static method.</exception>
        /// <exception cref="TimeoutException">if the communication with the device times out.</exception>
        /// <exception cref="IOException">if the connection to device ca not be opened or the initial parameters can not be read.</exception>
        public void EndOpen(IAsyncResult asyncResult)
        {
            AsyncResult rslt = (AsyncResult)asyncResult;
            Action<DeviceAddress> self = (Action<DeviceAddress>)rslt.AsyncDelegate;
            self.EndInvoke(asyncResult);
        }

        /// <summary>
        /// Async equivalent of the <see cref="Close"/> method.
        /// </summary>
        /// <param name="callback"><see cref="AsyncCallback"/> method called when the asynchronous method call is completed.</param>
        /// <param name="userState">Userstate object which is passed to the callback method.</param>
        /// <returns><see cref="IAsyncResult"/> asynchronous operation handle to pass to the <see cref="EndClose"/> method.</returns>
        public IAsyncResult BeginClose(AsyncCallback callback, Object userState)
        {
            Action self = Close;
            return self.BeginInvoke(callback, userState);
        }

        /// <summary>
        /// Ends a pending async operation. to close connection to the device.
        /// </summary>
        /// <param name="asyncResult">The <see cref="IAsyncResult"/> object returned from the corresponding call to BeginClose().</param>
        /// <exception cref="TimeoutException">if the communication thread does not stop in time.</exception>
        public void EndClose(IAsyncResult asyncResult)
        {
            AsyncResult rslt = (AsyncResult)asyncResult;
            Action self = (Action)rslt.AsyncDelegate;
            self.EndInvoke(asyncResult);
        }

        #region SaveDiagnostics

        /// <summary>
        /// Saves device diagnostics data to a file.
        /// </summary>
        /// <param name="filePath">The path to the call to save the diagnostics data to.</param>
        public void SaveDiagnostics(string filePath)
        {
            lock (m_protocol)
            {
                try
                {
                    m_protocol.RequestResponseLoggerEnabled = true;
                    m_log.Info("Diagnostics data - reading all parameters...");
                    int ccmVersion = 2;
                    if (!m_deviceInfo.IsProductVersion514)
                    {
                        ccmVersion = 1;
                    }
                    foreach (IParameter param in m_params)
                    {
                        if (ccmVersion >= param.CcmVersion)
                        {
                            m_protocol.ReadParameter(param);
                        }
                    }

                    m_log.Info("Diagnostics data - reading all trend curve entries...");
                    for (ushort index = 0; index < 336; index++)
                    {
                        m_protocol.ReadTrendCurveEntry(index);
                    }
                    m_log.Info("Diagnostics data - saving to file...");
                    m_protocol.CommunicationLogger.Save(filePath);
                    m_log.Info(String.Format("Diagnostics data successfully saved to file {0}.", filePath));
                }
                catch (Exception exc)
                {
                    m_log.Error("An error occured saving diagnostics data. to file", exc);
                    throw;
                }
                finally
                {
                    m_protocol.RequestResponseLoggerEnabled = false;
                }
            }
        }

        /// <summary>
        /// Async equivalent of the <see cref="SaveDiagnostics"/> method.
        /// </summary>
        /// <param name="filePath">The path to the call to save the diagnostics data to.</param>
        /// <param name="callback"><see cref="AsyncCallback"/> method called when the asynchronous method call is completed.</param>
        /// <param name="userState">Userstate object which is passed to the callback method.</param>
        /// <returns><see cref="IAsyncResult"/> asynchronous operation handle to pass to the <see cref="EndSaveDiagnostics"/> method.</returns>
        public IAsyncResult BeginSaveDiagnostics(string filePath, AsyncCallback callback, Object userState)
        {
            Action<string> self = SaveDiagnostics;
            return self.BeginInvoke(filePath, callback, userState);
        }

        /// <summary>
        /// Ends a pending async operation to save device diagnostics data to a file.
        /// </summary>
        /// <param name="asyncResult">The <see cref="IAsyncResult"/> object returned from the corresponding call to <see cref="BeginSaveDiagnostics"/>.</param>
        public void EndSaveDiagnostics(IAsyncResult asyncResult)
        {
            AsyncResult rslt = (AsyncResult)asyncResult;
            Action<string> self = (Action<string>)rslt.AsyncDelegate;
            self.EndInvoke(asyncResult);
        }

        #endregion // SaveDiagnostics

        /// <summary>
        /// Method to write away settings to the device, changing the <see cref="RunMode"/> to <see cref="RunMode.Away"/> for the speciffied period.
        /// </summary>
        /// <param name="newAwaySettings"><see cref="AwaySettings">Away periode</see> to write to device.</param>
        public void WriteAwaySettings(AwaySettings newAwaySettings)
        {
            Parameter<DateTime> startTimeParam = m_params.AwayStartTime;
            Parameter<DateTime> endTimeParam = m_params.AwayEndTime;

            // Write new values.
            m_protocol.WriteParameter(startTimeParam, newAwaySettings.StartTime);
            m_protocol.WriteParameter(endTimeParam, newAwaySettings.EndTime);

            // Some unit might require a little delay for their internal clock to change the state for the away period.
            Thread.Sleep(100);

            // Now re-read and check that the unit accepted the new settings.
            AwaySettings readAwaySettings = ReadAwaySettings();
            if (newAwaySettings.Equals(readAwaySettings) == false)
            {
                throw new System.IO.IOException(
                    String.Format("Device did not accept new away settings (new={0}, device={1}).", newAwaySettings, readAwaySettings));
            }
        }

        /// <summary>
        /// Async equivalent of the <see cref="WriteAwaySettings"/> method.
        /// </summary>
        /// <param name="newAwaySettings">The new awaytime to write to device.</param>
        /// <param name="callback"><see cref="AsyncCallback"/> method called when the asynchronous method call is completed.</param>
        /// <param name="userState">Userstate object which is passed to the callback method.</param>
        /// <returns><see cref="IAsyncResult"/> asynchronous operation handle to pass to the <see cref="EndWriteAwaySettings"/> method.</returns>
        public IAsyncResult BeginWriteAwaySettings(AwaySettings newAwaySettings, AsyncCallback callback, Object userState)
        {
            Action<AwaySettings> self = WriteAwaySettings;
            return self.BeginInvoke(newAwaySettings, callback, userState);
        }

        /// <summary>
        /// Ends a pending async operation writing away settings to the device.
        /// </summary>
        /// <param name="asyncResult">The <see cref="IAsyncResult"/> object returned from the corresponding call to <see cref="BeginWriteAwaySettings"/>.</param>
        public void EndWriteAwaySettings(IAsyncResult asyncResult)
        {
            AsyncResult rslt = (AsyncResult)asyncResult;
            Action<AwaySettings> self = (Action<AwaySettings>)rslt.AsyncDelegate;
            self.EndInvoke(asyncResult);
        }

        /// <summary>
        /// Method to write <see cref="RunModeSettings"/> to the device, changing Run Mode to Demand, Program or Manual.
        /// </summary>
        /// <param name="newSettings">New run mode settings to write to the device.</param>
        public void WriteRunModeSettings(RunModeSettings newSettings)
        {
            switch (newSettings.RunMode)
            {
                case RunMode.Demand:
                    // Change run mode to demand.
                    m_protocol.WriteParameter(m_params.GetParameter(1, 5138), Convert.ToByte(0));
                    break;
                case RunMode.Program:
                    // Change run mode to Program with new program number.
                    m_protocol.WriteParameter(m_params.GetParameter(1, 5536), Convert.ToByte(newSettings.ProgramNumber));
                    m_protocol.WriteParameter(m_params.GetParameter(1, 5138), Convert.ToByte(1));
                    break;
                case RunMode.Manual:
                    // Change run mode to Manual with new fan step.
                    m_protocol.WriteParameter(m_params.GetParameter(1, 5473), Convert.ToByte(newSettings.FanStep));
                    m_protocol.WriteParameter(m_params.GetParameter(1, 5138), Convert.ToByte(2));
                    break;
                default:
                    throw new ArgumentException(String.Format("Dont know how to handle run mode: {0}.", newSettings.RunMode));
            }

            // Some settings might require a little time for the device to respond to the change.
            Thread.Sleep(100);

            // Now re-read and check that the unit accepted the new settings.
            RunModeSettings state = ReadRunModeSettings();
            if (newSettings.Equals(state) == false)
            {
                throw new System.IO.IOException(
                    String.Format("Device did not accept new run mode settings (new={0}, device={1}).", newSettings, state));
            }
        }

        /// <summary>
        /// Async equivalent of the <see cref="WriteRunModeSettings"/> method.
        /// </summary>
        /// <param name="newSettings"><see cref="RunModeSettings">New run mode settings</see> to write to device.</param>
        /// <param name="callback"><see cref="AsyncCallback"/> method called when the asynchronous method call is completed.</param>
        /// <param name="userState">Userstate object which is passed to the callback method.</param>
        /// <returns><see cref="IAsyncResult"/> asynchronous operation handle to pass to the <see cref="EndWriteRunModeSettings"/> method.</returns>
        public IAsyncResult BeginWriteRunModeSettings(RunModeSettings newSettings, AsyncCallback callback, Object userState)
        {
            Action<RunModeSettings> WriteRunModeSettingsDelegate = WriteRunModeSettings;
            return WriteRunModeSettingsDelegate.BeginInvoke(newSettings, callback, userState);
        }

        /// <summary>
        /// Ends a pending async operation writing run mode settings to the device.
        /// </summary>
        /// <param name="asyncResult">The <see cref="IAsyncResult"/> object returned from the corresponding call to <see cref="BeginWriteRunModeSettings"/>.</param>
        public void EndWriteRunModeSettings(IAsyncResult asyncResult)
        {
            AsyncResult rslt = (AsyncResult)asyncResult;
            Action<RunModeSettings> WriteRunModeSettingsDelegate = (Action<RunModeSettings>)rslt.AsyncDelegate;
            WriteRunModeSettingsDelegate.EndInvoke(asyncResult);
        }

        /// <summary>
        /// Method to write <see cref="BoostSettings"/> to the device.
        /// </summary>
        /// <param name="newSettings">New boost settings to write to the device.</param>
        public void WriteBoostSettings(BoostSettings newSettings)
        {
            WriteParameterValue(1, 5891, Convert.ToByte(newSettings.MaxStep * 10));
            WriteParameterValue(1, 5425, Convert.ToByte(newSettings.Timer));
            WriteParameterValue(1, 5890, newSettings.AutoEnabled != 0);
            Thread.Sleep(100);

            // Now re-read and check that the unit accepted the new settings.
            BoostSettings state = ReadBoostSettings();
            if (newSettings.Equals(state) == false)
            {
                throw new System.IO.IOException(
                    String.Format("Device did not accept new boost settings (new={0}, device={1}).", newSettings, state));
            }
        }

        /// <summary>
        /// Async equivalent of the <see cref="WriteBoostSettings"/> method.
        /// </summary>
        /// <param name="newSettings"><see cref="BoostSettings">New boost settings</see> to write to device.</param>
        /// <param name="callback"><see cref="AsyncCallback"/> method called when the asynchronous method call is completed.</param>
        /// <param name="userState">Userstate object which is passed to the callback method.</param>
        /// <returns><see cref="IAsyncResult"/> asynchronous operation handle to pass to the <see cref="EndWriteBoostSettings"/> method.</returns>
        public IAsyncResult BeginWriteBoostSettings(BoostSettings newSettings, AsyncCallback callback, Object userState)
        {
            Action<BoostSettings> WriteBoostSettingsDelegate = WriteBoostSettings;
            return WriteBoostSettingsDelegate.BeginInvoke(newSettings, callback, userState);
        }

        /// <summary>
        /// Ends a pending async operation writing boost settings to the device.
        /// </summary>
        /// <param name="asyncResult">The <see cref="IAsyncResult"/> object returned from the corresponding call to <see cref="BeginWriteBoostSettings"/>.</param>
        public void EndWriteBoostSettings(IAsyncResult asyncResult)
        {
            AsyncResult rslt = (AsyncResult)asyncResult;
            Action<BoostSettings> self = (Action<BoostSettings>)rslt.AsyncDelegate;
            self.EndInvoke(asyncResult);
        }

        /// <summary>
        /// Method to write <see cref="BypassSettings"/> to the device.
        /// </summary>
        /// <param name="newSettings">New bypass settings to write to the device.</param>
        public void WriteBypassSettings(BypassSettings newSettings)
        {
            m_sysSettings.Bypass.SetValue(new BypassSettings(
                Convert.ToInt32(Converter.TemperatureToDouble(ReadParameterValue<Int16>(1, 769))),
                Convert.ToInt32(Converter.TemperatureToDouble(ReadParameterValue<Int16>(1, 5219))),
                ReadParameterValue<Byte>(1, 5218),
                ((ReadParameterValue<Boolean>(1, 5894) == false ) ? OnOffStatus.On : OnOffStatus.Off)));

            WriteParameterValue(1, 769, Converter.TemperatureToShort(newSettings.RoomTemperature));
            WriteParameterValue(1, 5219, Converter.TemperatureToShort(newSettings.OutdoorTemperature));
            WriteParameterValue(1, 5218, Convert.ToByte(newSettings.Timer));
            WriteParameterValue(1, 5894, newSettings.AutoEnabled != 0);
            Thread.Sleep(100);

            // Now re-read and check that the unit accepted the new settings.
            BypassSettings state = ReadBypassSettings();
            if (newSettings.Equals(state) == false)
            {
                throw new System.IO.IOException(
                    String.Format("Device did not accept new bypass settings (new={0}, device={1}).", newSettings, state));
            }
        }

        /// <summary>
        /// Async equivalent of the <see cref="WriteBypassSettings"/> method.
        /// </summary>
        /// <param name="newSettings"><see cref="BypassSettings">New bypass settings</see> to write to device.</param>
        /// <param name="callback"><see cref="AsyncCallback"/> method called when the asynchronous method call is completed.</param>
        /// <param name="userState">Userstate object which is passed to the callback method.</param>
        /// <returns><see cref="IAsyncResult"/> asynchronous operation handle to pass to the <see cref="EndWriteBypassSettings"/> method.</returns>
        public IAsyncResult BeginWriteBypassSettings(BypassSettings newSettings, AsyncCallback callback, Object userState)
        {
            Action<BypassSettings> WriteBypassSettingsDelegate = WriteBypassSettings;
            return WriteBypassSettingsDelegate.BeginInvoke(newSettings, callback, userState);
        }

        /// <summary>
        /// Ends a pending async operation writing bypass settings to the device.
        /// </summary>
        /// <param name="asyncResult">The <see cref="IAsyncResult"/> object returned from the corresponding call to <see cref="BeginWriteBypassSettings"/>.</param>
        public void EndWriteBypassSettings(IAsyncResult asyncResult)
        {
            AsyncResult rslt = (AsyncResult)asyncResult;
            Action<BypassSettings> WriteBypassSettingsDelegate = (Action<BypassSettings>)rslt.AsyncDelegate;
            WriteBypassSettingsDelegate.EndInvoke(asyncResult);
        }

        /// <summary>
        /// Method to write boolean based setting to the device.
        /// </summary>
        /// <param name="setting">Specifies what setting to write, see <see cref="BooleanSetting"/>.</param>
        /// <param name="on"><c>true</c> to turn setting On, <c>false</c> to turn setting Off.</param>
        /// <notes>
        /// For bypass the value true represent bypass is turn on, on devices that don't support turn off bypass (ventYlight 150R and EC 150G)
        /// the value true represent bypass turned to auto (maybe shown as On...). Value false then indicate bypass is turn to Off.
        /// </notes>
        public void WriteBooleanSetting(BooleanSetting setting, Boolean on)
        {
            switch (setting)
            {
                case BooleanSetting.Boost:
                    WriteParameterValue(1, 5424, on);
                    break;
                case BooleanSetting.Bypass:
                    WriteParameterValue(1, 5216, on);
                    break;
                case BooleanSetting.NightCooling:
                    WriteParameterValue(1, 5489, on);
                    break;
                default:
                    throw new ArgumentException(String.Format("Dont know how to handle setting: {0}.", setting));
            }

            // Some settings might require a little time for the device to respond to the change.
            Thread.Sleep(100);

            // Check that the device accepted setting.
            Boolean state;
            switch (setting)
            {
                case BooleanSetting.Boost:
                    ReadBoostSettings();
                    state = m_params.GetValue<Boolean>(1, 5424);
                    if (on != state)
                    {
                        throw new System.IO.IOException(
                            String.Format("Device did not accept new boost setting (new={0}, device={1}).", on, state));
                    }
                    break;
                case BooleanSetting.Bypass:
                    ReadBypassSettings();
                    // ReadBypassSettings reads the bypass where the device version keeps it.
                    state = (m_sysSettings.BypassStatus.Value == OnOffStatus.On);
                    if (on != state)
                    {
                        throw new System.IO.IOException(
                            String.Format("Device did not accept new bypass setting (new={0}, device={1}).", on, state));
                    }
                    break;
                case BooleanSetting.NightCooling:
                    ReadCoolingSetting();
                    state = m_params.GetValue<Boolean>(1, 5489);
                    if (on != state)
                    {
                        throw new System.IO.IOException(
                            String.Format("Device did not accept new cooling setting (new={0}, device={1}).", on, state));
                    }
                    break;
            }
        }

        /// <summary>
        /// Async equivalent of the <see cref="WriteBooleanSetting"/> method.
        /// </summary>
        /// <param name="setting">Specifies what setting to write, see <see cref="BooleanSetting"/>.</param>
        /// <param name="on"><c>true</c> to turn setting On, <c>false</c> to turn setting Off.</param>
        /// <param name="callback"><see cref="AsyncCallback"/> method called when the asynchronous method call is completed.</param>
        /// <param name="userState">Userstate object which is passed to the callback method.</param>
        /// <returns><see cref="IAsyncResult"/> asynchronous operation handle to pass to the <see cref="EndWriteBooleanSetting"/> method.</returns>
        public IAsyncResult BeginWriteBooleanSetting(BooleanSetting setting, Boolean on, AsyncCallback callback, Object userState)
        {
            Action<BooleanSetting, Boolean> WriteBypassSettingsDelegate = WriteBooleanSetting;
            return WriteBypassSettingsDelegate.BeginInvoke(setting, on, callback, userState);
        }

        /// <summary>
        /// Ends a pending async operation writing a boolean setting to the device.
        /// </summary>
        /// <param name="asyncResult">The <see cref="IAsyncResult"/> object returned from the corresponding call to <see cref="BeginWriteBooleanSetting"/>.</param>
        public void EndWriteBooleanSetting(IAsyncResult asyncResult)
        {
            AsyncResult rslt = (AsyncResult)asyncResult;
            Action<BooleanSetting, Boolean> WriteBooleanSettingDelegate = (Action<BooleanSetting, Boolean>)rslt.AsyncDelegate;
            WriteBooleanSettingDelegate.EndInvoke(asyncResult);
        }
        
        /// <summary>
        /// Method to write thermal controller temperature target to the device.
        /// </summary>
        /// <param name="setting">Specifies what setting to write, see <see cref="TemperatureSetting"/>.</param>
        /// <param name="newTemperature">New temperature value in degrees celsius (°C).</param>
        public void WriteTemperatureSetting(TemperatureSetting setting, Double newTemperature)
        {
            Int16 temperature = Converter.TemperatureToShort(newTemperature);
            switch (setting)
            {
                case TemperatureSetting.Room:
                    m_protocol.WriteParameter(m_params.GetParameter(1, 769), temperature);
                    break;
                case TemperatureSetting.Supply:
                    m_protocol.WriteParameter(m_params.GetParameter(1, 5522), temperature);                    
                    break;
                default:
                    throw new ArgumentException(String.Format("Dont know how to handle setting: {0}.", setting));
            }

            // Some settings might require a little time for the device to respond to the change.
            Thread.Sleep(100);

            // Read setting from device and check equals new value.
            ReadTemperatureSettings();
            Int16 state;
            switch (setting)
            {
                case TemperatureSetting.Room:
                    state = m_params.GetValue<Int16>(1, 769);
                    if (temperature != state)
                    {
                        throw new System.IO.IOException(
                            String.Format("Device did not accept new room temperature setting (new={0}, device={1}).", temperature, state));
                    }
                    break;
                case TemperatureSetting.Supply:
                    state = m_params.GetValue<Int16>(1, 5522);
                    if (temperature != state)
                    {
                        throw new System.IO.IOException(
                            String.Format("Device did not accept new supply temperature setting (new={0}, device={1}).", temperature, state));
                    }                  
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// Async equivalent of the <see cref="WriteTemperatureSetting"/> method.
        /// </summary>
        /// <param name="setting">Specifies what setting to write, see <see cref="TemperatureSetting"/>.</param>
        /// <param name="newTemperature">New temperaturen value in degrees celsius (°C).</param>
        /// <param name="callback"><see cref="AsyncCallback"/> method called when the asynchronous method call is completed.</param>
        /// <param name="userState">Userstate object which is passed to the callback method.</param>
        /// <returns><see cref="IAsyncResult"/> asynchronous operation handle to pass to the <see cref="EndWriteTemperatureSetting"/> method.</returns>
        public IAsyncResult BeginWriteTemperatureSetting(TemperatureSetting setting, Double newTemperature, AsyncCallback callback, Object userState)
        {
            Action<TemperatureSetting, double> WriteTemperatureSettingDelegate = WriteTemperatureSetting;
            return WriteTemperatureSettingDelegate.BeginInvoke(setting, newTemperature, callback, userState);
        }

        /// <summary>
        /// Ends a pending async operation writing temperature settings to the device.
        /// </summary>
        /// <param name="asyncResult">The <see cref="IAsyncResult"/> object returned from the corresponding call to <see cref="BeginWriteTemperatureSetting"/>.</param>
        public void EndWriteTemperatureSetting(IAsyncResult asyncResult)
        {
            AsyncResult rslt = (AsyncResult)asyncResult;
            Action<TemperatureSetting, double> WriteTemperatureSettingDelegate = (Action<TemperatureSetting, double>)rslt.AsyncDelegate;
            WriteTemperatureSettingDelegate.EndInvoke(asyncResult);
        }
        
        /// <summary>
        /// Method to write <see cref="WeekProfile"/> to the device.
        /// </summary>
        /// <param name="weekday">true if weekday profile, false if weekend profile.</param>
        /// <param name="newProfile">New week profile to write to the device.</param>
        /// <param name="changeRunMode">Indicate if device should be changed to program mode 6 for the new profile to take effect.</param>
        public void WriteWeekProfileSettings(Boolean weekday, WeekProfile newProfile, Boolean changeRunMode)
        {
            UInt16 parameterNumber = weekday ? (UInt16)0x1700 : (UInt16)0x1701;

            Int32 percentage;
            Byte[] values = new Byte[24];

            for (Int32 hour = 0; hour < 24; hour++)
            {
                percentage = newProfile.GetPercentage(hour);
                if (percentage >= 0 && percentage <= 100)
                {
                    values[hour] = Convert.ToByte(percentage);
                }
                else
                {
                    throw new ArgumentOutOfRangeException("newProfile", String.Format("Percentage value for hour {0} invalid: {1}.", hour, percentage));
                }
            }

            WriteParameterValue(6, parameterNumber, values);

            if (changeRunMode == true)
            {
                WriteParameterValue<Byte>(1, 5536, (Byte)6);
                WriteParameterValue<Byte>(1, 5138, (Byte)1);
            }

            // Some settings might require a little time for the device to respond to the change.
            Thread.Sleep(100);

            // Now re-read and check that the unit accepted the new settings.
            WeekProfile state;
            if (weekday)
            {
                state = ReadWeekdayProfile();
            }
            else
            {
                state = ReadWeekendProfile();
            }

            if (newProfile.Equals(state) == false)
            {
                throw new System.IO.IOException(
                    String.Format("Device did not accept new week profile (new={0}, device={1}).", newProfile, state));
            }

            if (changeRunMode)
            {
                // Check run mode.
                RunModeSettings runModeSettings = ReadRunModeSettings();
                if (runModeSettings.RunMode != RunMode.Program || runModeSettings.ProgramNumber != (Byte)6)
                {
                    throw new System.IO.IOException(
                        String.Format("Device did not accept changing to program mode: {0}.", runModeSettings));
                }
            }
        }

        /// <summary>
        /// Async equivalent of the <see cref="WriteWeekProfileSettings"/> method.
        /// </summary>
        /// <param name="weekday">true if weekday profile, false if weekend profile.</param>
        /// <param name="newProfile">New week profile to write to the device.</param>
        /// <param name="changeRunMode">Indicate if device should be changed to program mode 6 for the new profile to take effect.</param>
        /// <param name="callback"><see cref="AsyncCallback"/> method called when the asynchronous method call is completed.</param>
        /// <param name="userState">Userstate object which is passed to the callback method.</param>
        /// <returns><see cref="IAsyncResult"/> asynchronous operation handle to pass to the <see cref="EndWriteWeekProfileSettings"/> method.</returns>
        public IAsyncResult BeginWriteWeekProfileSettings(Boolean weekday, WeekProfile newProfile, Boolean changeRunMode, AsyncCallback callback, Object userState)
        {
            Action<Boolean, WeekProfile, Boolean> WriteWeekProfileSettingsDelegate = WriteWeekProfileSettings;
            return WriteWeekProfileSettingsDelegate.BeginInvoke(weekday, newProfile, changeRunMode, callback, userState);
        }

        /// <summary>
        /// Ends a pending async operation writing week profile settings to the device.
        /// </summary>
        /// <param name="asyncResult">The <see cref="IAsyncResult"/> object returned from the corresponding call to <see cref="BeginWriteWeekProfileSettings"/>.</param>
        public void EndWriteWeekProfileSettings(IAsyncResult asyncResult)
        {
            AsyncResult rslt = (AsyncResult)asyncResult;
            Action<Boolean, WeekProfile, Boolean> WriteWeekProfileSettingsDelegate = (Action<Boolean, WeekProfile, Boolean>)rslt.AsyncDelegate;
            WriteWeekProfileSettingsDelegate.EndInvoke(asyncResult);
        }

        /// <summary>
        /// Method to read the current device alarm log.
        /// </summary>
        public IList<AlarmLogEntry> ReadAlarmLog()
        {
            IList<AlarmLogEntry> alarmLog = new List<AlarmLogEntry>();
            for (int i = 0; i < 10; i++)
            {
                Byte[] timestamp = ReadParameterValue<Byte[]>(6, (UInt16)((UInt16)0x1760 + i));
                Boolean entryContainsValues = false;
                foreach (Byte b in timestamp)
                {
                    if (b != 0)
                    {
                        entryContainsValues = true; 
                        break; 
                    }
                }

                if (entryContainsValues)
                {
                    Int32 year = timestamp[0];
                    Int32 month = timestamp[1];
                    Byte seconds = timestamp[2];
                    Byte minutes = timestamp[3];
                    Byte hours = timestamp[4];
                    Byte day = timestamp[5];
                    Byte zmonth = timestamp[6];
                    Byte zyear = timestamp[7];

                    Byte sign1 = Convert.ToByte(hours & 0x1f);
                    Byte sign2 = Convert.ToByte(day & 0x1f);
                    DateTime alarmTime;
                    if (zmonth != 0 && sign2 != 0)
                    {
                        alarmTime = new DateTime(zyear + 2000, zmonth, sign2, sign1, minutes, seconds);
                    }
                    else
                    {
                        alarmTime = DateTime.MinValue;
                    }
                    alarmLog.Add(new AlarmLogEntry(month, year, alarmTime));
                }
            }

            return alarmLog;
        }

        /// <summary>
        /// Async equivalent of the <see cref="ReadAlarmLog"/> method.
        /// </summary>
        /// <param name="callback"><see cref="AsyncCallback"/> method called when the asynchronous method call is completed.</param>
        /// <param name="userState">Userstate object which is passed to the callback method.</param>
        /// <returns><see cref="IAsyncResult"/> asynchronous operation handle to pass to the <see cref="EndReadAlarmLog"/> method.</returns>
        public IAsyncResult BeginReadAlarmLog(AsyncCallback callback, Object userState)
        {
            ReadAlarmLogDelegate self = ReadAlarmLog;
            return self.BeginInvoke(callback, userState);
        }

        /// <summary>
        /// Ends a pending async operation reading alarmlog settings from the device.
        /// </summary>
        /// <param name="asyncResult">The <see cref="IAsyncResult"/> object returned from the corresponding call to <see cref="BeginReadAlarmLog"/>.</param>
        public IList<AlarmLogEntry> EndReadAlarmLog(IAsyncResult asyncResult)
        {
            AsyncResult rslt = (AsyncResult)asyncResult;
            ReadAlarmLogDelegate self = (ReadAlarmLogDelegate)rslt.AsyncDelegate;
            return self.EndInvoke(asyncResult);
        }

        private delegate IList<AlarmLogEntry> ReadAlarmLogDelegate();
        #endregion // Async methods

        #region ZWave Functions

        /// <summary>
        /// Indicates if a specific Z-Wave Function can be executed by calling the <see cref="ExecuteZWaveFunction"/> and or the
        /// <see cref="BeginExecuteZWaveFunction"/> methods.
        /// </summary>
        /// <param name="function">The function to check if can be executed.</param>
        public Boolean CanExecuteZWaveFunction(ZWaveFunctions function)
        {
            switch (function)
            {
                case ZWaveFunctions.ConnectCCMTo3PartyController:
                case ZWaveFunctions.DisconnectCCMFrom3PartyController:
                case ZWaveFunctions.ReceiveControllerShift:
                    return m_sysStatus.AirDialCount.Value == 0;

                default:
                    return true;
            }
        }

        /// <summary>
        /// Execute a specific Z-Wave Function aka communication channel assignment.
        /// </summary>
        /// <param name="function">The function to execute.</param>
        /// <remarks>
        /// NOTE: Some Z-Wave Functions cannot be executed when a AirDial is currently bound to the thermal controller, in that situation an
        /// exception is thrown, the function can then be executed by removing the AirDial binding and then calling (Begin)ExecuteZWaveFunction() again.
        /// </remarks>
        /// <exception cref="InvalidOperationException">if the specific function cannot currently be executed.</exception>
        public void ExecuteZWaveFunction(ZWaveFunctions function)
        {
            switch (function)
            {
                case ZWaveFunctions.Connect3PartyDevice:
                    WriteParameterValue((byte)6, (ushort)0x1740, (byte)0x30);
                    break;

                case ZWaveFunctions.Disconnect3PartyDevice:
                    WriteParameterValue((byte)6, (ushort)0x1740, (byte)0x50);
                    break;

                case ZWaveFunctions.ConnectCCMTo3PartyController:
                    if (m_sysStatus.AirDialCount.Value > 0)
                    {
                        throw new InvalidOperationException(String.Format("Cannot execute function {0} when an AirDial is bound.", function));
                    }
                    WriteParameterValue((byte)6, (ushort)0x1740, (byte)0x20);
                    break;

                case ZWaveFunctions.DisconnectCCMFrom3PartyController:
                    if (m_sysStatus.AirDialCount.Value > 0)
                    {
                        throw new InvalidOperationException(String.Format("Cannot execute function {0} when an AirDial is bound.", function));
                    }
                    WriteParameterValue((byte)6, (ushort)0x1740, (byte)0x40);
                    break;

                case ZWaveFunctions.BroadcastNodeInformation:
                    WriteParameterValue((byte)6, (ushort)0x1740, (byte)0x60);
                    break;

                case ZWaveFunctions.ReceiveControllerShift:
                    if (m_sysStatus.AirDialCount.Value > 0)
                    {
                        throw new InvalidOperationException(String.Format("Cannot execute function {0} when an AirDial is bound.", function));
                    }
                    WriteParameterValue((byte)6, (ushort)0x1740, (byte)0x61);
                    break;

                default:
                    throw new ArgumentException(string.Format("Unknown function: {0}.", function), "function");
            }
        }

        /// <summary>
        /// Async equivalent of the <see cref="ExecuteZWaveFunction"/> method.
        /// </summary>
        /// <param name="function">The Z-Wave function to execute.</param>
        /// <param name="callback"><see cref="AsyncCallback"/> method called when the asynchronous method call is completed.</param>
        /// <param name="userState">Userstate object which is passed to the callback method.</param>
        /// <returns><see cref="IAsyncResult"/> asynchronous operation handle to pass to the <see cref="EndExecuteZWaveFunction"/> method.</returns>
        /// <exception cref="InvalidOperationException">if the specific function cannot currently be executed.</exception>
        public IAsyncResult BeginExecuteZWaveFunction(ZWaveFunctions function, AsyncCallback callback, Object userState)
        {
            Action<ZWaveFunctions> self = ExecuteZWaveFunction;
            return self.BeginInvoke(function, callback, userState);
        }

        /// <summary>
        /// Ends a pending async operation executing a Z-Wave Function on the device.
        /// </summary>
        /// <param name="asyncResult">The <see cref="IAsyncResult"/> object returned from the corresponding call to <see cref="BeginExecuteZWaveFunction"/>.</param>
        /// <exception cref="InvalidOperationException">if the specific function cannot currently be executed.</exception>
        public void EndExecuteZWaveFunction(IAsyncResult asyncResult)
        {
            AsyncResult rslt = (AsyncResult)asyncResult;
            Action<ZWaveFunctions> self = (Action<ZWaveFunctions>)rslt.AsyncDelegate;
            self.EndInvoke(asyncResult);
        }

        #endregion // ZWave Functions

        #region Heating Surface Enrollment

        /// <summary>
        /// Enroll a newly detected heating surface.
        /// </summary>
        public void EnrollHeatingSurface()
        {
            if (CanEnrollHeatingSurface())
            {
                m_enrollHeatingSurface = true;
            }
        }

        /// <summary>
        /// Indicates if a heating surface enrollment can be performed.
        /// </summary>
        public Boolean CanEnrollHeatingSurface()
        {
            switch (m_sysStatus.HeatingSurfaceEnrollmentState.Value)
            {
                case HeatingSurfaceEnrollmentStates.GeothermalSurfaceFound:
                case HeatingSurfaceEnrollmentStates.ElectricPreHeaterFound:
                case HeatingSurfaceEnrollmentStates.ElectricAfterHeaterFound:
                case HeatingSurfaceEnrollmentStates.WaterAfterHeaterFound:
                    return (m_enrollHeatingSurface) ? false : true;
                case HeatingSurfaceEnrollmentStates.ElectricAfterHeaterInProgress:
                default:
                    return false;
            }
        }
        
        /// <summary>
        /// Simulate a heating surface enrollment.
        /// </summary>
        /// <param name="state">
        /// The heating surface to simulate with enrollment states GeothermalSurfaceFound, ElectricPreHeaterFound, ElectricAfterHeaterFound or
        /// WaterAfterHeaterFound.
        /// </param>
        public void SimulateHeatingSurfaceEnrollment(HeatingSurfaceEnrollmentStates state)
        {
            if (State != DeviceState.Opened)
            {
                throw new InvalidOperationException(String.Format("Cannot simulate heating surface enrollment in driver state {0}.", State));
            }
            ushort currentAlarmCode = ReadParameterValue<ushort>(1, 1008);
            switch (state)
            {
                case HeatingSurfaceEnrollmentStates.GeothermalSurfaceFound:
                    WriteParameterValue(6, 0x1712, (byte)1);
                    break;
                case HeatingSurfaceEnrollmentStates.ElectricAfterHeaterFound:
                    WriteParameterValue(6, 0x1717, (byte)1);
                    break;
                case HeatingSurfaceEnrollmentStates.WaterAfterHeaterFound:
                    WriteParameterValue(6, 0x1718, (byte)1);
                    break;
                case HeatingSurfaceEnrollmentStates.ElectricPreHeaterFound:
                    WriteParameterValue(6, 0x1716, (byte)1);
                    break;
                default:
                    throw new ArgumentException("Must be one of the Found states.", "state");
            }
        }

        /// <summary>
        /// Async equivalent of the <see cref="SimulateHeatingSurfaceEnrollment"/> method.
        /// </summary>
        /// <param name="state">The heating surface to simulate with enrollment states <see cref="HeatingSurfaceEnrollmentStates.GeothermalSurfaceFound"/>, <see cref="HeatingSurfaceEnrollmentStates.ElectricPreHeaterFound"/>,
        /// <see cref="HeatingSurfaceEnrollmentStates.ElectricAfterHeaterFound"/> or <see cref="HeatingSurfaceEnrollmentStates.WaterAfterHeaterFound"/>.</param>
        /// <param name="callback"><see cref="AsyncCallback"/> method called when the asynchronous method call is completed.</param>
        /// <param name="userState">Userstate object which is passed to the callback method.</param>
        /// <returns><see cref="IAsyncResult"/> asynchronous operation handle to pass to the <see cref="EndSimulateHeatingSurfaceEnrollment"/> method.</returns>
        public IAsyncResult BeginSimulateHeatingSurfaceEnrollment(HeatingSurfaceEnrollmentStates state, AsyncCallback callback, Object userState)
        {
            Action<HeatingSurfaceEnrollmentStates> self = SimulateHeatingSurfaceEnrollment;
            return self.BeginInvoke(state, callback, userState);
        }

        /// <summary>
        /// Ends a pending async operation simulating a heating surface enrollment.
        /// </summary>
        /// <param name="asyncResult">The <see cref="IAsyncResult"/> object returned from the corresponding call to BeginSimulateHeatingSurfaceEnrollment().</param>
        public void EndSimulateHeatingSurfaceEnrollment(IAsyncResult asyncResult)
        {
            AsyncResult rslt = (AsyncResult)asyncResult;
            Action<HeatingSurfaceEnrollmentStates> self = (Action<HeatingSurfaceEnrollmentStates>)rslt.AsyncDelegate;
            self.EndInvoke(asyncResult);
        }

        #endregion // Heating Surface Enrollment

        #region Non public methods

        internal DeviceInfo GetDeviceInfo(DeviceAddress deviceAddress)
        {
            if (deviceAddress == null)
            {
                throw new ArgumentNullException("deviceAddress");
            }

            ICommChannel commChannel = null;

            // Create CommChannel object defined by deviceAddress.
            switch (deviceAddress.Type)
            {
                case DeviceAddressType.USB:
                    commChannel = new USBHIDCommChannel();
                    ((USBHIDCommChannel)commChannel).DeviceDescriptor = deviceAddress.USBHIDDescriptor;
                    break;

                case DeviceAddressType.IPAddress:
                    commChannel = new TcpClientCommChannel();
                    ((TcpClientCommChannel)commChannel).RemoteHost = deviceAddress.IPAddress.ToString();
                    ((TcpClientCommChannel)commChannel).RemotePort = 30046;
                    break;

                case DeviceAddressType.FilePath:
                    commChannel = new FileCommChannel(deviceAddress.FilePath);
                    break;

                default:
                    throw new NotImplementedException(string.Format("Unknown device address type {0}.", deviceAddress.Type));
            }
            commChannel.WriteTimeout = 1000;
            commChannel.ReadTimeout = 1000;

            // Open connection to device.
            try
            {
                commChannel.Open();
                Protocol protocol = new Protocol(commChannel, 1);

                // Read initial parameters from device.
                protocol.ReadParameter(m_params.CCMRevision);
                protocol.ReadParameter(m_params.CCMSerialNumber);
                protocol.ReadParameter(m_params.UnitID);
                protocol.ReadParameter(m_params.UnitHardwareRevision);
                protocol.ReadParameter(m_params.UnitSoftwareRevision);
                protocol.ReadParameter(m_params.UnitSerialNumberHi);
                protocol.ReadParameter(m_params.UnitSerialNumberLo);
                protocol.ReadParameter(m_params.HasAlarm);
                protocol.ReadParameter(m_params.ProductID);

                Boolean hasAlarm = (m_params.HasAlarm.Value != 0);

                // Read humidity alarm.
                protocol.ReadParameter(m_params.Humidity); // Optional
                var humidity = 0; 
                if (m_params.Humidity.Value > 0)
                {
                    humidity = Convert.ToInt32(Converter.HumidityToDouble(m_params.Humidity.Value));
                    if (humidity > HumidityAlarmLimit)
                    {
                        hasAlarm = true;
                    }
                }

                DeviceInfo deviceInfo = new DeviceInfo();
                deviceInfo.Update(
                    deviceAddress,
                    m_params.CCMRevision.Value,
                    m_params.CCMSerialNumber.Value,
                    m_params.UnitID.Value,
                    m_params.UnitHardwareRevision.Value,
                    m_params.UnitSoftwareRevision.Value,
                    Convert.ToUInt32(m_params.UnitSerialNumberHi.Value << 16 | m_params.UnitSerialNumberLo.Value),
                    hasAlarm,
                    m_params.ProductID.Value, 
                    humidity);
                m_log.Debug(String.Format("Device found {0}.", deviceInfo));

                return deviceInfo;
            }
            catch (Exception exc)
            {
                m_log.Error(String.Format("An error occurred reading device info parameters from device ({0}).", commChannel), exc);
                throw;
            }
            finally
            {
                // Close comm channel and return closed.
                try
                {
                    commChannel.Close();
                }
                catch (Exception innerExc)
                {
                    m_log.Error(String.Format("An error occurred closing connection to device ({0}) after read device info parameters error.", commChannel), innerExc);
                }
            }
        }

        /// <summary>
        /// Read a device parameter and store the value.
        /// </summary>
        /// <remarks>
        /// For product version 5.14 devices some generically specified parameter values (Bypass and Humidity) are not read here.
        /// </remarks>
        private void ReadParameter(Byte endpoint, UInt16 number)
        {
            // Note: Bypass and Humidity are ignored for version 514 devices.
            if (m_deviceInfo.IsProductVersion514)
            {
                if ((endpoint == (Byte)0) && (number == (UInt16)0x1460))
                {
                    return;
                }
                else if ((endpoint == (Byte)1) && (number == (UInt16)0x1460))
                {
                    return;
                }
                else if ((endpoint == (Byte)2) && (number == (UInt16)0x1460))
                {
                    return;
                }
                else if ((endpoint == (Byte)3) && (number == (UInt16)0x1460))
                {
                    return;
                }
                else if ((endpoint == (Byte)4) && (number == (UInt16)0x1460))
                {
                    return;
                }
                else if ((endpoint == (Byte)1) && (number == (UInt16)0x1467))
                {
                    return;
                }
                else if ((endpoint == (Byte)2) && (number == (UInt16)0x1467))
                {
                    return;
                }
                else if ((endpoint == (Byte)3) && (number == (UInt16)0x1467))
                {
                    return;
                }
            }

            m_protocol.ReadParameter(m_params.GetParameter(endpoint, number));
        }

        /// <summary>
        /// Read a device parameter, store and return value.
        /// </summary>
        private TValue ReadParameterValue<TValue>(Byte endpoint, UInt16 number)
        {
            ReadParameter(endpoint, number);
            return m_params.GetValue<TValue>(endpoint, number);
        }

        /// <summary>
        /// Write value to a device parameter.
        /// </summary>
        private void WriteParameterValue<TValue>(Byte endpoint, UInt16 number, TValue value)
        {
            m_protocol.WriteParameter(
                m_params.GetParameter(endpoint, number),
                value);
        }
        
        private void ReadParameterAndUpdateDataPoint(Parameter<Int16> parameter, DoubleDataPoint dataPoint)
        {
            m_protocol.ReadParameter(parameter);
            if (parameter.Value != Int16.MinValue)
            {
                dataPoint.SetValue(Converter.TemperatureToDouble(parameter.Value));
            }
            else
            {
                dataPoint.Reset();
            }
        }

        private void ReadAirDialSystemStatus()
        {
            Int32 airDialCount = 0; 
            Int32 airDialTempCount = 0;
            Double totalRoomTemp = 0;
            Byte lowestAirDialBatteryIndication = 255;
            for (Int32 i = 0; i < m_params.AirDialBindingEntries.Length; i++)
            {
                // Read binding entry.
                m_protocol.ReadParameter(m_params.AirDialBindingEntries[i]);

                // Read room temperature and battery level if the channel is an AirDial.
                m_protocol.ReadParameter(m_params.AirDialRoomTemperatures[i]);
                m_protocol.ReadParameter(m_params.AirDialBatteryIndications[i]);

                // Calculate status.
                if (m_params.AirDialBindingEntries[i].Value.DivisionID == 7 &&
                    m_params.AirDialBindingEntries[i].Value.BrandID == 0 &&
                    m_params.AirDialBindingEntries[i].Value.ProductID == 768)
                {
                    if (m_params.AirDialBindingEntries[i].Value.BindingContext != 255)
                    {
                        airDialCount++;
                        if (m_params.AirDialRoomTemperatures[i].Value != Int16.MinValue)
                        {
                            airDialTempCount++;
                            totalRoomTemp += Converter.TemperatureToDouble(m_params.AirDialRoomTemperatures[i].Value);
                        }

                        // Get lowest battery level, but disregard numbers > 100 (0xe1 - 0xfe are special states and 0xff equals N/A).
                        Byte battery = m_params.AirDialBatteryIndications[i].Value;
                        if (battery > 100)
                        {
                            battery = 0;
                        }
                        if (battery < lowestAirDialBatteryIndication)
                        {
                            lowestAirDialBatteryIndication = battery;
                        }
                    }
                }
            }

            m_sysStatus.AirDialCount.SetValue(airDialCount);
            if (airDialTempCount > 1)
            {
                totalRoomTemp = (totalRoomTemp / airDialTempCount); 
            }

            if (airDialTempCount > 0)
            {
                m_sysStatus.RoomTemperature.SetValue(totalRoomTemp);
            }
            else if (m_deviceInfo.IsProductVersion514)
            { 
                // If a version 0x0514 device does not report connected Air Dial(s) then it reports room temperature directly, but still indexed as an Air Dial!
                totalRoomTemp += Converter.TemperatureToDouble(m_params.AirDialRoomTemperatures[0].Value);
                m_sysStatus.RoomTemperature.SetValue(totalRoomTemp);
            }
            else
            {
                m_sysStatus.RoomTemperature.Reset();
            }
            if (lowestAirDialBatteryIndication != 255)
            {
                m_sysStatus.RemainingBatteryLife.SetValue(lowestAirDialBatteryIndication);
            }
            else
            {
                m_sysStatus.RemainingBatteryLife.Reset();
            }
        }

        private RunMode ReadRunModeStatus()
        {
            ReadParameter(1, 5138);
            switch (m_params.GetParameter<Byte>(1, 5138).Value)
            {
                case 0:
                    m_sysStatus.RunMode.SetValue(RunMode.Demand);
                    break;
                case 1:
                    m_sysStatus.RunMode.SetValue(RunMode.Program);
                    break;
                case 2:
                    m_sysStatus.RunMode.SetValue(RunMode.Manual);
                    break;
                default:
                    m_sysStatus.RunMode.SetValue(RunMode.Unknown);
                    break;
            }
            return m_sysStatus.RunMode.Value;
        }

        private void HandleHeatingSurfaceEnrollment()
        {
            UInt16 currentAlarmCode = ReadParameterValue<UInt16>(1, 1008);
            switch (currentAlarmCode)
            {
                case 0x4001:
                    m_sysStatus.HeatingSurfaceEnrollmentState.SetValue(HeatingSurfaceEnrollmentStates.GeothermalSurfaceFound);
                    if (m_enrollHeatingSurface)
                    {
                        WriteParameterValue(1, 1009, currentAlarmCode);
                    }
                    break;

                case 0x4008:
                    m_sysStatus.HeatingSurfaceEnrollmentState.SetValue(HeatingSurfaceEnrollmentStates.ElectricPreHeaterFound);
                    if (m_enrollHeatingSurface)
                    {
                        WriteParameterValue(1, 1009, currentAlarmCode);
                    }
                    break;

                case 0x4010:
                    m_sysStatus.HeatingSurfaceEnrollmentState.SetValue(HeatingSurfaceEnrollmentStates.ElectricAfterHeaterFound);
                    if (m_enrollHeatingSurface)
                    {
                        WriteParameterValue(1, 1009, currentAlarmCode);
                    }
                    break;

                case 0x4011:
                    m_sysStatus.HeatingSurfaceEnrollmentState.SetValue(HeatingSurfaceEnrollmentStates.ElectricAfterHeaterInProgress);
                    WriteParameterValue(1, 1009, currentAlarmCode);
                    break;

                case 0x4020:
                    m_sysStatus.HeatingSurfaceEnrollmentState.SetValue(HeatingSurfaceEnrollmentStates.WaterAfterHeaterFound);
                    if (m_enrollHeatingSurface)
                    {
                        WriteParameterValue(1, 1009, currentAlarmCode);
                    }
                    break;

                case 0x4021:
                case 0x4022:
                    m_sysStatus.HeatingSurfaceEnrollmentState.SetValue(HeatingSurfaceEnrollmentStates.WaterAfterHeaterInProgress);
                    WriteParameterValue(1, 1009, currentAlarmCode);
                    break;

                default:
                    m_sysStatus.HeatingSurfaceEnrollmentState.SetValue(HeatingSurfaceEnrollmentStates.Idle);
                    break;
            }
            m_enrollHeatingSurface = false;
        }

        private void ReadSystemStatus()
        {
            m_protocol.ReadParameter(m_params.CCMClock);
            m_sysStatus.Clock.SetValue(m_params.CCMClock.Value);

            // Bypass status.
            ReadBypassSettings();

            // Air Dials.
            ReadAirDialSystemStatus();

            // Check run mode.
            ReadRunModeStatus();

            // Check heating surface enrollment state
            HandleHeatingSurfaceEnrollment();

            // System temperatures.
            ReadParameterAndUpdateDataPoint(m_params.GetParameter<Int16>(1, 820), m_sysStatus.OutdoorTemperature);
            ReadParameterAndUpdateDataPoint(m_params.GetParameter<Int16>(4, 5235), m_sysStatus.SupplyTemperature);
            ReadParameterAndUpdateDataPoint(m_params.GetParameter<Int16>(4, 5236), m_sysStatus.ExtractTemperature);
            ReadParameterAndUpdateDataPoint(m_params.GetParameter<Int16>(4, 5237), m_sysStatus.ExhaustTemperature);

            // Apparent thermal efficiency = (SUP - OUTDR) / (EXT - OUTDR) * 100
            // NOTE: Values used must be valid and (EXT - OUTDR) != 0
            if (m_sysStatus.OutdoorTemperature.IsValid &&
                m_sysStatus.SupplyTemperature.IsValid &&
                m_sysStatus.ExtractTemperature.IsValid)
            {
                if ((m_sysStatus.ExtractTemperature.Value - m_sysStatus.OutdoorTemperature.Value) != 0)
                {
                    var apparentThermalEfficiency = ((m_sysStatus.SupplyTemperature.Value - m_sysStatus.OutdoorTemperature.Value) / (m_sysStatus.ExtractTemperature.Value - m_sysStatus.OutdoorTemperature.Value)) * 100;
                    if (apparentThermalEfficiency >= 0 && apparentThermalEfficiency <= 100)
                    {
                        m_sysStatus.ApparentThermalEfficiency.SetValue(apparentThermalEfficiency);
                    }
                    else
                    {
                        m_sysStatus.ApparentThermalEfficiency.Reset();
                    }
                }
                else
                {
                    m_sysStatus.ApparentThermalEfficiency.Reset();
                }
            }
            else
            {
                m_sysStatus.ApparentThermalEfficiency.Reset();
            }

            ReadParameter(1, 5232);
            if (m_params.GetValue<Byte>(1, 5232) > 0)
            {
                m_sysStatus.RelativeHumidity.SetValue(Convert.ToInt32(Converter.HumidityToDouble(m_params.GetValue<Byte>(1, 5232))));
                if (m_sysStatus.RelativeHumidity.Value > HumidityAlarmLimit)
                {
                    m_sysStatus.HumidityAlarm.SetValue(YesNoStatus.Yes);
                }
                else
                {
                    m_sysStatus.HumidityAlarm.SetValue(YesNoStatus.No);
                }
            }
            else
            {
                // No valid humidity level
                m_sysStatus.RelativeHumidity.Reset();
                m_sysStatus.HumidityAlarm.Reset();
            }

            // Defrost active/not.
            ReadParameter(1, 5617);
            m_sysStatus.DefrostActive.SetValue(m_params.GetValue<Boolean>(1, 5617) == false ? YesNoStatus.No : YesNoStatus.Yes);

            // Cooking hood active/not.
            if (m_deviceInfo.IsProductVersion514)
            {
                ReadParameter(1, 5429);
                m_sysStatus.CookingHoodActive.SetValue(m_params.GetValue<Boolean>(1, 5429) == false ? YesNoStatus.No : YesNoStatus.Yes);
            }
            else
            {
                m_sysStatus.CookingHoodActive.SetValue(YesNoStatus.No);
            }
                        
            //Check away mode.
            ReadParameter(1, 5410);
            ReadParameter(1, 5411);
            m_sysStatus.AwayPeriodActive.SetValue(m_params.GetValue<Boolean>(1, 5410) == false ? YesNoStatus.No : YesNoStatus.Yes);
            m_sysStatus.AwayPeriodActiveOrPlanned.SetValue(m_params.GetValue<Boolean>(1, 5411) == false ? YesNoStatus.No : YesNoStatus.Yes);

            // Get alarm.
            UInt16 alarmCode = ReadParameterValue<UInt16>(1, 1008);
            if ((alarmCode & 0xff00) == 0x4000)
            {
                // Ignore heating surface enrollment alarm codes.
                alarmCode = 0;
            }
            m_sysStatus.AlarmActive.SetValue(alarmCode == 0 ? YesNoStatus.No : YesNoStatus.Yes);
            m_sysStatus.AlarmCode.SetValue(alarmCode);

            // Fan speed.
            m_sysStatus.FanCurrentSupplyStep.SetValue(ReadParameterValue<Byte>(1, 5160));
            m_sysStatus.FanCurrentExtractStep.SetValue(ReadParameterValue<Byte>(1, 5161));
            m_sysStatus.FanCurrentStep.SetValue(Math.Max(1, Convert.ToInt32(Math.Round(m_params.GetValue<Byte>(1, 5161) / 10.0))));
            m_sysStatus.FanCurrentSupplySpeed.SetValue(ReadParameterValue<UInt16>(4, 5200));
            m_sysStatus.FanCurrentExtractSpeed.SetValue(ReadParameterValue<UInt16>(4, 5201));

            // Remaining filter life.
            ReadParameter(1, 5226);
            m_sysStatus.RemainingFilterLife.SetValue((m_params.GetParameter<Byte>(1, 5226).Value * 100) / (Double)255);

            // Running hours.
            ReadParameter(0, 992);
            m_sysStatus.TotalRunningHours.SetValue(Convert.ToUInt32(Math.Round(m_params.GetParameter<UInt32>(0, 992).Value / 60.0)));

            // Heating surface status.
            ReadParameter(1, 5456);
            ReadParameter(1, 5457);

            // Electric pre-heater.
            if ((m_params.GetValue<Byte>(1, 5456) & 0x01) != 0)
            {
                m_sysStatus.ElectricPreheaterStatus.SetValue(((m_params.GetValue<Byte>(1, 5457) & 0x01) != 0) ? HeatingSurfaceStatus.MountedActive : HeatingSurfaceStatus.MountedNotActive);
            }
            else
            {
                m_sysStatus.ElectricPreheaterStatus.SetValue(HeatingSurfaceStatus.NotMounted);
            }
            switch (m_sysStatus.ElectricPreheaterStatus.Value)
            {
                case HeatingSurfaceStatus.MountedActive:
                    m_sysStatus.ElectricPreheaterActive.SetValue(YesNoStatus.Yes);
                    break;
                case HeatingSurfaceStatus.MountedNotActive:
                    m_sysStatus.ElectricPreheaterActive.SetValue(YesNoStatus.No);
                    break;
                default:
                    m_sysStatus.ElectricPreheaterActive.SetValue(YesNoStatus.Unknown);
                    break;
            }
            // Geothermal surface.
            if ((m_params.GetValue<Byte>(1, 5456) & 0x02) != 0)
            {
                m_sysStatus.GeothermalSurfaceStatus.SetValue((((m_params.GetValue<Byte>(1, 5457) & 0x02) != 0) ? HeatingSurfaceStatus.MountedActive : HeatingSurfaceStatus.MountedNotActive));
            }
            else
            {
                m_sysStatus.GeothermalSurfaceStatus.SetValue(HeatingSurfaceStatus.NotMounted);
            }

            switch (m_sysStatus.GeothermalSurfaceStatus.Value)
            {
                case HeatingSurfaceStatus.MountedActive:
                    m_sysStatus.GeothermalSurfaceActive.SetValue(YesNoStatus.Yes);
                    break;
                case HeatingSurfaceStatus.MountedNotActive:
                    m_sysStatus.GeothermalSurfaceActive.SetValue(YesNoStatus.No);
                    break;
                default:
                    m_sysStatus.GeothermalSurfaceActive.SetValue(YesNoStatus.Unknown);
                    break;
            }
            // Electric after-heater.
            if ((m_params.GetValue<Byte>(1, 5456) & 0x04) != 0)
            {
                m_sysStatus.ElectricAfterheaterStatus.SetValue(((m_params.GetValue<Byte>(1, 5457) & 0x04) != 0) ? HeatingSurfaceStatus.MountedActive : HeatingSurfaceStatus.MountedNotActive);
            }
            else
            {
                m_sysStatus.ElectricAfterheaterStatus.SetValue(HeatingSurfaceStatus.NotMounted);
            }
            switch (m_sysStatus.ElectricAfterheaterStatus.Value)
            {
                case HeatingSurfaceStatus.MountedActive:
                    m_sysStatus.ElectricAfterheaterActive.SetValue(YesNoStatus.Yes);
                    break;
                case HeatingSurfaceStatus.MountedNotActive:
                    m_sysStatus.ElectricAfterheaterActive.SetValue(YesNoStatus.No);
                    break;
                default:
                    m_sysStatus.ElectricAfterheaterActive.SetValue(YesNoStatus.Unknown);
                    break;
            }
            // Water after-heater.
            if ((m_params.GetValue<Byte>(1, 5456) & 0x08) != 0)
            {
                m_sysStatus.WaterAfterheaterStatus.SetValue(((m_params.GetValue<Byte>(1, 5457) & 0x08) != 0) ? HeatingSurfaceStatus.MountedActive : HeatingSurfaceStatus.MountedNotActive);
            }
            else
            {
                m_sysStatus.WaterAfterheaterStatus.SetValue(HeatingSurfaceStatus.NotMounted);
            }
            switch (m_sysStatus.WaterAfterheaterStatus.Value)
            {
                case HeatingSurfaceStatus.MountedActive:
                    m_sysStatus.WaterAfterheaterActive.SetValue(YesNoStatus.Yes);
                    break;
                case HeatingSurfaceStatus.MountedNotActive:
                    m_sysStatus.WaterAfterheaterActive.SetValue(YesNoStatus.No);
                    break;
                default:
                    m_sysStatus.WaterAfterheaterActive.SetValue(YesNoStatus.Unknown);
                    break;
            }
            
            // Binding state.
            ReadParameter(6, 128); // CC connected 
            ReadParameter(1, 128); // AirDial connected 
            BindingEntry entry;
            // CC is connected if has valid BindingContext.
            entry = m_params.GetValue<BindingEntry>(6, 128);
            if (entry.BindingContext != (Byte)0xff)
            {
                m_sysStatus.CcConnected.SetValue(YesNoStatus.Yes);
            }
            else
            {
                m_sysStatus.CcConnected.SetValue(YesNoStatus.No);
            }
            // AirDial is connected if has valid BindingContext.
            entry = m_params.GetValue<BindingEntry>(1, 128);
            if (entry.BindingContext != (Byte)0xff)
            {
                m_sysStatus.AirDialConnected.SetValue(YesNoStatus.Yes);
            }
            else
            {
                m_sysStatus.AirDialConnected.SetValue(YesNoStatus.No);
            }
            
            // Read heating surface temperatures.
            ReadParameterAndUpdateDataPoint(m_params.GetParameter<Int16>(1, 5245), m_sysStatus.ElectricPreheaterTempBefore);
            ReadParameterAndUpdateDataPoint(m_params.GetParameter<Int16>(1, 5246), m_sysStatus.ElectricPreheaterTempAfter);
            ReadParameterAndUpdateDataPoint(m_params.GetParameter<Int16>(1, 5242), m_sysStatus.GeothermalSurfaceTempBefore);
            ReadParameterAndUpdateDataPoint(m_params.GetParameter<Int16>(1, 5243), m_sysStatus.GeothermalSurfaceTempAfter);
            ReadParameterAndUpdateDataPoint(m_params.GetParameter<Int16>(1, 5240), m_sysStatus.ElectricAfterheaterTempBefore);
            ReadParameterAndUpdateDataPoint(m_params.GetParameter<Int16>(1, 5241), m_sysStatus.ElectricAfterheaterTempAfter);
            ReadParameterAndUpdateDataPoint(m_params.GetParameter<Int16>(1, 5238), m_sysStatus.WaterAfterheaterTempBefore);
            ReadParameterAndUpdateDataPoint(m_params.GetParameter<Int16>(1, 5239), m_sysStatus.WaterAfterheaterTempAfter);
        }

        private AwaySettings ReadAwaySettings()
        {
            m_protocol.ReadParameter(m_params.AwayStartTime);
            m_protocol.ReadParameter(m_params.AwayEndTime);
            m_sysSettings.Away.SetValue(new AwaySettings(m_params.AwayStartTime.Value, m_params.AwayEndTime.Value));
            return m_sysSettings.Away.Value;
        }

        private BypassSettings ReadBypassSettings()
        {
            if (!m_deviceInfo.IsProductVersion514)
            {
                //  ReadBypassSettings (v501, v502, v510 and v513):
                ReadParameter(1, 5216);
                m_sysSettings.BypassStatus.SetValue(
                     ((ReadParameterValue<Boolean>(1, 5216) == false) ? OnOffStatus.Off : OnOffStatus.On));
            }
            else if (m_sysStatus.AirDialConnected.Value == YesNoStatus.Yes)
            {
                //  ReadBypassSettings (v514 when an Air Dial is connected):
                ReadParameter(1, 5214);
                m_sysSettings.BypassStatus.SetValue(
                     ((ReadParameterValue<Boolean>(1, 5214) == false) ? OnOffStatus.Off : OnOffStatus.On));
            }
            else
            {
                // ReadBypassSettings (v514 otherwise):
                ReadParameter(4, 5222);
                Byte airDialMask5222 = ReadParameterValue<Byte>(4, 5222);
                if (airDialMask5222 == 0xff)
                {
                    m_sysSettings.BypassStatus.SetValue(OnOffStatus.On);
                }
                else
                {
                    m_sysSettings.BypassStatus.SetValue(OnOffStatus.Off);
                }
            }

            // Load settings.
            //  ReadBypassSettings (all versions):
            m_sysSettings.Bypass.SetValue(new BypassSettings(
                Convert.ToInt32(Converter.TemperatureToDouble(ReadParameterValue<Int16>(1, 769))),
                Convert.ToInt32(Converter.TemperatureToDouble(ReadParameterValue<Int16>(1, 5219))),
                ReadParameterValue<Byte>(1, 5218),
                ((ReadParameterValue<Boolean>(1, 5894) == false) ? OnOffStatus.On : OnOffStatus.Off)));

            return m_sysSettings.Bypass.Value;
        }

        private BoostSettings ReadBoostSettings()
        {
            m_sysSettings.BoostStatus.SetValue(((ReadParameterValue<Boolean>(1, 5424) == false) ? OnOffStatus.Off : OnOffStatus.On));
            m_sysSettings.Boost.SetValue(new BoostSettings(
                ReadParameterValue<Byte>(1, 5891) / 10,
                ReadParameterValue<Byte>(1, 5425),
                ((ReadParameterValue<Boolean>(1, 5890) == false) ? OnOffStatus.On : OnOffStatus.Off)));
            return m_sysSettings.Boost.Value;
        }

        private void ReadCoolingSetting()
        {
            m_sysSettings.NightCoolingStatus.SetValue(((ReadParameterValue<Boolean>(1, 5489) == false) ? OnOffStatus.Off : OnOffStatus.On));
        }

        private RunModeSettings ReadRunModeSettings()
        {
            RunModeSettings runModeSettings = new RunModeSettings();
            runModeSettings.RunMode = ReadRunModeStatus();
            runModeSettings.FanStep = ReadParameterValue<Byte>(1, 5473);
            runModeSettings.ProgramNumber = ReadParameterValue<Byte>(1, 5536);
            m_sysSettings.RunMode.SetValue(runModeSettings);
            return runModeSettings;
        }

        private WeekProfile ReadWeekdayProfile()
        {
            WeekProfile weekdays = new WeekProfile();
            Int32 hour = 0;
            foreach (Byte percentage in ReadParameterValue<Byte[]>(6, 0x1700))
            {
                weekdays.SetPercentage(hour++, percentage);
            }
            m_sysSettings.WeekdayProfile.SetValue(weekdays);
            return weekdays;
        }

        private WeekProfile ReadWeekendProfile()
        {
            WeekProfile weekends = new WeekProfile(); 
            Int32 hour = 0;
            foreach (Byte percentage in ReadParameterValue<Byte[]>(6, 0x1701))
            {
                weekends.SetPercentage(hour++, percentage);
            }
            m_sysSettings.WeekendProfile.SetValue(weekends);
            return weekends;
        }

        private void ReadTemperatureSettings()
        {
            m_sysSettings.RoomTemperature.SetValue(Converter.TemperatureToDouble(ReadParameterValue<Int16>(1, 769)));
            m_sysSettings.SupplyTemperature.SetValue(Converter.TemperatureToDouble(ReadParameterValue<Int16>(1, 5522)));
        }

        private void ReadSystemSettings()
        {
            // Read all individual settings.
            ReadAwaySettings();
            ReadBypassSettings();
            ReadBoostSettings();
            ReadCoolingSetting();
            ReadRunModeSettings();
            ReadWeekdayProfile();
            ReadWeekendProfile();
            ReadTemperatureSettings();

            // Set default filter limit = ChangeFilter
            m_sysSettings.ChangeFilterLimit.SetValue(0);

            // Set default battery limit = ChangeBattery at 5%.
            m_sysSettings.ChangeBatteryLimit.SetValue(5);
        }

        private void ReadSystemConfiguration()
        {
            // Bypass exists.
            m_sysConfig.BypassExists.SetValue((ReadParameterValue<Boolean>(1, 5217) == false) ? YesNoStatus.No : YesNoStatus.Yes);

            // Temperature settings.
            m_sysConfig.CanSetRoomTemperature.SetValue((ReadParameterValue<Boolean>(1, 5525) == false) ? YesNoStatus.No : YesNoStatus.Yes);
            m_sysConfig.CanSetSupplyTemperature.SetValue((ReadParameterValue<Boolean>(1, 5521) == false) ? YesNoStatus.No : YesNoStatus.Yes);
            m_sysConfig.RoomTemperatureMin.SetValue(Converter.TemperatureToDouble(ReadParameterValue<Int16>(1, 770)));
            m_sysConfig.RoomTemperatureMax.SetValue(Converter.TemperatureToDouble(ReadParameterValue<Int16>(1, 771)));
            m_sysConfig.SupplyTemperatureMin.SetValue(Converter.TemperatureToDouble(ReadParameterValue<Int16>(1, 5523)));
            m_sysConfig.SupplyTemperatureMax.SetValue(Converter.TemperatureToDouble(ReadParameterValue<Int16>(1, 5524)));

            // Bypass temperature limits.
            m_sysConfig.BypassRoomTemperatureMin.SetValue(Converter.TemperatureToDouble(ReadParameterValue<Int16>(1, 770)));
            m_sysConfig.BypassRoomTemperatureMax.SetValue(Converter.TemperatureToDouble(ReadParameterValue<Int16>(1, 771)));
            m_sysConfig.BypassOutdoorTemperatureMin.SetValue(Converter.TemperatureToDouble(ReadParameterValue<Int16>(1, 5220)));
            m_sysConfig.BypassOutdoorTemperatureMax.SetValue(Converter.TemperatureToDouble(ReadParameterValue<Int16>(1, 5221)));

            // Max boost step.
            m_sysConfig.MaxBoostStepMin.SetValue(ReadParameterValue<Byte>(1, 5892) / 10);
            m_sysConfig.MaxBoostStepMax.SetValue(ReadParameterValue<Byte>(1, 5893) / 10);

            // Night cooling exists.
            m_sysConfig.NightCoolingExists.SetValue((ReadParameterValue<Boolean>(1, 5488) == false) ? YesNoStatus.No : YesNoStatus.Yes);

            // Basic ventilation mode.
            m_sysConfig.BasicSupplyStep.SetValue(ReadParameterValue<Byte>(1, 5184));
            m_sysConfig.BasicExtractStep.SetValue(ReadParameterValue<Byte>(1, 5185));
            m_sysConfig.BasicStep.SetValue(Convert.ToInt32(Math.Round(m_sysConfig.BasicExtractStep.Value / 10.0)));

            // Bypass and Boost timers.
            // The following values are hardcoded.
            m_sysConfig.BypassTimerMin.SetValue(1);
            m_sysConfig.BypassTimerMax.SetValue(10);
            m_sysConfig.BoostTimerMin.SetValue(1);
            m_sysConfig.BoostTimerMax.SetValue(23);
        }

        /// <summary>
        /// Read a number of parameters that have not already been read, stops early when the comm thread is asked to close.
        /// </summary>
        private void ReadUnUsedParameters()
        {
            // Read up to eleven unused parameters each time we're in here.
            Int32 noOfParametersRead = 0;
            foreach (IParameter param in m_params)
            {
                if (param.IsValid == false)
                {
                    m_protocol.ReadParameter(param);

                    // After reading parameters check for close event in order to respond in a timely manner.
                    if (m_commCloseEvent.WaitOne(0) == false)
                    {
                        if (noOfParametersRead++ < 10)
                        {
                            continue;
                        }
                    }
                    return;
                }
            }
        }

        /// <summary>
        /// Read all available parameters until done or comm thread ask to close connection.
        /// </summary>
        private void ReadAllParameters(Boolean respondToCloseEvent)
        {
            Stopwatch watch = Stopwatch.StartNew();
            int maxVersion = 2;
            if (!m_deviceInfo.IsProductVersion514)
            {
                maxVersion = 1;
            }
            foreach (IParameter param in m_params)
            {
                if (maxVersion >= param.CcmVersion)
                {
                    m_protocol.ReadParameter(param);
                }
                if (respondToCloseEvent)
                {
                    if (m_commCloseEvent.WaitOne(0))
                    {
                        return;
                    }
                }
            }
            watch.Stop();
            m_log.Info(String.Format("Reading {0} parameters took {1}", m_params.Count, watch.Elapsed));

        }

        /// <summary>
        /// Read entire trend curve if revision has changed from provided revision value.
        /// </summary>
        /// <param name="trendCurveRevision">The current trend curve revision stored.</param>
        private void ReadTrendCurve(ref int trendCurveRevision)
        {
            TrendCurveEntry entry = m_protocol.ReadTrendCurveEntry(0);
            if (trendCurveRevision != entry.Revision)
            {
                // Trend curve have been updated in the device - read all entries.
                IList<TrendCurveEntry> entries = new List<TrendCurveEntry>();
                UInt16 index = 0;
                m_log.Info(String.Format("Reading trend curve entries revision {0} from device.", entry.Revision));
                entries.Add(entry);
                do
                {
                    index++;
                    entry = m_protocol.ReadTrendCurveEntry(index);

                    // After reading parameters check for close event in order to respond in a timely manner.
                    if (m_commCloseEvent.WaitOne(0))
                    {
                        return;
                    }

                    entries.Add(entry);

                } while (index < 335);

                // Store date for entries.
                m_protocol.ReadParameter(m_params.CCMClock);

                // Update trend curve data points.
                m_trendCurve.Update(m_params.CCMClock.Value, entries);

                // Save revision.
                trendCurveRevision = entries[0].Revision;
                m_log.Info(String.Format("{0}: {1} trend curve entries read from device.", m_params.CCMClock.Value, entries.Count));
            }
        }
        
        /// <summary>
        /// Communication thread method.
        /// </summary>
        private void CommThread()
        {
            int commLoopNo = 0;
            int ccmPowerCycleCounter = -1;
            int unitPowerCycleCounter = -1;
            int currentTrendCurveRevision = -1;
            Exception unexpectedCommError = null;

            // Set tuning mode state recognized by CommThread.
            // This flag is used, so that only CommThread will communicate with device when switching in and out of tuning mode.
            bool commThreadTuningEnabled = !m_tuningEnabled;

            do
            {
                Boolean lockTaken = false;
                Int32 timeCommThreadBegin;
                try
                {
                    Monitor.Enter(m_protocol, ref lockTaken);

                    timeCommThreadBegin = Environment.TickCount;
                    commLoopNo++;

                    try
                    {
                        // Before starting to call device check if tuning has been requested.
                        if (commThreadTuningEnabled != m_tuningEnabled)
                        {
                            if (m_tuningEnabled == true)
                            {
                                // Set Basic supply and extract step before enabling tuning.
                                if (m_sysConfig.BasicSupplyStep.Value != TuningBasicSupplyStep)
                                {
                                    m_log.Info(string.Format("Tuning - Basic supply step set to {0}.", TuningBasicSupplyStep));
                                    WriteParameterValue(1, 5184, Convert.ToByte(TuningBasicSupplyStep));
                                }
                                if (m_sysConfig.BasicExtractStep.Value != TuningBasicExtractStep)
                                {
                                    m_log.Info(string.Format("Tuning - Basic extract step set to {0}.", TuningBasicExtractStep));
                                    WriteParameterValue(1, 5185, Convert.ToByte(TuningBasicExtractStep));
                                }
                            }
                            WriteParameterValue(1, 5186, m_tuningEnabled);
                            commThreadTuningEnabled = m_tuningEnabled;
                            if (m_tuningEnabled == true)
                            {
                                m_log.Info("Tuning enabled.");
                            }
                            else
                            {
                                m_log.Info("Tuning disabled.");
                            }
                        }

                        // If tuning mode is enabled read configuration to check step and maybe set it.
                        if (m_tuningEnabled == true)
                        {
                            WriteParameterValue(1, 5186, true);
                            
                            // Read configuration.
                            ReadSystemConfiguration();

                            // Check for heating surface change in order to respond rapidly to a heating surface change.
                            HandleHeatingSurfaceEnrollment();

                            // Check and update step.
                            if (m_sysConfig.BasicSupplyStep.Value != TuningBasicSupplyStep)
                            {
                                WriteParameterValue(1, 5184, Convert.ToByte(TuningBasicSupplyStep));
                                m_log.Info(string.Format("Tuning - Basic supply step set to {0}.", TuningBasicSupplyStep));
                            }
                            if (m_sysConfig.BasicExtractStep.Value != TuningBasicExtractStep)
                            {
                                WriteParameterValue(1, 5185, Convert.ToByte(TuningBasicExtractStep));
                                m_log.Info(string.Format("Tuning - Basic extract step set to {0}.", TuningBasicExtractStep));
                            }
                        }
                        else
                        {
                            // Normal operation.
                            // Read state from device.
                            ReadSystemStatus();
                            if ((commLoopNo % 2) == 0)
                            {
                                ReadSystemSettings();
                            }
                            if ((commLoopNo % 5) == 0)
                            {
                                ReadSystemConfiguration();
                            }

                            // Track power cycle counters.
                            m_protocol.ReadParameter(m_params.UnitPowerCycleCounter);
                            if (m_params.UnitPowerCycleCounter.Value != unitPowerCycleCounter)
                            {
                                if (unitPowerCycleCounter == -1)
                                {
                                    m_log.Info(String.Format("Unit PowerCycleCounter = {0} ({1}).", m_params.UnitPowerCycleCounter.Value, m_deviceInfo));
                                }
                                else
                                {
                                    m_log.Error(String.Format("Unit PowerCycleCounter changed from {0} to {1} ({2}).", unitPowerCycleCounter, m_params.UnitPowerCycleCounter.Value, m_deviceInfo));
                                }
                                unitPowerCycleCounter = m_params.UnitPowerCycleCounter.Value;
                            }

                            m_protocol.ReadParameter(m_params.CCMPowerCycleCounter);
                            if (m_params.CCMPowerCycleCounter.Value != ccmPowerCycleCounter)
                            {
                                if (ccmPowerCycleCounter == -1)
                                {
                                    m_log.Info(String.Format("CCM PowerCycleCounter = {0} ({1}).", m_params.CCMPowerCycleCounter.Value, m_deviceInfo));
                                }
                                else
                                {
                                    m_log.Error(String.Format("CCM PowerCycleCounter changed from {0} to {1} ({2}).", ccmPowerCycleCounter, m_params.CCMPowerCycleCounter.Value, m_deviceInfo));
                                }
                                ccmPowerCycleCounter = m_params.CCMPowerCycleCounter.Value;
                            }

                            // Read unused parameters.
                            ReadUnUsedParameters();

                            // Read trend curve.
                            ReadTrendCurve(ref currentTrendCurveRevision);

                            // Optionally read all parameters.
                            // This is a debug feature and should really not be turned on in a normal release app.
                            if (DebugReadAllParameters)
                            {
                                ReadAllParameters(respondToCloseEvent: true);
                            }
                        }
                    }
                    catch (Exception exc)
                    {
                        m_log.Error(String.Format("Communication error."), exc);
                        unexpectedCommError = exc;
                        break; // Break out of do while (!commCloseEvent.WaitOne(1000)) loop closing device.
                    }

                    // Log process time statistics.
                    m_lastCommThreadMs.SetValue(Environment.TickCount - timeCommThreadBegin);
                    if (m_lastCommThreadMs.Value > m_maxCommThreadMs.Value)
                    {
                        m_maxCommThreadMs.SetValue(m_lastCommThreadMs.Value);
                    }
                }
                finally
                {
                    if (lockTaken)
                    {
                        Monitor.Exit(m_protocol);
                    }
                }
            }
            while (m_commCloseEvent.WaitOne(1000) == false);

            // If thread loop terminated due to a comm error raise the CommunicationError event first...
            if (unexpectedCommError != null)
            {
                RaiseCommunicationError(unexpectedCommError);
            }
            else
            {
                // ...else just make sure tuning is turned off.
                try
                {
                    WriteParameterValue(1, 5186, false);
                }
                catch (Exception exc)
                {
                    m_log.Error(String.Format("Error disabling tunning on exit."), exc);
                }
            }

            // Set state = Closing
            bool raiseStateChangedEvent = false;
            lock (m_syncRoot)
            {
                if (m_state != DeviceState.Closing)
                {
                    m_state = DeviceState.Closing;
                    raiseStateChangedEvent = true;
                }
            }
            if (raiseStateChangedEvent)
            {
                RaiseStateChanged();
            }

            // Close communication channel.
            try
            {
                m_protocol.CommChannel.Close();
            }
            catch (Exception exc)
            {
                m_log.Warning(String.Format("An error occurred closing the communication channel ({0}).", m_protocol.CommChannel), exc);
            }

            // State = Closed and report done.
            m_state = DeviceState.Closed;
            RaiseStateChanged();
            m_log.Info(String.Format("Disconnected from {0}.", m_deviceInfo));

            // Thread has ended (ny technical termination or by CommCloseEvent).
            m_commClosedEvent.Set();
        }

        private void RaiseStateChanged()
        {
            AsyncHelper.Invoke(m_syncContext, (state) => { if (StateChanged != null) { StateChanged(this, state); } }, m_state);
        }

        private void RaiseCommunicationError(Exception error)
        {
            AsyncHelper.Invoke(m_syncContext, (e) => { if (CommunicationError != null) { CommunicationError(this, e); } }, error);
        }

        public void Dispose()
        {
            Close();
        }

        #endregion // Non public methods

        #region Private attributes

        private Object m_syncRoot;
        private SynchronizationContext m_syncContext;

        private ILog m_log;
        private ManualResetEvent m_commCloseEvent;
        private ManualResetEvent m_commClosedEvent;

        private ParameterList m_params;
        private SystemConfiguration m_sysConfig;
        private SystemStatus m_sysStatus;
        private SystemSettings m_sysSettings;
        private DeviceInfo m_deviceInfo;
        private GenericDataPoint<Int32> m_lastCommThreadMs;
        private GenericDataPoint<Int32> m_maxCommThreadMs;
        private TrendCurve m_trendCurve;

        private Protocol m_protocol;
        private DeviceState m_state;
        private volatile Boolean m_enrollHeatingSurface;
        
        // Humidity alarm limit in percent.
        static Int32 HumidityAlarmLimit = 80;

        // Tuning parameters.
        private volatile Boolean m_tuningEnabled;

        /// <summary>
        /// Called when communication with the device have aborted because of an unexpected error on the communication channel.
        /// </summary>
        /// <param name="device">This driver instance that called the event.</param>
        /// <param name="error">The Exception the error was based on.</param>
        public delegate void CommunicationErrorEventHandler(Device device, Exception error);

        /// <summary>
        /// Called by the device to indicate the state of the device have changed.
        /// </summary>
        /// <param name="device">This driver instance that called the event.</param>
        /// <param name="status">The new state of the driver instance.</param>
        public delegate void StateChangedEventHandler(Device device, DeviceState status);

        #endregion // Private attributes
    }
}
