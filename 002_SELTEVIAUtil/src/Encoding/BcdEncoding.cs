using System;
using System.Text;

namespace SELTEVIA.Util.Encoding
{
    /// <summary>
    /// Static class BcdEncoding provides support for [BCD] encoding [B0-B99] and decoding [B0-B153].
    /// </summary>
    public static class BcdEncoding
    {
        /// <summary>
        /// Converts a binary byte to its corresponding BCD encoded byte representation.
        /// </summary>
        public static byte ToBcd(byte binValue)
        {
            if (binValue < 0 || binValue > 99)
            {
                throw new ArgumentOutOfRangeException("binValue", binValue, "Must be in the range [0:99]");
            }
            return System.Convert.ToByte((((binValue / 10) << 4)) + (binValue % 10));
        }

        /// <summary>
        /// Converts a BCD encoded byte to its corresponding binary byte representation.
        /// </summary>
        public static byte ToBinary(byte bcdValue)
        {
            if (bcdValue > 153)
            {
                throw new ArgumentOutOfRangeException("bcdValue", bcdValue, "Must be in the range [0:153 (0x99)]");
            }
            return System.Convert.ToByte(((bcdValue >> 4) * 10) + (bcdValue & 0xF));
        }
    }
}
