/*
 * Stores up to sixteen bytes in two 64-bit fields and turns them back into a byte array or a
 * 32-character hex string. Bytes 0-7 go into lowValue and bytes 8-15 into highValue, least
 * significant byte first, and CopyTo reverses exactly this mapping. The equality operators and
 * Equals compare raw arrays by first building a struct through the same constructor. Array
 * comparisons therefore follow SetValueCore's rules for padding and truncation.
 */
using System;
using System.Runtime.InteropServices;

namespace Velnorio.BelbeTec.VelnorioLibrarySolution.UtilityLibrary.Utility
{
    /// <summary>
    /// Sequential layout keeps lowValue ahead of highValue in marshaled memory, giving one 16-byte
    /// block.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 4)]
    public struct MD5SimpleValue
    {
        #region Public Fields

        public ulong lowValue;
        public ulong highValue;

        #endregion

        #region Constructors

        /// <summary>
        /// C# requires every field of a struct to be assigned before an instance method such as
        /// SetValueCore can be called from its constructor.
        /// </summary>
        public MD5SimpleValue(byte[] md5)
        {
            this.lowValue = 0;
            this.highValue = 0;
            SetValueCore(md5);
        }

        #endregion

        #region Public Methods

        /// <summary>
        /// arr must hold at least 16 elements; indices 0-15 get the bytes in the order SetValueCore
        /// read them, so an input array of exactly 16 bytes comes back unchanged.
        /// </summary>
        public void CopyTo(byte[] arr)
        {
            arr[0] = (byte)(lowValue & 0xFF);
            arr[1] = (byte)((lowValue >> 0x08) & 0xFF);
            arr[2] = (byte)((lowValue >> 0x10) & 0xFF);
            arr[3] = (byte)((lowValue >> 0x18) & 0xFF);
            arr[4] = (byte)((lowValue >> 0x20) & 0xFF);
            arr[5] = (byte)((lowValue >> 0x28) & 0xFF);
            arr[6] = (byte)((lowValue >> 0x30) & 0xFF);
            arr[7] = (byte)((lowValue >> 0x38) & 0xFF);

            arr[8] = (byte)(highValue & 0xFF);
            arr[9] = (byte)((highValue >> 0x08) & 0xFF);
            arr[10] = (byte)((highValue >> 0x10) & 0xFF);
            arr[11] = (byte)((highValue >> 0x18) & 0xFF);
            arr[12] = (byte)((highValue >> 0x20) & 0xFF);
            arr[13] = (byte)((highValue >> 0x28) & 0xFF);
            arr[14] = (byte)((highValue >> 0x30) & 0xFF);
            arr[15] = (byte)((highValue >> 0x38) & 0xFF);
        }

        public byte[] ToArray()
        {
            byte[] arr = new byte[16];
            CopyTo(arr);
            return arr;
        }

        public override string ToString()
        {
            return this.ToHexString();
        }

        static void SetChar(char[] arr, int index, byte value)
        {
            // The byte splits into its high nibble (value / 16) and low nibble (value % 16); for
            // 0xA7 that gives 10 and then 7, and StringHelper.GetHexValue turns each into a
            // character.
            arr[index] = StringHelper.GetHexValue(value / 16);
            arr[index + 1] = StringHelper.GetHexValue(value % 16);
        }

        public string ToHexString()
        {
            var arr = new char[32]; ;

            // Digits run from byte 15 down to byte 0, the reverse of ToArray's order: for an input
            // whose first byte is 0x01 and whose other bytes are zero, the string ends in "01"
            // instead of starting with it.
            SetChar(arr, 0, (byte)((highValue >> 0x38) & 0xFF));
            SetChar(arr, 2, (byte)((highValue >> 0x30) & 0xFF));
            SetChar(arr, 4, (byte)((highValue >> 0x28) & 0xFF));
            SetChar(arr, 6, (byte)((highValue >> 0x20) & 0xFF));


            SetChar(arr, 8, (byte)((highValue >> 0x18) & 0xFF));
            SetChar(arr, 10, (byte)((highValue >> 0x10) & 0xFF));
            SetChar(arr, 12, (byte)((highValue >> 0x08) & 0xFF));
            SetChar(arr, 14, (byte)((highValue >> 0x00) & 0xFF));

            SetChar(arr, 16, (byte)((lowValue >> 0x38) & 0xFF));
            SetChar(arr, 18, (byte)((lowValue >> 0x30) & 0xFF));
            SetChar(arr, 20, (byte)((lowValue >> 0x28) & 0xFF));
            SetChar(arr, 22, (byte)((lowValue >> 0x20) & 0xFF));


            SetChar(arr, 24, (byte)((lowValue >> 0x18) & 0xFF));
            SetChar(arr, 26, (byte)((lowValue >> 0x10) & 0xFF));
            SetChar(arr, 28, (byte)((lowValue >> 0x08) & 0xFF));
            SetChar(arr, 30, (byte)((lowValue >> 0x00) & 0xFF));

            return new string(arr);
        }

        public void Zero()
        {
            this.lowValue = 0;
            this.highValue = 0;
        }

        /// <summary>
        /// Both fields are reset because SetValueCore ORs bytes into them; without the reset, a
        /// shorter new array would keep the old value's upper bytes.
        /// </summary>
        public void SetValue(byte[] md5)
        {
            this.lowValue = 0;
            this.highValue = 0;
            SetValueCore(md5);
        }

        /// <summary>
        /// The array is zero-padded first, so a null array or one shorter than 16 bytes matches a
        /// struct whose missing bytes are zero, and any bytes past index 15 are ignored.
        /// </summary>
        public static bool operator ==(MD5SimpleValue a, byte[] md5)
        {
            MD5SimpleValue b = new MD5SimpleValue(md5);
            return (a.lowValue == b.lowValue && a.highValue == b.highValue);
        }

        public static bool operator !=(MD5SimpleValue a, byte[] md5)
        {
            MD5SimpleValue b = new MD5SimpleValue(md5);
            return (a.lowValue != b.lowValue || a.highValue != b.highValue);
        }

        public static bool operator ==(byte[] md5, MD5SimpleValue a)
        {
            MD5SimpleValue b = new MD5SimpleValue(md5);
            return (a.lowValue == b.lowValue && a.highValue == b.highValue);
        }

        public static bool operator !=(byte[] md5, MD5SimpleValue a)
        {
            MD5SimpleValue b = new MD5SimpleValue(md5);
            return (a.lowValue != b.lowValue || a.highValue != b.highValue);
        }

        public static bool operator ==(MD5SimpleValue a, MD5SimpleValue b)
        {
            return (a.lowValue == b.lowValue && a.highValue == b.highValue);
        }

        public static bool operator !=(MD5SimpleValue a, MD5SimpleValue b)
        {
            return (a.lowValue != b.lowValue || a.highValue != b.highValue);
        }
        #endregion
        #region Private Methods

        private void SetValueCore(byte[] md5)
        {
            // A null array leaves both fields as the callers set them, which is zero.
            if (md5 == null)
            {
                return;
            }
            // No Break;
            switch (md5.Length)
            {
                case 0:
                    break;
                // Arrays longer than 16 bytes share the default label with case 16, so only their
                // first 16 bytes are read. Each case then jumps to the next lower one, adding one
                // byte per step. For {0x01, 0x02, 0x03} entry is at case 3, giving lowValue
                // 0x030201 and highValue 0.
                default:
                case 16:
                    highValue |= ((ulong)md5[15]) << 0x38;
                    goto case 15;
                case 15:
                    highValue |= ((ulong)md5[14]) << 0x30;
                    goto case 14;
                case 14:
                    highValue |= ((ulong)md5[13]) << 0x28;
                    goto case 13;
                case 13:
                    highValue |= ((ulong)md5[12]) << 0x20;
                    goto case 12;
                case 12:
                    highValue |= ((ulong)md5[11]) << 0x18;
                    goto case 11;
                case 11:
                    highValue |= ((ulong)md5[10]) << 0x10;
                    goto case 10;
                case 10:
                    highValue |= ((ulong)md5[9]) << 0x08;
                    goto case 9;
                case 9:
                    highValue |= (md5[8]);
                    goto case 8;
                case 8:
                    lowValue |= ((ulong)md5[7]) << 0x38;
                    goto case 7;
                case 7:
                    lowValue |= ((ulong)+md5[6]) << 0x30;
                    goto case 6;
                case 6:
                    lowValue |= ((ulong)md5[5]) << 0x28;
                    goto case 5;
                case 5:
                    lowValue |= ((ulong)md5[4]) << 0x20;
                    goto case 4;
                case 4:
                    lowValue |= ((ulong)md5[3]) << 0x18;
                    goto case 3;
                case 3:
                    lowValue |= ((ulong)md5[2]) << 0x10;
                    goto case 2;
                case 2:
                    lowValue |= ((ulong)md5[1]) << 0x08;
                    goto case 1;
                case 1:
                    lowValue |= (md5[0]);
                    break;
            }
        }

        #endregion

        #region Object override

        public override bool Equals(object obj)
        {
            // Arrays go through the array operator and inherit its padding and truncation; any
            // other type, and null, returns false.
            if (obj is byte[])
            {
                return (this == (byte[])obj);
            }

            if (obj is MD5SimpleValue)
            {
                MD5SimpleValue o = (MD5SimpleValue)obj;
                return lowValue == o.lowValue && highValue == o.highValue;
            }
            
            return false;
        }

        public override int GetHashCode()
        {
            // The low part is scaled by 13131 and added to the high part, wrapping in the default
            // unchecked context; that result is multiplied by its own upper 32 bits and cut to
            // int. With lowValue 1 and highValue 0 the hash is 13131, its upper half is 0, and the
            // method returns 0.
            ulong hash = (this.lowValue);
            hash = hash * 13131 + this.highValue;
            return (int)(hash * (hash >> 32));
        }

        #endregion
    }
}
