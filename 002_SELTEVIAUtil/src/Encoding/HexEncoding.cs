using System;

namespace SELTEVIA.Util.Encoding
{
    /// <summary>
    /// Static class HexEncoding converts bytes to and from their hexadecimal text, two upper case digits a byte.
    /// </summary>
    public static class HexEncoding
    {
        /// <summary>
        /// Returns the hexadecimal text of all bytes; empty for null or no bytes.
        /// </summary>
        public static string ToString(byte[] bytes)
        {
            return bytes == null ? string.Empty : ToString(bytes, 0, bytes.Length);
        }

        /// <summary>
        /// Returns the hexadecimal text of count bytes from offset.
        /// </summary>
        public static string ToString(byte[] bytes, int offset, int count)
        {
            if (bytes == null || count <= 0)
            {
                return string.Empty;
            }
            return BitConverter.ToString(bytes, offset, count).Replace("-", string.Empty);
        }

        /// <summary>
        /// Returns the bytes of a hexadecimal text; white space is ignored, null or empty text gives no bytes.
        /// </summary>
        public static byte[] GetBytes(string hex)
        {
            if (string.IsNullOrEmpty(hex))
            {
                return new byte[0];
            }
            string digits = System.Text.RegularExpressions.Regex.Replace(hex, @"\s", string.Empty);
            if (digits.Length % 2 != 0)
            {
                throw new FormatException("A hexadecimal text must have two digits a byte.");
            }
            byte[] result = new byte[digits.Length / 2];
            for (int i = 0; i < result.Length; i++)
            {
                result[i] = Convert.ToByte(digits.Substring(2 * i, 2), 16);
            }
            return result;
        }
    }
}
