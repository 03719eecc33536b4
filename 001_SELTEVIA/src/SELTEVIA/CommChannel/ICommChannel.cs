using System;

namespace SELTEVIA.CommChannel
{
    /// <summary>
    /// A buffered, byte oriented communication channel: writes are collected in a write buffer
    /// and sent by <see cref="Flush"/>, received bytes are collected in a read buffer.
    /// </summary>
    public interface ICommChannel : IDisposable
    {
        int ReadTimeout { get; set; }
        int WriteTimeout { get; set; }

        event StateChangedEventHandler StateChanged;

        CommChannelState State { get; }
        bool IsOpened { get; }
        bool IsClosed { get; }
        int Available { get; }
        int Written { get; }

        void Open();
        void Close();

        int WaitAvailable(int count);
        int WaitAvailable(int count, int timeoutMs);

        int Read(byte[] buffer, int offset, int count);
        void BeginRead(byte[] buffer, int offset, int count, AsyncCallback callback, object userState);
        int EndRead(IAsyncResult asyncResult);

        void Write(byte[] buffer, int offset, int count);
        void Write(byte[] buffer, int offset, int count, int startIndex);
        void Write(byte[] buffer);
        void Write(byte[] buffer, int startIndex);

        int DiscardReadBuffer();
        int DiscardWriteBuffer();
        int Flush();

        byte[] GetReadBuffer();
        byte[] GetWriteBuffer();
    }

    /// <summary>
    /// The states a communication channel passes through.
    /// </summary>
    public enum CommChannelState
    {
        Closed,
        Opening,
        Opened,
        Closing
    }

    /// <summary>
    /// Handles <see cref="ICommChannel.StateChanged"/>.
    /// </summary>
    public delegate void StateChangedEventHandler(ICommChannel sender, CommChannelState state);
}
