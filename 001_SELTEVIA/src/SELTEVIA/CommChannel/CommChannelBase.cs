using System;
using SELTEVIA.CommChannel.Properties;
using SELTEVIA.Util.Logging;
using System.IO;
using System.Threading;


namespace SELTEVIA.CommChannel
{
	public abstract class CommChannelBase : ICommChannel, IDisposable
	{
		public const int MinBufferSize = 256;

        object m_syncObj;
        private StateChangedEventHandler m_eventStateChanged;
        string m_objectName;
        MemoryStream m_txStream;
        MemoryStream m_rxStream;
        ManualResetEvent m_rxEvent;
        Exception m_rxException;
        CommChannelState m_state;
        int m_readTimeout = -1;
        int m_writeTimeout = -1;
        private delegate int ReadDelegate(byte[] buffer, int offset, int count);
        bool m_disposed;
        protected readonly ILog m_log;


		protected CommChannelBase(int bufferSize)
		{
			if (bufferSize < MinBufferSize)
				throw new ArgumentOutOfRangeException("bufferSize");

			m_syncObj = new object();
			m_objectName = GetType().Name;
			m_txStream = new MemoryStream(bufferSize);
			m_rxStream = new MemoryStream(bufferSize);
			m_rxEvent = new ManualResetEvent(false);
			m_log = LogManager.GetLogger(this);
			m_rxException = null;
			m_state = CommChannelState.Closed;
			m_disposed = false;
		}


        public int ReadTimeout
        {
            get
            {
                return (m_readTimeout);
            }
            set
            {
                if (value <= 0 && value != -1) throw new ArgumentOutOfRangeException("ReadTimeout");

                m_readTimeout = value;
            }
        }


        public int WriteTimeout
        {
            get
            {
                return (m_writeTimeout);
            }
            set
            {
                if (value <= 0 && value != -1) throw new ArgumentOutOfRangeException("WriteTimeout");

                m_writeTimeout = value;
            }
        }


        /// <summary>
        /// Event that is raised whenever the communication state changes.
        /// </summary>
        public event StateChangedEventHandler StateChanged
        {
            add
            {
                StateChangedEventHandler priorHandler;

                do
                {
                    priorHandler = m_eventStateChanged;

                    StateChangedEventHandler newHandler = (StateChangedEventHandler)Delegate.Combine(priorHandler, value);
                    
                    if (Interlocked.CompareExchange(ref m_eventStateChanged, newHandler, priorHandler) == priorHandler)
                        break;
                } while (true);
            }
            remove
            {
                StateChangedEventHandler priorHandler;

                do
                {
                    priorHandler = m_eventStateChanged;

                    StateChangedEventHandler newHandler = (StateChangedEventHandler)Delegate.Remove(priorHandler, value);
                    
                    if (Interlocked.CompareExchange(ref m_eventStateChanged, newHandler, priorHandler) == priorHandler)
                        break;
                } while (true);
            }
        }


        /// <summary>
        /// Gets the current communication state.
        /// </summary>
        public CommChannelState State
        {
            get
            {
                CommChannelState state;

                lock (m_syncObj)
                {
                    state = m_state;
                }

                return (state);
            }
        }


        /// <summary>
        /// Gets whether the communication channel is currently opened.
        /// </summary>
        public bool IsOpened
        {
            get
            {
                bool isOpened;

                lock (m_syncObj)
                {
                    isOpened = (m_state == CommChannelState.Opened);
                }

                return (isOpened);
            }
        }


        /// <summary>
        /// Gets whether the communication channel is currently in the closed state.
        /// </summary>
        public bool IsClosed
        {
            get
            {
                bool isClosed;

                lock (m_syncObj)
                {
                    isClosed = (m_state == CommChannelState.Closed);
                }

                return (isClosed);
            }
        }


        /// <summary>
        /// Gets the number of bytes available for reading in the read buffer.
        /// </summary>
        public int Available
        {
            get
            {
                int available;

                lock (m_syncObj)
                {
                    available = Convert.ToInt32(m_rxStream.Length - m_rxStream.Position);
                }

                return (available);
            }
        }


        public int Written
        {
            get
            {
                int count;

                lock (m_syncObj)
                {
                    count = Convert.ToInt32(m_txStream.Length);
                }

                return (count);
            }
        }


        /// <summary>
        /// Opens the communication.
        /// </summary>
        public void Open()
        {
            if (m_disposed) throw new ObjectDisposedException(m_objectName);

            lock (m_syncObj)
            {
                if (m_state != CommChannelState.Closed)
                    throw new InvalidOperationException(Resources.CommChannelNotInClosedState);

                // Open the communication channel.
                m_state = CommChannelState.Opening;
                m_rxException = null;
                DiscardReadBuffer();
                DiscardWriteBuffer();
            }

            RaiseStateChanged();

            try
            {
                OnOpen();

                lock (m_syncObj)
                {
                    m_state = CommChannelState.Opened;
                }

                RaiseStateChanged();
            }
            catch (Exception error)
            {
                lock (m_syncObj)
                {
                    m_state = CommChannelState.Closed;
                }

                RaiseStateChanged();

                throw (new CommChannelException(CommChannelException.ErrorCodes.OpenError, error));
            }
        }


        /// <summary>
        /// Closes the communication.
        /// </summary>
        public void Close()
        {
            if (m_disposed) throw new ObjectDisposedException(m_objectName);

            lock (m_syncObj)
            {
                if (m_state != CommChannelState.Opened)
                    return;

                m_state = CommChannelState.Closing;

                m_rxEvent.Set();
            }

            RaiseStateChanged();

            try
            {
                OnClose();
            }
            catch (Exception error)
            {
                throw (new CommChannelException(CommChannelException.ErrorCodes.CloseError, error));
            }
            finally
            {
                lock (m_syncObj)
                {
                    m_state = CommChannelState.Closed;
                }

                RaiseStateChanged();
            }
        }


        /// <summary>
        /// Waits for at least the specific number of bytes to be available for reading using the default read timeout.
        /// </summary>
        /// <param name="count">Number of bytes to wait for.</param>
        /// <returns>Number of milliseconds it took.</returns>
        public int WaitAvailable(int count)
        {
            if (count < 1) throw new ArgumentException(Resources.MusBeGreaterThanZero, "count");

			return (WaitAvailable(count, ReadTimeout));
		}


        /// <summary>
        /// Waits for at least the specific number of bytes to be available for reading using the specified timeout.
        /// </summary>
        /// <param name="count">Number of bytes to wait for.</param>
        /// <param name="timeoutMs">Timeout.</param>
        /// <returns>Number of milliseconds it took.</returns>
        public int WaitAvailable(int count, int timeoutMs)
        {
            int tickCount = Environment.TickCount, countTimeout = timeoutMs;

            if (count < 1) throw new ArgumentException(Resources.MusBeGreaterThanZero, "count");
            if (timeoutMs <= 0 && timeoutMs != -1) throw new ArgumentOutOfRangeException("timeoutMs");

            // Check for some available bytes.
            lock (m_syncObj)
            {
                if (m_state != CommChannelState.Opened) throw new InvalidOperationException(Resources.CommChannelNotOpenedState);

                if (Available >= count) return (0);

                m_rxEvent.Reset();
            }

            while (true)
            {
                m_rxEvent.WaitOne(countTimeout);

                lock (m_syncObj)
                {
                    if (m_rxException != null) throw m_rxException;

                    if (m_state != CommChannelState.Opened)
                        throw new CommChannelException(CommChannelException.ErrorCodes.CommunicationClosed);

                    if (Available >= count)
                    {
                        int dtMs = Environment.TickCount - tickCount;

                        return ((timeoutMs != -1) ?
                            Math.Min(dtMs, timeoutMs) :
                            dtMs);
                    }

                    if (timeoutMs != -1)
                    {
                        int dtMs = Environment.TickCount - tickCount;
                        countTimeout = timeoutMs - dtMs;
                        if (countTimeout <= 0)
                            throw new TimeoutException(string.Format(Resources.OperationTimeout,
                                string.Format("WaitAvailable({0}, {1})", count, timeoutMs)));
                    }

                    m_rxEvent.Reset();
                }
            }


        }


        /// <summary>
        /// Reads a number of bytes from the read buffer of the communication.
        /// </summary>
        /// <param name="buffer">The buffer that receives the read bytes.</param>
        /// <param name="offset">The index in the buffer where the received bytes should be placed.</param>
        /// <param name="count">The maximum number of bytes to read.</param>
        /// <returns>The number of bytes read.</returns>
        public int Read(byte[] buffer, int offset, int count)
        {
            if (m_disposed) throw new ObjectDisposedException(m_objectName);
            if (!IsOpened) throw new InvalidOperationException(Resources.CommChannelNotOpenedState);
            if (buffer == null) throw new ArgumentNullException("buffer");
            if (offset < 0) throw new ArgumentException(Resources.MusBeGreaterThanOrEqualToZero, "offset");
            if (count < 1) throw new ArgumentException(Resources.MusBeGreaterThanZero, "count");
            if (offset + count > buffer.Length)
                throw new ArgumentOutOfRangeException("offset + count", Resources.OffsetPlusCountGreaterThanBufferLength);


            return (ReadImpl(buffer, offset, count, ReadTimeout));
        }


        /// <summary>
        /// Reads a number of bytes from the read buffer of the communication asynchronously.
        /// </summary>
        /// <param name="buffer">The buffer that receives the read bytes.</param>
        /// <param name="offset">The index in the buffer where the received bytes should be placed.</param>
        /// <param name="count">The maximum number of bytes to read.</param>
        /// <param name="callback">The callback method to use for the asynchronous operation.</param>
        /// <param name="userState">User state.</param>
        public void BeginRead(byte[] buffer, int offset, int count, AsyncCallback callback, object userState)
        {
            if (m_disposed) throw new ObjectDisposedException(m_objectName);
            if (callback == null) throw new ArgumentNullException("callback");
            if (buffer == null) throw new ArgumentNullException("buffer");
            if (offset < 0) throw new ArgumentException(Resources.MusBeGreaterThanOrEqualToZero, "offset");
            if (count < 1) throw new ArgumentException(Resources.MusBeGreaterThanZero, "count");
            if (offset + count > buffer.Length)
                throw new ArgumentOutOfRangeException("offset + count", Resources.OffsetPlusCountGreaterThanBufferLength);


            ReadDelegate readDelegate = new ReadDelegate(Read);
            readDelegate.BeginInvoke(buffer, offset, count, callback, userState);
        }


        /// <summary>
        /// Retrieves the result of a pending asynchronous read operation.
        /// </summary>
        /// <param name="asyncResult">The reference to the pending asynchronous request to wait for.</param>
        /// <returns>The number of bytes read.</returns>
        public int EndRead(IAsyncResult asyncResult)
        {
            if (asyncResult == null) throw new ArgumentNullException("asyncResult");


            ReadDelegate readDelegate = ((System.Runtime.Remoting.Messaging.AsyncResult)asyncResult).AsyncDelegate as ReadDelegate;
            int bytesRead = readDelegate.EndInvoke(asyncResult);

            return (bytesRead);
        }


        /// <summary>
        /// Writes a specified number of bytes into the write buffer of the communication.
        /// </summary>
        /// <param name="buffer">The buffer containing the bytes to write.</param>
        /// <param name="offset">The zero-based index in the buffer where the bytes to write begins.</param>
        /// <param name="count">The maximum number of bytes to write.</param>
        public void Write(byte[] buffer, int offset, int count)
        {
            if (m_disposed) throw new ObjectDisposedException(m_objectName);
            if (!IsOpened) throw new InvalidOperationException(Resources.CommChannelNotOpenedState);
            if (buffer == null) throw new ArgumentNullException("buffer");
            if (offset < 0) throw new ArgumentException(Resources.MusBeGreaterThanOrEqualToZero, "offset");
            if (count < 0) throw new ArgumentException(Resources.MusBeGreaterThanOrEqualToZero, "count");
            if (offset + count > buffer.Length)
                throw new ArgumentOutOfRangeException("offset + count", Resources.OffsetPlusCountGreaterThanBufferLength);


            // Write the bytes to the write buffer.
            if (m_txStream.Length + count > m_txStream.Capacity) throw new CommChannelException(CommChannelException.ErrorCodes.WriteBufferOverrun);

            m_txStream.Write(buffer, offset, count);
        }


        /// <summary>
        /// Writes a specified number of bytes into the write buffer of the communication.
        /// The bytes will be placed in the write buffer starting at the specified index.
        /// </summary>
        /// <param name="buffer">The buffer containing the bytes to write.</param>
        /// <param name="offset">The zero-based index in the buffer where the bytes to write begins.</param>
        /// <param name="count">The maximum number of bytes to write.</param>
        /// <param name="startIndex">The zero-based index in the write buffer where the bytes will be placed.</param>
        public void Write(byte[] buffer, int offset, int count, int startIndex)
        {
            if (m_disposed) throw new ObjectDisposedException(m_objectName);
            if (!IsOpened) throw new InvalidOperationException(Resources.CommChannelNotOpenedState);
            if (buffer == null) throw new ArgumentNullException("buffer");
            if (offset < 0) throw new ArgumentException(Resources.MusBeGreaterThanOrEqualToZero, "offset");
            if (count < 0) throw new ArgumentException(Resources.MusBeGreaterThanOrEqualToZero, "count");
            if (offset + count > buffer.Length)
                throw new ArgumentOutOfRangeException("offset + count", Resources.OffsetPlusCountGreaterThanBufferLength);


            // Check boundaries.
            if (startIndex + count > m_txStream.Length) throw new ArgumentOutOfRangeException("startIndex + count");

            // Write the bytes to the write buffer.
            byte[] writeBuffer = m_txStream.GetBuffer();

            for (int i = 0; i < count; i++)
            {
                writeBuffer[startIndex++] = buffer[offset + i];
            }
        }


        public void Write(byte[] buffer)
        {
            if (m_disposed) throw new ObjectDisposedException(m_objectName);
            if (!IsOpened) throw new InvalidOperationException(Resources.CommChannelNotOpenedState);
            if (buffer == null) throw new ArgumentNullException("buffer");


            Write(buffer, 0, buffer.Length);
        }


        public void Write(byte[] buffer, int startIndex)
        {
            if (m_disposed) throw new ObjectDisposedException(m_objectName);
            if (!IsOpened) throw new InvalidOperationException(Resources.CommChannelNotOpenedState);
            if (buffer == null) throw new ArgumentNullException("buffer");            


            Write(buffer, 0, buffer.Length, startIndex);
        }


        /// <summary>
        /// Discards the non-read bytes in the read buffer.
        /// </summary>
        /// <returns>Number of bytes discarded.</returns>
        public int DiscardReadBuffer()
        {
            if (m_disposed) throw new ObjectDisposedException(m_objectName);

            int discarded;

            lock (m_syncObj)
            {
                discarded = Available;
                m_rxStream.SetLength(0);
            }

            return (discarded);
        }


        /// <summary>
        /// Discards the pending write data in the write buffer.
        /// </summary>
        public int DiscardWriteBuffer()
        {
            if (m_disposed) throw new ObjectDisposedException(m_objectName);

            int discarded = Convert.ToInt32(m_txStream.Length);
            m_txStream.SetLength(0);

            return (discarded);
        }


        /// <summary>
        /// Flushes data in the write buffer.
        /// </summary>
        public int Flush()
        {
            if (m_disposed) throw new ObjectDisposedException(m_objectName);
            if (!IsOpened) throw new InvalidOperationException(Resources.CommChannelNotOpenedState);


            int written = Convert.ToInt32(m_txStream.Length);

            if (written > 0)
            {
                try
                {
                    OnWrite(m_txStream.GetBuffer(), 0, written);
                    m_txStream.SetLength(0);
                }
                catch (TimeoutException error)
                {
                    throw new TimeoutException(string.Format(Resources.OperationTimeout, "Flush"), error);
                }
                catch (Exception error)
                {
                    throw new CommChannelException(CommChannelException.ErrorCodes.IOError, error);
                }
            }

            return (written);
        }


        /// <summary>
        /// Gets the internal read buffer of the communication channel.
        /// Note that the communication channel task may write more data to it.
        /// </summary>
        /// <returns>A copy of the read buffer that's currently held by the communication channel.</returns>
        public byte[] GetReadBuffer()
        {
            byte[] readBuffer;

            lock (m_syncObj)
            {
                if (m_rxStream.Length == 0)
                {
                    readBuffer = new byte[0];
                }
                else
                {
                    readBuffer = new byte[Available];
                    System.Array.Copy(m_rxStream.GetBuffer(), Convert.ToInt32(m_rxStream.Position), readBuffer, 0, readBuffer.Length);
                }
            }

            return (readBuffer);
        }


        /// <summary>
        /// Gets the internal write buffer of the communication channel.
        /// Note that the communication channel task may write more data to it.
        /// </summary>
        /// <returns>A copy of the write buffer that's currently held by the communication channel.</returns>
        public byte[] GetWriteBuffer()
        {
            if (Written == 0) return (new byte[0]);

            byte[] writeBuffer = new byte[Written];
            System.Array.Copy(m_txStream.GetBuffer(), 0, writeBuffer, 0, Written);

            return (writeBuffer);
        }


        protected void NotifyDataRead(byte[] buffer, int offset, int count)
        {
            lock (m_syncObj)
            {
                // Check boundary.
                if (m_rxStream.Length + count > m_rxStream.Capacity)
                {
                    m_rxException = new CommChannelException(CommChannelException.ErrorCodes.ReadBufferOverrun);
                }
                else
                {
                    // Store the read bytes at the end of the read buffer.
                    long position = m_rxStream.Position;

                    m_rxStream.Position = m_rxStream.Length;
                    m_rxStream.Write(buffer, offset, count);
                    m_rxStream.Position = position;
                }

                m_rxEvent.Set();
            }
        }


        protected void NotifyReadClosed()
        {
            lock (m_syncObj)
            {
                m_rxException = new CommChannelException(CommChannelException.ErrorCodes.CommunicationClosedByRemoteEnd);
                m_rxEvent.Set();
            }

            Close();
        }


        protected void NotifyReadException(Exception ex)
        {
            lock (m_syncObj)
            {
                m_rxException = new CommChannelException(CommChannelException.ErrorCodes.IOError, ex);
                m_rxEvent.Set();
            }

            Close();
        }


        int ReadImpl(byte[] buffer, int offset, int count, int timeoutMs)
        {
            int readTotal = 0;


            while (true)
            {
                lock (m_syncObj)
                {
                    if (m_rxException != null) throw m_rxException;
                    if (m_state != CommChannelState.Opened)
                        return (0);

                    // Check some data available.
                    if (m_rxStream.Length > 0)
                    {
                        int readCount = m_rxStream.Read(buffer, offset, count);

                        if (m_rxStream.Position == m_rxStream.Length)
                            m_rxStream.SetLength(0);

                        return (readCount);
                    }

                    m_rxEvent.Reset();
                }

                if (!m_rxEvent.WaitOne(timeoutMs))
                    throw new TimeoutException(string.Format(Resources.OperationTimeout,
                        string.Format("Read({0}, {1}) ({2})", count, timeoutMs, ToString())));

                if (readTotal++ >= 1)
                    throw new Exception(Resources.FatalErrorOccurred);
            }
        }


        void RaiseStateChanged()
        {
            StateChangedEventHandler eventStateChanged = m_eventStateChanged;
            if (eventStateChanged != null)
                eventStateChanged(this, m_state);
        }


        public virtual void Dispose()
        {
            if (!m_disposed)
            {
                try
                {
                    Close();
                    m_rxStream.Dispose();
                }
                catch (Exception)
                {
                }
                finally
                {
                    m_rxEvent.Close();
                    m_disposed = true;
                    GC.SuppressFinalize(this);
                }
            }
        }


        protected abstract void OnOpen();
        protected abstract void OnWrite(byte[] buffer, int offset, int count);
        protected abstract void OnClose();
    }
}
