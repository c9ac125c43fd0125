/*
 * Static helpers for the packet builders: C runtime memcmp and memcpy imported through P/Invoke,
 * readers that turn zero-terminated byte or char buffers into strings, a char copier for fixed
 * text fields, little-endian encoders for unsigned integers, BinaryFormatter round-tripping, MD5
 * hashing and IP parsing. None of them keep state. SendPackHelper uses ToBytes for the frame
 * header, CharsToCharPtrArray for text fields, GetMD5HashByte for upload digests and GetIPValue
 * for UDP requests.
 */
using System;
using System.IO;
using System.Net;
using System.Runtime.InteropServices;
using System.Runtime.Serialization.Formatters.Binary;
using System.Security.Cryptography;
using System.Text;

namespace SoltaDor.Core.Commom
{
    class Util
    {
        #region Util:Mem Tools
        /// <summary>
        /// These overloads bind to msvcrt.dll with the cdecl convention. The mix of byte[] and
        /// byte* parameters lets callers combine managed arrays with pinned pointers. count is in
        /// bytes and is not checked against any array length.
        /// </summary>
        [DllImport("msvcrt.dll", CharSet = CharSet.Ansi, BestFitMapping = false, ThrowOnUnmappableChar = true, SetLastError = false, CallingConvention = CallingConvention.Cdecl)]
        public static extern int memcmp(byte[] ptr1, byte[] ptr2, int count);

        [DllImport("msvcrt.dll", CharSet = CharSet.Ansi, BestFitMapping = false, ThrowOnUnmappableChar = true, SetLastError = false, CallingConvention = CallingConvention.Cdecl)]
        public unsafe static extern int memcmp(byte[] ptr1, byte* ptr2, int count);

        [DllImport("msvcrt.dll", CharSet = CharSet.Ansi, BestFitMapping = false, ThrowOnUnmappableChar = true, SetLastError = false, CallingConvention = CallingConvention.Cdecl)]
        public unsafe static extern int memcmp(byte* ptr1, byte[] ptr2, int count);

        [DllImport("msvcrt.dll", CharSet = CharSet.Ansi, BestFitMapping = false, ThrowOnUnmappableChar = true, SetLastError = false, CallingConvention = CallingConvention.Cdecl)]
        public static extern void memcpy(byte[] dest, byte[] src, int count);

        [DllImport("msvcrt.dll", CharSet = CharSet.Ansi, BestFitMapping = false, ThrowOnUnmappableChar = true, SetLastError = false, CallingConvention = CallingConvention.Cdecl)]
        public unsafe static extern void memcpy(byte* dest, byte[] src, int count);

        [DllImport("msvcrt.dll", CharSet = CharSet.Ansi, BestFitMapping = false, ThrowOnUnmappableChar = true, SetLastError = false, CallingConvention = CallingConvention.Cdecl)]
        public unsafe static extern void memcpy(byte[] dest, byte* src, int count);
        #endregion

        /// <summary>
        /// Reads up to MaxLength bytes and stops at the first zero. Each byte is widened to one
        /// char rather than decoded as UTF-8, so the bytes 'O', 'K', 0 give "OK", while a byte 0xC3
        /// becomes the char U+00C3.
        /// </summary>
        public unsafe static string szBufToString(byte* pByte, uint MaxLength)
        {
            StringBuilder sb = new StringBuilder();
            for (uint i = 0; i != MaxLength && *(pByte + i) != 0; ++i)
                sb.Append((char)*(pByte + i));
            return sb.ToString();
        }

        /// <summary>
        /// The UTF-16 counterpart: it copies chars until a zero char or until MaxLength chars have
        /// been read.
        /// </summary>
        public unsafe static string wszBufToString(char* pChar, uint MaxLength)
        {
            StringBuilder sb = new StringBuilder();
            for (uint i = 0; i != MaxLength && *(pChar + i) != 0; ++i)
                sb.Append(*(pChar + i));
            return sb.ToString();
        }

        /// <summary>
        /// Copies at most DestLength chars and writes no terminator, so the destination must
        /// already be zeroed for the text to end in a zero char. Five chars into a limit of 3 keep
        /// the first 3.
        /// </summary>
        public unsafe static void CharsToCharPtrArray(char[] Chars, char* pDest, uint DestLength)
        {
            uint MinLength = (uint)Math.Min(Chars.Length, DestLength);
            for (uint i = 0; i != MinLength; ++i)
            {
                *(pDest + i) = Chars[i];
            }
        }

        /// <summary>
        /// Works like the two-argument overload but also reports in length how many bytes were
        /// read, excluding the terminator. length equals MaxLength when no zero byte was found.
        /// </summary>
        public unsafe static string szBufToString(byte* pByte, uint MaxLength, out uint length)
        {
            StringBuilder sb = new StringBuilder();
            uint i = 0;
            for (; i != MaxLength && *(pByte + i) != 0; ++i)
                sb.Append((char)*(pByte + i));
            length = i;
            return sb.ToString();
        }
        #region 序列化byte数组
        /// <summary>
        /// Encodes little-endian, least significant byte first, whatever the machine's byte order.
        /// 0x0102030405060708 gives 08 07 06 05 04 03 02 01.
        /// </summary>
        public static byte[] ToBytes(ulong a)
        {
            var bytes = new byte[8];
            bytes[0] = (byte)(a & 0xFF);
            bytes[1] = (byte)((a >> 8) & 0xFF);
            bytes[2] = (byte)((a >> 16) & 0xFF);
            bytes[3] = (byte)((a >> 24) & 0xFF);
            bytes[4] = (byte)((a >> 32) & 0xFF);
            bytes[5] = (byte)((a >> 40) & 0xFF);
            bytes[6] = (byte)((a >> 48) & 0xFF);
            bytes[7] = (byte)((a >> 56) & 0xFF);
            return bytes;
        }

        /// <summary>
        /// The four-byte form, used for the frame length: 0x30 gives 30 00 00 00.
        /// </summary>
        public static byte[] ToBytes(uint a)
        {
            var bytes = new byte[4];
            bytes[0] = (byte)(a & 0xFF);
            bytes[1] = (byte)((a >> 8) & 0xFF);
            bytes[2] = (byte)((a >> 16) & 0xFF);
            bytes[3] = (byte)((a >> 24) & 0xFF);
            return bytes;
        }

        public static byte[] ToBytes(ushort a)
        {
            var bytes = new byte[2];
            bytes[0] = (byte)(a & 0xFF);
            bytes[1] = (byte)((a >> 8) & 0xFF);
            return bytes;
        }

        /// <summary>
        /// A null object yields null instead of an empty array. Otherwise the object graph is
        /// written with BinaryFormatter, which needs serializable types.
        /// </summary>
        public static byte[] ObjectToByteArray(Object obj)
        {
            if (obj == null)
                return null;
            BinaryFormatter bf = new BinaryFormatter();
            MemoryStream ms = new MemoryStream();
            bf.Serialize(ms, obj);
            return ms.ToArray();
        }

        public static object ByteArrayToObject(byte[] arrBytes)
        {
            // The bytes are copied into a new stream and rewound first, because Deserialize reads
            // from the stream's current position.
            MemoryStream ms = new MemoryStream();
            BinaryFormatter bf = new BinaryFormatter();
            ms.Write(arrBytes, 0, arrBytes.Length);
            ms.Seek(0, SeekOrigin.Begin);
            return bf.Deserialize(ms);
        }
        #endregion

        #region md5 加密
        /// <summary>  
        /// MD5加密 
        /// </summary>  
        /// <param name="source">原字符串</param>  
        /// <returns>加密后的字符串</returns>  
        public static string Md5Func(string source)
        {
            // Null, empty and whitespace-only input are all hashed as the empty string, so they
            // produce the same result.
            if (string.IsNullOrWhiteSpace(source))
            {
                source = "";
            }

            MD5CryptoServiceProvider md5Csp = new MD5CryptoServiceProvider();
            byte[] originalBytes = Encoding.UTF8.GetBytes(source);
            byte[] encodedBytes = md5Csp.ComputeHash(originalBytes);

            md5Csp.Clear();

            string md5Info2 = string.Empty;
            for (int i = 0; i < encodedBytes.Length; i++)
            {
                // Each digest byte becomes two lowercase hex digits, zero padded, so the 16 bytes
                // give 32 characters.
                md5Info2 += Convert.ToString(encodedBytes[i], 16).PadLeft(2, '0');
            }
            md5Info2 = md5Info2.PadLeft(32, '0');
            return md5Info2;
        }



        /// <summary>
        /// Follows the same input rule as Md5Func but returns the raw 16-byte digest instead of hex
        /// text.
        /// </summary>
        public static byte[] Md5FuncByte(string source)
        {
            if (string.IsNullOrWhiteSpace(source))
            {
                source = "";
            }

            MD5CryptoServiceProvider md5Csp = new MD5CryptoServiceProvider();
            byte[] originalBytes = Encoding.UTF8.GetBytes(source);
            byte[] encodedBytes = md5Csp.ComputeHash(originalBytes);

            md5Csp.Clear();
            return encodedBytes;
        }

        public static string GetMD5Hash(byte[] bytedata)
        {
            // Any exception, such as one from a null input, yields an empty string instead of
            // propagating.
            try
            {
                MD5 md5 = new MD5CryptoServiceProvider();

                byte[] retVal = md5.ComputeHash(bytedata);
                md5.Clear();

                StringBuilder sb = new StringBuilder();
                for (int i = 0; i < retVal.Length; i++)
                {
                    sb.Append(retVal[i].ToString("x2"));
                }

                return sb.ToString();
            }
            catch (Exception)
            {

                return "";
            }
        }

        public static byte[] GetMD5HashByte(byte[] bytedata)
        {
            // On any exception this returns null rather than throwing, so callers receive null
            // instead of a digest.
            try
            {
                MD5 md5 = new MD5CryptoServiceProvider();

                byte[] retVal = md5.ComputeHash(bytedata);
                md5.Clear();
                return retVal;
            }
            catch (Exception)
            {

                return null;
            }
        }

        /// <summary>
        /// Returns null for text that is not an IP address. Otherwise it returns the address bytes
        /// in network order: 4 for IPv4 and 16 for IPv6.
        /// </summary>
        public static byte[] GetIPValue(string src)
        {
            IPAddress address = null;
            if (!IPAddress.TryParse(src, out address))
            {
                return null;
            }

            return address.GetAddressBytes();
        }
        #endregion
    }
}
