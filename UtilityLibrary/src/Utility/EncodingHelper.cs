/*
 * Converts between strings and UTF-8 bytes, and prints the first four bytes of an array as a hex
 * number.
 */
using System;
using System.Text;

namespace Velnorio.BelbeTec.VelnorioLibrarySolution.UtilityLibrary.Utility
{
    public static class EncodingHelper
    {
        public static byte[] EncodingStringToBytes(string s)
        {
            return System.Text.Encoding.UTF8.GetBytes(s);
        }

        public static string GetStringFromBytes(byte[] bytes)
        {
            return System.Text.Encoding.UTF8.GetString(bytes);
        }

        /// <summary>
        /// Reads bytes 0 to 3 in machine byte order and prints lowercase hex without leading zeros:
        /// {0x10,0,0,0} gives "10", and shorter arrays give "System.Byte[]".
        /// </summary>
        public static string GetHex16FromBytes(byte[] bytes)
        {
            try
            {
                Int32 n = System.BitConverter.ToInt32(bytes, 0);
                return Convert.ToString(n, 16);
            }
            catch
            {
                return bytes.ToString();
            }
        }
    }
}
