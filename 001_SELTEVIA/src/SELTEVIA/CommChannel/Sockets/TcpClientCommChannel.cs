/*
 * Connects a TcpClient to RemoteHost:RemotePort, waiting at most WriteTimeout milliseconds, then
 * starts a background thread that reads the network stream and hands each received chunk to
 * NotifyDataRead. OnWrite writes straight to the stream. OnClose clears m_stream before it closes
 * the client. The receive loop compares m_stream with the stream it was started on, so a read that
 * ends or fails after a local close is not reported.
 */
using System;
using System.Net.Sockets;
using System.Threading;

namespace SELTEVIA.CommChannel.Sockets
{
    /// <summary>
    /// Communication channel over a TCP connection to <see cref="RemoteHost"/>:<see cref="RemotePort"/>.
    /// A receive thread hands the received bytes to the read buffer.
    /// </summary>
    public class TcpClientCommChannel : CommChannelBase
    {
        public const int DefaultBufferSize = 4096;

        private TcpClient m_client;
        private NetworkStream m_stream;
        private Thread m_receiveThread;

        public TcpClientCommChannel()
            : base(DefaultBufferSize)
        {
        }

        public string RemoteHost { get; set; }

        public int RemotePort { get; set; }

        public override string ToString()
        {
            return string.Format("{0} {1}:{2}", GetType().Name, RemoteHost, RemotePort);
        }

        protected override void OnOpen()
        {
            TcpClient client = new TcpClient();
            try
            {
                IAsyncResult connect = client.BeginConnect(RemoteHost, RemotePort, null, null);
                // WaitOne takes WriteTimeout as milliseconds; when it expires, the throw goes to
                // the catch below, which closes the half-made client.
                if (!connect.AsyncWaitHandle.WaitOne(WriteTimeout))
                {
                    throw new TimeoutException(string.Format("Connecting to {0}:{1} timed out.", RemoteHost, RemotePort));
                }
                // EndConnect rethrows a failed connect, such as a refused one.
                client.EndConnect(connect);
                client.NoDelay = true;
            }
            catch
            {
                client.Close();
                throw;
            }

            // The fields are set only after a successful connect, so a failed Open leaves them as
            // they were.
            m_client = client;
            m_stream = client.GetStream();
            m_receiveThread = new Thread(ReceiveLoop);
            m_receiveThread.IsBackground = true;
            m_receiveThread.Name = ToString();
            // The stream is the thread's argument, so the loop keeps its own reference to compare
            // with m_stream.
            m_receiveThread.Start(m_stream);
        }

        protected override void OnWrite(byte[] buffer, int offset, int count)
        {
            m_stream.Write(buffer, offset, count);
        }

        protected override void OnClose()
        {
            TcpClient client = m_client;
            m_client = null;
            m_stream = null;
            if (client != null)
            {
                client.Close();
            }
        }

        private void ReceiveLoop(object state)
        {
            NetworkStream stream = (NetworkStream)state;
            byte[] buffer = new byte[DefaultBufferSize];
            try
            {
                while (true)
                {
                    int read = stream.Read(buffer, 0, buffer.Length);
                    // Zero bytes means the remote end closed the connection.
                    if (read == 0)
                    {
                        if (m_stream == stream) NotifyReadClosed();
                        return;
                    }
                    NotifyDataRead(buffer, 0, read);
                }
            }
            catch (Exception ex)
            {
                // A read that fails because this end closed the connection is no error.
                if (m_stream == stream) NotifyReadException(ex);
            }
        }
    }
}
