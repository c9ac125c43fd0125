/*
 * Assorted helpers: a Unix-epoch second count, an eight-digit random string, a float finiteness
 * check, and MD5 hashing of strings, streams and files. UserPasswordSecondEncrypt hashes twice
 * with the string overload, folding the lowercased user name into each round.
 */
using System;
using System.IO;
using System.Security.Cryptography;
using System.Text;
using Newtonsoft.Json;
using Velnorio.BelbeTec.VelnorioLibrarySolution.UtilityLibrary;

namespace Velnorio.BelbeTec.VelnorioLibrarySolution.UtilityLibrary.Utility
{
    public static partial class CUtil
    {
        public static long GetTimeStampSecond()
        {

            // Convert.ToInt64 rounds the fractional seconds to the nearest whole second instead of
            // truncating.
            return Convert.ToInt64((DateTime.UtcNow - new DateTime(1970, 1, 1, 0, 0, 0)).TotalSeconds);
        }
        public static string GetDeviceID()
        {
            string strDeviceID = string.Empty;

            string strTemp;
            // Create a random number borrowing the system's current
            // time as our seed
            int[] elements = new int[] { 0, 1, 2, 3, 4, 5, 6, 7, 8, 9 };
            for (int i = 0; i < 8; ++i)
            {
                // Each digit comes from a fresh Random seeded with the tick count plus i; Next()
                // is non-negative, so % 10 always indexes elements and the result is eight
                // characters of 0–9.
                Random rndNum = new Random((int)DateTime.UtcNow.Ticks + i);
                int index = rndNum.Next() % 10;
                strTemp = string.Format("{0}", elements[index]);
                strDeviceID += strTemp;
            }
            return strDeviceID;
        }

        // check Validity of Float
        public static bool CheckValidity(float value)
        {
            bool ret = true;
            // Only NaN and the infinities give false; every finite value passes.
            if (float.IsNaN(value) || float.IsInfinity(value))
            {
                ret = false;
            }

            if (Math.Abs(value) <= Single.Epsilon)
            {
                value = 0;//clear the epsilon value
            }
            return ret;

        }

        public static String GenerateMD5(String _strTxt)
        {
            using (var md5 = new MD5CryptoServiceProvider())
            {
                Byte[] OriBufferInByte = Encoding.UTF8.GetBytes(_strTxt);
                Byte[] MD5BufferInByte = md5.ComputeHash(OriBufferInByte);
                md5.Dispose();

                StringBuilder MD5Hexstring = new StringBuilder();
                for (int i = 0; i < MD5BufferInByte.Length; i++)
                {
                    // "x2" writes each byte as two lowercase hex digits, turning the 16-byte hash
                    // into 32 characters.
                    MD5Hexstring.Append(MD5BufferInByte[i].ToString("x2"));
                }
                return MD5Hexstring.ToString();
            }
        }

        public static String GenerateMD5(Stream _inputStream)
        {
            using (var md5 = new MD5CryptoServiceProvider())
            {
                // Hashes from the stream's current position to its end; the stream is not disposed
                // here.
                Byte[] MD5BufferInByte = md5.ComputeHash(_inputStream);
                md5.Dispose();

                StringBuilder MD5Hexstring = new StringBuilder();
                for (int i = 0; i < MD5BufferInByte.Length; i++)
                {
                    MD5Hexstring.Append(MD5BufferInByte[i].ToString("x2"));
                }
                return MD5Hexstring.ToString();
            }
        }

        public static byte[] GenerateFileMD5(string _strFileFullPath)
        {
            // Fallback result: returned unchanged when the file is missing or when reading or
            // hashing throws, since the catch swallows every exception.
            byte[] zeroMD5 = new byte[16];
            zeroMD5.Initialize();
            try
            {
                if (!File.Exists(_strFileFullPath))
                {
                    return zeroMD5;
                }
                MD5CryptoServiceProvider md5 = new MD5CryptoServiceProvider();
                byte[] data = File.ReadAllBytes(_strFileFullPath);
                if (data == null)
                {
                    return zeroMD5;
                }
                zeroMD5 = md5.ComputeHash(data);
                md5.Dispose();
            }
            catch (Exception)
            {
            }
            return zeroMD5;
        }

        /// <summary>
        /// Result is MD5(MD5(lower(username) + password) + lower(username)), each as lowercase hex
        /// of UTF-8 text; a null username throws.
        /// </summary>
        public static String UserPasswordSecondEncrypt(String username, String password)
        {
            //先转小写过密码再次加密
            String first = GenerateMD5(username.ToLower() + password);
            //传密码再次加密
            String second = GenerateMD5(first + username.ToLower());

            return second;
        }
    }
}
