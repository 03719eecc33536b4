using System;
using SELTEVIA.Util.Conversion;
using SELTEVIA.CommChannel.Properties;


namespace SELTEVIA.CommChannel
{
    /// <summary>
    /// Provides read access to the read buffer of a <see cref="CommChannelBase"/> object.
    /// </summary>
	public sealed class CommChannelReader
	{
		readonly ICommChannel m_channel;
		readonly byte[] m_tmpBuffer;
		readonly EndianBitConverter m_ebc;


		public CommChannelReader(ICommChannel channel, Endianness endianness)
		{
			if (channel == null) throw new ArgumentNullException("channel");

			
			m_channel = channel;
			m_tmpBuffer = new byte[4];

			switch (endianness)
			{
				case Endianness.BigEndian:
					m_ebc = new BigEndianBitConverter();
					break;
				case Endianness.LittleEndian:
					m_ebc = new LittleEndianBitConverter();
					break;
				default:
					throw new ArgumentException("endianness");
			}
		}

        /// <summary>
        /// Gets the number of bytes available for reading in the read buffer.
        /// </summary>
        public int Available
        {
            get
            {
                return (m_channel.Available);
            }
        }

        /// <summary>
        /// Resets the read buffer of the reader.
        /// </summary>
        /// <returns>The number of bytes that remained to be read in the read buffer.</returns>
        public int DiscardReadBuffer()
        {
            return (m_channel.DiscardReadBuffer());
        }

        /// <summary>
        /// Waits for the specified number of bytes to be available for reading using the
        /// default read timeout.
        /// </summary>
        /// <param name="count">Number of bytes to wait for.</param>
        /// <returns>Number of milliseconds it took.</returns>
		public int WaitAvailable(int count)
		{
            return (m_channel.WaitAvailable(count));
        }

        /// <summary>
        /// Waits for the specified number of bytes to be available for reading using the
        /// Specified timeout.
        /// </summary>
        /// <param name="count">Number of bytes to wait for.</param>
        /// <param name="timeoutMs">Timeout.</param>
        /// <returns>Number of milliseconds it took.</returns>
        public int WaitAvailable(int count, int timeoutMs)
        {
            return (m_channel.WaitAvailable(count, timeoutMs));
        }

		/// <summary>
		/// Reads a byte from the read buffer of the communication channel and returns it.
		/// </summary>
		/// <returns>Byte that was read.</returns>
		public byte ReadByte()
		{
			switch (m_channel.Read(m_tmpBuffer, 0, 1))
			{
				case 0:
					throw new CommChannelException(CommChannelException.ErrorCodes.CommunicationClosed);
				case 1:
					return (m_tmpBuffer[0]);
				default:
					throw new CommChannelException(CommChannelException.ErrorCodes.EndOfReadBufferReached);
			}
		}

        /// <summary>
        /// Reads 2 bytes from the read buffer of the communication channel and returns them as an unsigned value.
        /// </summary>
        /// <returns>Value that was read.</returns>
		public ushort ReadUInt16()
		{
			switch (m_channel.Read(m_tmpBuffer, 0, 2))
			{
				case 0:
					throw new CommChannelException(CommChannelException.ErrorCodes.CommunicationClosed);
				case 2:
					return (m_ebc.ToUInt16(m_tmpBuffer, 0));
				default:
					throw new CommChannelException(CommChannelException.ErrorCodes.EndOfReadBufferReached);
			}
		}

        /// <summary>
        /// Reads 2 bytes from the read buffer of the communication channel and returns them as a signed value.
        /// </summary>
        /// <returns>Value that was read.</returns>
		public short ReadInt16()
		{
			switch (m_channel.Read(m_tmpBuffer, 0, 2))
			{
				case 0:
					throw new CommChannelException(CommChannelException.ErrorCodes.CommunicationClosed);
				case 2:
					return (m_ebc.ToInt16(m_tmpBuffer, 0));
				default:
					throw new CommChannelException(CommChannelException.ErrorCodes.EndOfReadBufferReached);
			}
		}

        /// <summary>
        /// Reads 4 bytes from the read buffer of the communication channel and returns them as an unsigned value.
        /// </summary>
        /// <returns>Value that was read.</returns>
		public uint ReadUInt32()
		{
			switch (m_channel.Read(m_tmpBuffer, 0, 4))
			{
				case 0:
					throw new CommChannelException(CommChannelException.ErrorCodes.CommunicationClosed);
				case 4:
					return (m_ebc.ToUInt32(m_tmpBuffer, 0));
				default:
					throw new CommChannelException(CommChannelException.ErrorCodes.EndOfReadBufferReached);
			}
		}

        /// <summary>
        /// Reads 4 bytes from the read buffer of the communication channel and returns them as a signed value.
        /// </summary>
        /// <returns>Value that was read.</returns>
		public int ReadInt32()
		{
			switch (m_channel.Read(m_tmpBuffer, 0, 4))
			{
				case 0:
					throw new CommChannelException(CommChannelException.ErrorCodes.CommunicationClosed);
				case 4:
					return (m_ebc.ToInt32(m_tmpBuffer, 0));
				default:
					throw new CommChannelException(CommChannelException.ErrorCodes.EndOfReadBufferReached);
			}
		}

        /// <summary>
        /// Reads the specified number of bytes from the read buffer of the communication channel and returns them.
        /// </summary>
        /// <returns>Byte array that was read.</returns>
		public byte[] ReadBytes(int count)
		{
			if (count < 1) throw new ArgumentException(Resources.MusBeGreaterThanZero, "count");

			byte[] buffer = new byte[count];
			if (m_channel.Read(buffer, 0, buffer.Length) != count)
				 throw new CommChannelException(CommChannelException.ErrorCodes.EndOfReadBufferReached);

			return (buffer);
		}
	}
}
