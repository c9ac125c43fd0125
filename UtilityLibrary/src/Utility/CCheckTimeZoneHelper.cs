/*
 * Wraps the Win32 time-zone API through P/Invoke. Native-layout structs carry the zone data
 * between kernel32 and managed code. GetTimeZone reads the zone and then fills activeTimeBias
 * itself. GetTimeBase builds on GetTimeZone to shift the 1970 epoch by the daylight offset when
 * daylight time is active.
 */
using System;
using System.Runtime.InteropServices;

namespace Velnorio.BelbeTec.VelnorioLibrarySolution.UtilityLibrary.Utility
{
    public class CCheckTimeZoneHelper
    {
        /// <summary>
        /// The eight shorts are in the same order as the 16-bit fields of Win32 SYSTEMTIME, and the
        /// struct's default sequential layout keeps that order.
        /// </summary>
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

        /// <summary>
        /// Sequential Unicode layout with 32-character inline name buffers, so the field order and
        /// types must stay as they are to line up with the native structure.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
        public struct TimeZoneInformation
        {
            public int bias;
            [MarshalAs(UnmanagedType.ByValTStr,SizeConst = 32)]
            public string standardName;
            public SystemTime standardDate;
            public int standardBias;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 32)]
            public string daylightName;
            public SystemTime daylightDate;
            public int daylightBias;
            public int activeTimeBias;
        }

        [DllImport("kernel32.dll", CharSet = CharSet.Auto)]
        public static extern int GetTimeZoneInformation(out TimeZoneInformation lpTimeZoneInformation);

        [DllImport("kernel32.dll", CharSet = CharSet.Auto, SetLastError = true)]
        private static extern bool SetTimeZoneInformation([In]ref TimeZoneInformation lpTimeZoneInformation);
           
        public static TimeZoneInformation GetTimeZone()
        {
            // 操作系统的API，其实也没有什么好讲的。。
            // 只是 activeTimeBias 不知道为啥没有
            // 我就用bias 配合夏令事件得到了activeTimeBias

            TimeZoneInformation tzi;
            // The call's return value is ignored, so only the filled struct is used.
            GetTimeZoneInformation(out tzi);


            // Biases are in minutes, with UTC = local + bias. For example, bias 300 and
            // daylightBias -60 during daylight time give 240; outside daylight time, or when
            // daylightBias is 0, the result stays 300.
            if (!System.TimeZone.CurrentTimeZone.IsDaylightSavingTime(DateTime.Now) || 0 == tzi.daylightBias)
            {
                tzi.activeTimeBias = tzi.bias;
            }
            else
            {
                tzi.activeTimeBias = tzi.bias + tzi.daylightBias;
            }

            return tzi;
        }

        public static void SetTimeZone(TimeZoneInformation tzi)
        {
            // SetLastError = true on the import lets GetLastWin32Error report the failure code.
            if (!SetTimeZoneInformation(ref tzi))
            {
                throw new System.ComponentModel.Win32Exception(Marshal.GetLastWin32Error());
            }
        }

        public static DateTime GetTimeBase()
        {
            // 概念性错误，20160129
            // .NET下，C++觉得，我个人觉得，不需要管夏令事件情况。
            // .NET下计算UTC时间是从1970 年1 1月1日 0点，不过这一时间点为夏令的的话，就会差了1小时
            
            double dTimeOffset;

            // 如果是夏令时间
            if (TimeZone.CurrentTimeZone.IsDaylightSavingTime(DateTime.Now))
            {
                // 由于C++代码的TZ，是东为正，西为副，所以偏移时间要取倒置
                dTimeOffset = (GetTimeZone().daylightBias / -60.0);
            }
            else
            {
                // Outside daylight time the epoch is not shifted. During daylight time,
                // daylightBias -60 gives +1.0 hour, so 01:00 goes into ToLocalTime.
                dTimeOffset = 0;
            }            
            // 得到起始计算时间，发现不加这一小时偏移的话，就不准确了
            // 附加知识下，TimeZone.CurrentTimeZone.UtcOffset.TotalHours 这个貌似不是纯粹的时区
            return TimeZone.CurrentTimeZone.ToLocalTime(new DateTime(1970, 1, 1, 0, 0, 0).AddHours(dTimeOffset));
        }

    }
}
