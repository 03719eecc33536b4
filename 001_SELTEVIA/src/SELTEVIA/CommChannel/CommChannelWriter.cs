using System;
using SELTEVIA.Util.Conversion;


namespace SELTEVIA.CommChannel
{
    /// <summary>
    /// Provides write access to a <see cref="CommChannelBase"/> object.
    /// </summary>
	public sealed class CommChannelWriter
	{
		readonly ICommChannel m_channel;
		readonly byte[] m_tmpBuffer;
		readonly EndianBitConverter m_ebc;


		public CommChannelWriter(ICommChannel channel, Endianness endianness)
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
        /// Gets the number of bytes in the write buffer.
        /// </summary>
        public int Written
        {
            get
            {
                return (m_channel.Written);
            }
        }

        /// <summary>
        /// Resets the write buffer of the writer.
        /// </summary>
        /// <returns>The number of bytes that were in the write buffer.</returns>
        public int DiscardWriteBuffer()
        {
            return (m_channel.DiscardWriteBuffer());
        }


		public int Flush()
		{
			return (m_channel.Flush());
		}

        /// <summary>
        /// Writes a byte into the write buffer of the communication channel.
        /// </summary>
        /// <param name="value">Value to write.</param>
		public void Write(byte value)
		{
			m_tmpBuffer[0] = value;
			m_channel.Write(m_tmpBuffer, 0, 1);
		}

        /// <summary>
        /// Writes a byte into the write buffer of the communication channel starting at the specified index.
        /// </summary>
        /// <param name="value">Value to write.</param>
        /// <param name="startIndex">The zero-based index in the write buffer where the byte will be placed.</param>
        public void Write(byte value, int startIndex)
        {
            m_tmpBuffer[0] = value;
            m_channel.Write(m_tmpBuffer, 0, 1, startIndex);
        }

        /// <summary>
        /// Writes 2 bytes into the write buffer of the communication channel.
        /// </summary>
        /// <param name="value">Value to write.</param>
        public void Write(ushort value)
        {
            m_channel.Write(m_ebc.GetBytes(value));
        }

        /// <summary>
        /// Writes 2 bytes into the write buffer of the communication channel starting at the specified index.
        /// </summary>
        /// <param name="value">Value to write.</param>
        /// <param name="startIndex">The zero-based index in the write buffer where the bytes will be placed.</param>
        public void Write(ushort value, int startIndex)
        {
            m_channel.Write(m_ebc.GetBytes(value), startIndex);
        }

        /// <summary>
        /// Writes 2 bytes into the write buffer of the communication channel.
        /// </summary>
        /// <param name="value">Value to write.</param>
        public void Write(short value)
        {
            m_channel.Write(m_ebc.GetBytes(value));
        }

        /// <summary>
        /// Writes 2 bytes into the write buffer of the communication channel starting at the specified index.
        /// </summary>
        /// <param name="value">Value to write.</param>
        /// <param name="startIndex">The zero-based index in the write buffer where the bytes will be placed.</param>
        public void Write(short value, int startIndex)
        {
            m_channel.Write(m_ebc.GetBytes(value), startIndex);
        }

        /// <summary>
        /// Writes 4 bytes into the write buffer of the communication channel.
        /// </summary>
        /// <param name="value">Value to write.</param>
        public void Write(uint value)
        {
            m_channel.Write(m_ebc.GetBytes(value));
        }

        /// <summary>
        /// Writes 4 bytes into the write buffer of the communication channel starting at the specified index.
        /// </summary>
        /// <param name="value">Value to write.</param>
        /// <param name="startIndex">The zero-based index in the write buffer where the bytes will be placed.</param>
        public void Write(uint value, int startIndex)
        {
            m_channel.Write(m_ebc.GetBytes(value), startIndex);
        }

        /// <summary>
        /// Writes 4 bytes into the write buffer of the communication channel.
        /// </summary>
        /// <param name="value">Value to write.</param>
        public void Write(int value)
        {
            m_channel.Write(m_ebc.GetBytes(value));
        }

        /// <summary>
        /// Writes 4 bytes into the write buffer of the communication channel starting at the specified index.
        /// </summary>
        /// <param name="value">Value to write.</param>
        /// <param name="startIndex">The zero-based index in the write buffer where the bytes will be placed.</param>
        public void Write(int value, int startIndex)
        {
            m_channel.Write(m_ebc.GetBytes(value), startIndex);
        }

        /// <summary>
        /// Writes a specified number of bytes into the write buffer of the communication channel.
        /// </summary>
        /// <param name="buffer">The buffer containing the bytes to write.</param>
        /// <param name="offset">The zero-based index in the buffer where the bytes to write begins.</param>
        /// <param name="count">The maximum number of bytes to write.</param>
		public void Write(byte[] buffer, int offset, int count)
		{
			m_channel.Write(buffer, offset, count);
		}

        /// <summary>
        /// Writes a specified number of bytes into the write buffer of the communication channel.
        /// The bytes will be placed in the write buffer starting at the specified index.
        /// </summary>
        /// <param name="buffer">The buffer containing the bytes to write.</param>
        /// <param name="offset">The zero-based index in the buffer where the bytes to write begins.</param>
        /// <param name="count">The maximum number of bytes to write.</param>
        /// <param name="startIndex">The zero-based index in the write buffer where the bytes will be placed.</param>
        public void Write(byte[] buffer, int offset, int count, int startIndex)
        {
            m_channel.Write(buffer, offset, count, startIndex);
        }
	}
}
