/*
 * Size helpers and a struct writer. GetByteSuitableUnit chooses a 1024-based unit for a byte
 * count, while FileLengthFormat formats a length with 1000-based divisors and integer division.
 * CreateTempFile probes numbered names in a folder and creates the first free one, reporting
 * failure through its out exception. WriteStructMarshal marshals a struct to unmanaged memory and
 * copies its bytes into a MemoryStream's buffer at the current position.
 */
using System;
using System.IO;
using System.Runtime.InteropServices;

namespace Velnorio.BelbeTec.VelnorioLibrarySolution.UtilityLibrary.Utility
{
    public static partial class CUtil
    {
        /// <summary>
        /// Each value is the unit's size in bytes, so dividing a byte count by (ulong)unit gives
        /// the amount in that unit.
        /// </summary>
        public enum ECompterByteUnit : ulong
        {
            [Enumerate.Attributes.EnumDescription(Desc = "Byte")]
            Byte = 1,
            [Enumerate.Attributes.EnumDescription(Desc = "KB")]
            KB = 1024,
            [Enumerate.Attributes.EnumDescription(Desc = "MB")]
            MB = 1024 * 1024,
            [Enumerate.Attributes.EnumDescription(Desc = "GB")]
            GB = 1024 * 1024 * 1024,
            [Enumerate.Attributes.EnumDescription(Desc = "TB")]
            TB = 1024UL * 1024 * 1024 * 1024,
            [Enumerate.Attributes.EnumDescription(Desc = "EB")]
            EB = 1024UL * 1024 * 1024 * 1024 * 1024,
        }
        public static ECompterByteUnit GetByteSuitableUnit(ulong byteSize)
        {
            // Bounds are exclusive: 1023 gives Byte, 1024 gives KB, 1048576 gives MB, and 1024^5
            // or more gives EB.
            if (byteSize < 1024u * 1024 * 1024)
            {
                if (byteSize < 1024u) return ECompterByteUnit.Byte;
                else if (byteSize < 1024u * 1024) return ECompterByteUnit.KB;
                return ECompterByteUnit.MB;
            }
            else
            {
                if (byteSize < 1024UL * 1024 * 1024 * 1024) return ECompterByteUnit.GB;
                else if (byteSize < 1024UL * 1024 * 1024 * 1024 * 1024) return ECompterByteUnit.TB;
                return ECompterByteUnit.EB;
            }
        }


        public static string FileLengthFormat(Int64 _lLength)
        {
            string ret = string.Empty;
            // Integer division truncates: 1500000 gives "1MB", 999999 gives "999KB", and negative
            // lengths fall through to the Byte branch.
            if (_lLength / (1000 * 1000) >= 1)//大於1MB
            {
                ret = string.Format("{0}MB", (_lLength / (1000 * 1000)));
            }
            else if (_lLength / 1000 >= 1)//大於1KB
            {
                ret = string.Format("{0}KB", (_lLength / 1000));
            }
            else
            {
                ret = string.Format("{0}Byte", _lLength);
            }
            return ret;
        }
        public static String CreateTempFile(string _strFullPath, String _strPrefix, String _strSuffix, out Exception ex)
        {
            _strPrefix = !string.IsNullOrEmpty(_strPrefix) ? _strPrefix : "NEW";
            _strSuffix = !string.IsNullOrEmpty(_strSuffix) ? _strSuffix : "tmp";
            _strFullPath = !string.IsNullOrEmpty(_strFullPath) ? _strFullPath : @"c:\tmp";
            //檢查是否有存在的檔名
            String strFileFullPath = string.Empty;
            try
            {
                //找到可以使用的檔名
                for (int i = 0; i < 1000; ++i)
                {
                    strFileFullPath = string.Format("{0}\\{1}_{2}.{3}", _strFullPath, _strPrefix, i, _strSuffix);
                    if (!System.IO.File.Exists(strFileFullPath))
                    {
                        break;
                    }
                }
                // CreateNew refuses an existing file, so if all of _0 to _999 exist, or the folder
                // is missing, it throws and the catch returns null with the exception in ex.
                using (var fs = System.IO.File.Open(strFileFullPath, FileMode.CreateNew))
                {
                    fs.Close();
                }
            }
            catch (Exception ex1)
            {
                ex = ex1;
                return null;
            }
            ex = null;
            return strFileFullPath;
        }

        public static void WriteStructMarshal<T>(this MemoryStream ms, T data) where T : struct
        {
            WriteStructMarshal(ms, ref data);
        }
        /// <summary>
        /// GetBuffer needs a stream whose buffer is exposed, and the length is grown first so the
        /// copied range lies inside it: a 12-byte struct at position 4 of an empty stream sets the
        /// length to 16, writes bytes 4–15 and leaves the position at 16.
        /// </summary>
        public static void WriteStructMarshal<T>(this MemoryStream ms, ref T data) where T: struct
        {
            var size = Marshal.SizeOf<T>();

            var ptr = Marshal.AllocHGlobal(size);

            try
            {
                Marshal.StructureToPtr(data, ptr, false);

                var offset = ms.Position;
                ms.Seek(size, SeekOrigin.Current);

                if (ms.Length < ms.Position)
                    ms.SetLength(ms.Position);

                var buf = ms.GetBuffer();
                Marshal.Copy(ptr, buf, (int)offset, size);
            }
            finally
            {
                Marshal.FreeHGlobal(ptr);
            }
        }
    }
}
