namespace SELTEVIA.Util.Conversion
{
    /// <summary>
    /// Byte order of multi-byte values.
    /// </summary>
    public enum Endianness
    {
        BigEndian,
        LittleEndian
    }

    /// <summary>
    /// Converts integers to and from bytes in a fixed byte order, whatever the machine's own.
    /// </summary>
    public abstract class EndianBitConverter
    {
        public ushort ToUInt16(byte[] value, int startIndex)
        {
            return (ushort)FromBytes(value, startIndex, 2);
        }

        public short ToInt16(byte[] value, int startIndex)
        {
            return (short)FromBytes(value, startIndex, 2);
        }

        public uint ToUInt32(byte[] value, int startIndex)
        {
            return (uint)FromBytes(value, startIndex, 4);
        }

        public int ToInt32(byte[] value, int startIndex)
        {
            return (int)FromBytes(value, startIndex, 4);
        }

        public byte[] GetBytes(ushort value)
        {
            return ToBytes(value, 2);
        }

        public byte[] GetBytes(short value)
        {
            return ToBytes((ushort)value, 2);
        }

        public byte[] GetBytes(uint value)
        {
            return ToBytes(value, 4);
        }

        public byte[] GetBytes(int value)
        {
            return ToBytes((uint)value, 4);
        }

        /// <summary>
        /// Index, within a value of <paramref name="size"/> bytes, of the byte of significance <paramref name="significance"/> (0 = least significant).
        /// </summary>
        protected abstract int IndexOf(int significance, int size);

        private ulong FromBytes(byte[] value, int startIndex, int size)
        {
            if (value == null) throw new System.ArgumentNullException("value");
            if (startIndex < 0 || startIndex + size > value.Length) throw new System.ArgumentOutOfRangeException("startIndex");

            ulong result = 0;
            for (int i = 0; i < size; i++)
            {
                result |= (ulong)value[startIndex + IndexOf(i, size)] << (8 * i);
            }
            return result;
        }

        private byte[] ToBytes(ulong value, int size)
        {
            byte[] result = new byte[size];
            for (int i = 0; i < size; i++)
            {
                result[IndexOf(i, size)] = (byte)(value >> (8 * i));
            }
            return result;
        }
    }

    /// <summary>
    /// Most significant byte first.
    /// </summary>
    public sealed class BigEndianBitConverter : EndianBitConverter
    {
        protected override int IndexOf(int significance, int size)
        {
            return size - 1 - significance;
        }
    }

    /// <summary>
    /// Least significant byte first.
    /// </summary>
    public sealed class LittleEndianBitConverter : EndianBitConverter
    {
        protected override int IndexOf(int significance, int size)
        {
            return significance;
        }
    }
}
