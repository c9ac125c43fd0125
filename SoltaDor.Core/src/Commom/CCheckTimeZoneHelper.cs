/*
 * Wraps the Windows kernel32 time zone calls: reads the current zone into a marshalled struct,
 * writes one back, and derives a local epoch time. GetTimeZone fills the struct and then sets
 * activeTimeBias itself. SetTimeZone surfaces a failed write as an exception. GetTimeBase reuses
 * GetTimeZone's daylightBias to shift 1970-01-01 before converting it to local time.
 */
using System;
using System.Runtime.InteropServices;

namespace SoltaDor.Core.Commom
{
    public class CCheckTimeZoneHelper
    {
        #region 时区设置相关函数（这里的DllImport应该是全部小写的kernel32.dll）           
        /// <summary>
        /// Sequential Unicode layout with 32-character inline names mirrors the native structure;
        /// activeTimeBias follows the native fields and is filled only by GetTimeZone.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
        public struct TimeZoneInformation
        {
            public int bias;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 32)]
            public string standardName;
            public SystemTime standardDate;
            public int standardBias;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 32)]
            public string daylightName;
            public SystemTime daylightDate;
            public int daylightBias;
            public int activeTimeBias;             //活动时区偏移量=glTimeZoneBias
        }
        public struct SystemTime
        {
            public short year;
            public short month;
            public short dayOfWeek;
            public short day;
            public short hour;
            public short minute;
            public short second;
            public short milliseconds;
        }

        [DllImport("kernel32.dll", CharSet = CharSet.Auto)]
        public static extern int GetTimeZoneInformation(out TimeZoneInformation lpTimeZoneInformation);
        #endregion

        [DllImport("kernel32.dll", CharSet = CharSet.Auto, SetLastError = true)]
        private static extern bool SetTimeZoneInformation([In] ref TimeZoneInformation lpTimeZoneInformation);

        /// <summary>
        /// CLR获取系统时区的方式：
        /// TimeZone.CurrentTimeZone.GetUtcOffset(DateTime.Now).TotalMilliseconds
        /// </summary>
        public static TimeZoneInformation GetTimeZone()
        {
            TimeZoneInformation tzi;
            GetTimeZoneInformation(out tzi);
            // Biases are minutes with UTC = local + bias, so daylightBias is added only while the
            // CLR reports daylight saving now. For example, bias 300 and daylightBias -60 give
            // activeTimeBias 240 during daylight saving and 300 otherwise.
            if (!TimeZone.CurrentTimeZone.IsDaylightSavingTime(DateTime.Now) || tzi.daylightBias == 0)
            {
                //这个活动偏移时间——这是CLR中判断系统时区时的标准
                tzi.activeTimeBias = tzi.bias;
            }
            else
            {
                tzi.activeTimeBias = tzi.bias + tzi.daylightBias;
            }
            return tzi;
        }

        /// <summary>
        /// 设置系统时区，如果是只读权限，这个将会没法设置系统时区
        /// </summary>        
        public static void SetTimeZone(TimeZoneInformation tzi)
        {
            if (!SetTimeZoneInformation(ref tzi))
            {
                // SetLastError = true on the import keeps the native error code, such as a missing
                // privilege, available here.
                throw new System.ComponentModel.Win32Exception(Marshal.GetLastWin32Error());
            }
        }

        /// <summary>
        /// 计算获取当前时区的基准时间
        /// </summary>        
        public static DateTime GetTimeBase()
        {
            //获取当前时区的日光偏移值
            double hours;
            if (TimeZone.CurrentTimeZone.IsDaylightSavingTime(DateTime.Now))
            {
                // A daylightBias of -60 minutes becomes +1.0 hour; outside daylight saving the
                // epoch is not shifted.
                hours = GetTimeZone().daylightBias / -60.0;
            }
            else
            {
                hours = 0.0;
            }

            return TimeZone.CurrentTimeZone.ToLocalTime(new DateTime(1970, 1, 1, 0, 0, 0).AddHours(hours));
        }
    }
}
