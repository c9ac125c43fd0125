/*
 * Names the resources whose disk space and memory are watched, holds the check intervals, default
 * limits and warning thresholds, and formats byte counts as text in a fitting unit. The Append
 * methods write into a caller's StringBuilder, and the Get methods wrap them to return a new
 * string.
 */
using System;
using System.Linq;
using System.Text;
using Velnorio.BelbeTec.VelnorioLibrarySolution.UtilityLibrary.Enumerate.Attributes;

namespace Velnorio.BelbeTec.VelnorioLibrarySolution.UtilityLibrary.Utility
{
    public static class CDaqRuntimeResourceUtil
    {
        /// <summary>
        /// Each member's EnumDescription text is what AppendDiskResourceSpace prints before the
        /// size; MaxCount has no description and equals the number of members before it, 7.
        /// </summary>
        public enum EResourceType
        {
            [EnumDescription(Desc = "WinDaq")]
            DaqApp,
            [EnumDescription(Desc = "Master Database")]
            MasterDatabase,
            [EnumDescription(Desc = "Sub Database")]
            SubDatabase,
            [EnumDescription(Desc = "CSV repository")]
            CSV,
            [EnumDescription(Desc = "Buffer File")]
            BufferFile,
            [EnumDescription(Desc = "Remote Master Database")]
            RemoteMasterDatabase,
            [EnumDescription(Desc = "Remote Sub Database")]
            RemoteSubDatabase,

            MaxCount,
        }

        public const int CheckDiskSpanMS = 20000;
        /// <summary>
        /// Traced: 2ul &lt;&lt; 34 is 32 GiB and 999ul &lt;&lt; 30 is 999 GiB, so Max gives 999
        /// GiB.
        /// </summary>
        public static readonly ulong DefaultDiskSafeSpaceByte = Math.Max(2ul << 34, 999ul << 30);
        /// <summary>
        /// 2ul &lt;&lt; 30 is 2 GiB.
        /// </summary>
        public const ulong DiskSpaceWaringMinByte = 2ul << 30;
        public const int DiskTriggerWarningCount = 3;
        public const int DiskTriggerWarningMS = 60000;
        public const int DiskLogMS = 60000;
        public const string DiskFreeSpaceTitle = "Daq Disk Free Space";

        public const int CheckDaqMemorySpanMS = 10000;
        /// <summary>
        /// Traced: 3 * 256 MiB - 1 is 768 MiB less one byte, so Min gives 150 MiB.
        /// </summary>
        public static readonly ulong DefaultMemorySafeSpaceByte = Math.Min(3 * 256 * 1024 * 1024ul - 1, 150 * 1024 * 1024ul);
        public const ulong DaqMemoryWarnMaxByte = 3006477107ul;
        /// <summary>
        /// 40 * 64 MiB - 1 is 2560 MiB less one byte.
        /// </summary>
        public const ulong DaqMemoryEarlyWarningMaxByte = 40 * 64 * 1024 * 1024ul - 1;
        public const int DaqMemoryTriggerWarningCount = 2;
        public const int DaqMemoryTriggerWarningMS = 20000;
        public const int DaqMemoryLogMS = 20000;
        public const string DaqMemoryTitle = "Daq process consumes system memory";

        public static void AppendMemorySize(StringBuilder sb, ulong memoryByte)
        {
            // The unit's enum value is the divisor, so a unit whose value is 1048576 turns 3145728
            // into "3.00". Raw bytes print without decimals, and the decimal separator follows the
            // current culture.
            CUtil.ECompterByteUnit unit = CUtil.GetByteSuitableUnit(memoryByte);
            if (unit == CUtil.ECompterByteUnit.Byte)
            {
                sb.Append(memoryByte);
            }
            else
            {
                sb.Append(((double)memoryByte / (long)unit).ToString("0.00"));
            }
            sb.Append(' ');
            sb.Append(Enumerate.CEnumUtil.GetDescription(unit));
        }

        public static string GetMemorySize(ulong size)
        {
            StringBuilder sb = new StringBuilder();
            AppendMemorySize(sb, size);
            return sb.ToString();
        }

        /// <summary>
        /// Same number formatting as AppendMemorySize, wrapped as the resource description followed
        /// by the size and unit in parentheses.
        /// </summary>
        public static void AppendDiskResourceSpace(EResourceType type, ulong size, StringBuilder sb)
        {
            sb.Append(Enumerate.CEnumUtil.GetDescription(type));
            sb.Append('(');
            CUtil.ECompterByteUnit unit = CUtil.GetByteSuitableUnit(size);
            if (unit == CUtil.ECompterByteUnit.Byte)
            {
                sb.Append(size);
            }
            else
            {
                sb.Append(((double)size / (long)unit).ToString("0.00"));
            }
            sb.Append(' ');
            sb.Append(Enumerate.CEnumUtil.GetDescription(unit));
            sb.Append(')');
        }

        public static string GetDiskResourceSpace(EResourceType type, ulong size)
        {
            StringBuilder sb = new StringBuilder();
            AppendDiskResourceSpace(type, size, sb);
            return sb.ToString();
        }
    }
}
