/*
 * Computes MD5 digests of strings or byte arrays and returns them as 32 uppercase hex characters,
 * using one hasher per thread, created on first use in that thread and reused by its later calls.
 */
using System;
using System.Security.Cryptography;

namespace Velnorio.BelbeTec.VelnorioLibrarySolution.UtilityLibrary.Utility
{
    public static class HashHelper
    {
        [ThreadStatic]
        private static MD5 md5Hasher;

        private static MD5 GetMD5Hasher()
        {
            if (md5Hasher == null)
            {
                md5Hasher = MD5.Create();
            }
            return md5Hasher;
        }

        public static string MD5Encrypt(string s)
        {
            // Null or empty text returns null, while an empty byte array is still hashed; text is
            // encoded as UTF-8 first.
            if (string.IsNullOrEmpty(s))
            {
                return null;
            }

            return MD5Encrypt(EncodingHelper.EncodingStringToBytes(s));
        }

        public static string MD5Encrypt(byte[] bytes)
        {
            if (bytes == null)
            {
                return null;
            }
            byte[] result = GetMD5Hasher().ComputeHash(bytes);
            string strResult = BitConverter.ToString(result);
            return strResult.Replace("-", "").ToUpper();
        }
    }
}
