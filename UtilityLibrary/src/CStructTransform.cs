/*
 * Converts between byte buffers and marshalled structures for device data, and exposes the C
 * runtime's memcmp, memcpy and memset for raw array and pointer work. Each struct conversion
 * allocates an unmanaged buffer of Marshal.SizeOf bytes, moves the data through it with
 * StructureToPtr or PtrToStructure, and frees it in a finally block on every path. The
 * byte-to-struct readers clamp the copy to the struct size and return default or null for a start
 * index past the end or a failed copy, instead of throwing.
 */
using System;
using System.Runtime.InteropServices;


namespace Velnorio.BelbeTec.VelnorioLibrarySolution.UtilityLibrary
{
    public class CStructTransform
    {
        /// <summary>
        /// P/Invoke entries into msvcrt: byte[] arguments are pinned for the call, and count is in
        /// bytes with no bounds check, so every buffer must hold at least count bytes.
        /// </summary>
        [DllImport("msvcrt.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern int memcmp(byte[] ptr1, byte[] ptr2, UInt32 count);

        [DllImport("msvcrt.dll", CallingConvention = CallingConvention.Cdecl)]
        public unsafe static extern int memcmp(byte[] ptr1, byte* ptr2, UInt32 count);

        [DllImport("msvcrt.dll", CallingConvention = CallingConvention.Cdecl)]
        public unsafe static extern int memcmp(byte* ptr1, byte[] ptr2, UInt32 count);

        [DllImport("msvcrt.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern void memcpy(byte[] dest, byte[] src, UInt32 count);

        [DllImport("msvcrt.dll", CallingConvention = CallingConvention.Cdecl)]
        public unsafe static extern void memcpy(byte* dest, byte[] src, UInt32 count);

        [DllImport("msvcrt.dll", CallingConvention = CallingConvention.Cdecl)]
        public unsafe static extern void memcpy(byte* dest, byte* src, UInt32 count);

        [DllImport("msvcrt.dll", CallingConvention = CallingConvention.Cdecl)]
        public unsafe static extern void memcpy(byte[] dest, byte* src, UInt32 count);

        /// <summary>
        /// Bound under the name MemSet through EntryPoint; per the C memset contract, the low byte
        /// of c is written to each of count bytes and dest is returned.
        /// </summary>
        [DllImport("msvcrt.dll", EntryPoint = "memset", CallingConvention = CallingConvention.Cdecl)]
        public unsafe static extern IntPtr MemSet(byte* dest, int c, int count);

        /// <summary>
        /// Accepts a boxed struct or a class with sequential or explicit layout; fDeleteOld is
        /// false because the fresh buffer holds no earlier structure to release.
        /// </summary>
        public static byte[] StructToBytesMarshal(object data)
        {
            int nLength = Marshal.SizeOf(data);
            IntPtr p = Marshal.AllocHGlobal(nLength);

            try
            {
                Marshal.StructureToPtr(data, p, false);
                byte[] bytes = new byte[nLength];
                Marshal.Copy(p, bytes, 0, nLength);
                return bytes;
            }
            finally
            {
                Marshal.FreeHGlobal(p);
            }
        }

        public static byte[] StructToBytesMarshal<T>(ref T data) where T : struct
        {
            int nLength = Marshal.SizeOf<T>();
            IntPtr p = Marshal.AllocHGlobal(nLength);

            try
            {
                Marshal.StructureToPtr(data, p, false);
                byte[] bytes = new byte[nLength];
                Marshal.Copy(p, bytes, 0, nLength);
                return bytes;
            }
            finally
            {
                Marshal.FreeHGlobal(p);
            }
        }

        /// <summary>
        /// 复制内存并输出类型结构体
        /// </summary>
        /// <param name="srcBytes">源数据</param>
        /// <param name="nBytesLength">复制数据的长度，是否异常等有使用者自主判断</param>
        /// <returns></returns>
        public static T BytesToStruct<T>(byte[] srcBytes, UInt32 nBytesLength, int srcStartIndex = 0) where T : struct
        {
            // A null srcBytes throws here, outside the try, so it is not turned into default; an
            // index at or past the end returns default(T) without allocating.
            if (srcStartIndex >= srcBytes.Length)
                return default;

            int nTotalLength = Marshal.SizeOf<T>();
            IntPtr p = Marshal.AllocHGlobal(nTotalLength);

            try
            {
                Marshal.Copy(new byte[nTotalLength], 0, p, nTotalLength);
                // Copies at most the struct size: for a 16-byte struct, nBytesLength 20 copies 16
                // bytes and nBytesLength 8 copies 8. A negative index or a range running past
                // srcBytes throws inside Marshal.Copy and is caught below.
                if (nBytesLength > nTotalLength)
                {
                    Marshal.Copy(srcBytes, srcStartIndex, p, nTotalLength);
                }
                else
                {
                    Marshal.Copy(srcBytes, srcStartIndex, p, (int)nBytesLength);
                }
                return Marshal.PtrToStructure<T>(p);
            }
            catch (Exception)
            {
                return default;
            }
            finally
            {
                Marshal.FreeHGlobal(p);
            }
        }

        public static object BytesToStructMarshal(byte[] srcBytes, UInt32 nBytesLength, Type structType, int nsrcStartIndex = 0)
        {
            // The size is taken before the index check, so a type with no marshallable layout
            // throws even when the index is out of range.
            int nTotalLength = Marshal.SizeOf(structType);

            if (nsrcStartIndex >= srcBytes.Length)
                return null;

            IntPtr p = Marshal.AllocHGlobal(nTotalLength);

            try
            {
                Marshal.Copy(new byte[nTotalLength], 0, p, nTotalLength);
                if (nBytesLength > nTotalLength)
                {
                    Marshal.Copy(srcBytes, nsrcStartIndex, p, nTotalLength);
                }
                else
                {
                    Marshal.Copy(srcBytes, nsrcStartIndex, p, (int)nBytesLength);
                }
                return Marshal.PtrToStructure(p, structType);
            }
            catch (Exception)
            {
                return null;
            }
            finally
            {
                Marshal.FreeHGlobal(p);
            }
        }

        /// <summary>
        /// Reads Marshal.SizeOf&lt;T&gt;() bytes from pData, which must point to at least that much
        /// valid memory.
        /// </summary>
        public static unsafe T BytePtrToStructure<T>(byte* pData) where T : struct
        {
            return Marshal.PtrToStructure<T>((IntPtr)pData);
        }

        /// <summary>
        /// If the source is longer, it is cut to _uDestLength; otherwise the tail is zeroed. With
        /// _uSrcLength 6 and _uDestLength 10, bytes 0 to 5 are copied and 6 to 9 are set to 0.
        /// _uDestLength must not exceed the array length, because MemoryCopy gets that same value
        /// as its limit.
        /// </summary>
        public static unsafe void StructCopy(byte* _pByteSrc,  byte[] _arrByteDest, UInt32 _uSrcLength, UInt32 _uDestLength)
        {
            fixed (byte* pDestArray = _arrByteDest)
            {
                if (_uSrcLength >= _uDestLength)
                {
                    System.Buffer.MemoryCopy((void*)_pByteSrc, pDestArray, _uDestLength, _uDestLength);
                }
                else
                {
                    System.Buffer.MemoryCopy(_pByteSrc, pDestArray, _uSrcLength, _uSrcLength);
                    for (UInt32 i = _uSrcLength; i < _uDestLength; ++i)
                    {
                        _arrByteDest[i] = 0;
                    }
                }
            }
        }

        public static unsafe void StructCopy(byte* _pByteSrc, byte* _pByteDest, UInt32 _uSrcLength, UInt32 _uDestLength)
        {
            if (_uSrcLength >= _uDestLength)
            {
                System.Buffer.MemoryCopy(_pByteSrc, _pByteDest, _uDestLength, _uDestLength);
            }
            else
            {
                System.Buffer.MemoryCopy(_pByteSrc, _pByteDest, _uSrcLength, _uSrcLength);
                for (UInt32 i = _uSrcLength; i < _uDestLength; ++i)
                {
                    _pByteDest[i] = 0;
                }
            }
        }
        
    }
}
