/*
 * Converts between the current UTC clock, the MCU time struct (a second count plus a Us100 field)
 * counted from MCUBaseUTCTime, 100-ns tick counts, and local DateTime values built on a 1970 base
 * adjusted for daylight saving. It also formats time spans as [d:]hh:mm:ss[.fff] text and parses
 * such text back, with StringToTimeSpan built on StringToSecond.
 */
using Velnorio.BelbeTec.VelnorioLibrarySolution.UtilityLibrary.MCU;
using System;

namespace Velnorio.BelbeTec.VelnorioLibrarySolution.UtilityLibrary.Utility
{
    public static partial class CUtil
    {
        #region MCU time
        public static readonly DateTime MCUBaseUTCTime = new DateTime(2000, 1, 1, 0, 0, 0, DateTimeKind.Utc);
        public static readonly DateTime MCUTestTimeStartUTCTime = new DateTime(2010, 1, 1, 0, 0, 0, DateTimeKind.Utc);
        public static readonly DateTime DataProBaseUTCTime = new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc);

        /// <summary>
        /// Scale for each colon field counted from the right: seconds, minutes, hours, days.
        /// </summary>
        private static readonly int[] TimeSpanScaleSeconds = new[] { 1, 60, 60 * 60, 60 * 60 * 24 };
        public static CMCUStruct.MsTime CalcMCUUTCTime()
        {
            CMCUStruct.MsTime ret;
            // Ticks are 100 ns, so the remainder within the second divided by 1000 gives Us100 in
            // units of 1000 ticks (0–9999): 0.5 s past the second is 5,000,000 ticks and gives
            // 5000.
            var deltaTicks = (DateTime.UtcNow - MCUBaseUTCTime).Ticks;
            ret.Second = (uint)(deltaTicks / TimeSpan.TicksPerSecond);
            deltaTicks %= TimeSpan.TicksPerSecond;
            deltaTicks /= 1000;
            ret.Us100 = (ushort)deltaTicks;
            return ret;
        }

        public static long MCUTimeToFileTime(CMCUStruct.MsTime _time)
        {
            return MCUTimeToFileTime(_time.Second, _time.Us100);
        }
        /// <summary>
        /// Reverses the scaling of CalcMCUUTCTime: seconds become TimeSpan ticks and each _us100
        /// unit 1000 ticks, added onto the fixed start constant.
        /// </summary>
        public static long MCUTimeToFileTime(long _lSecond, ushort _us100)
        {
            const long fileTimeUtcStart = 9466848000000000L;


            long ticks = fileTimeUtcStart;
            ticks += _lSecond * TimeSpan.TicksPerSecond;
            ticks += _us100 * 1000L;
            return ticks;
        }

        /// <summary>
        /// Adds the whole days between MCUBaseUTCTime and utcDateTime, the time of day of
        /// utcDateTime in seconds, and a fixed offset; fractional seconds are dropped.
        /// </summary>
        public static long FromUTCNowToVelnorioFormatLongTime(DateTime utcDateTime)
        {
            long timeNow;
            TimeSpan timeSpan = utcDateTime - MCUBaseUTCTime;
            long sec = utcDateTime.Hour * 3600 + utcDateTime.Minute * 60 + utcDateTime.Second;
            timeNow = timeSpan.Days * 86400 + sec + 946684800;
            return timeNow;
        }
        #endregion

        #region Time Operator
        /// <summary>
        /// During daylight saving time the base is shifted by daylightBias / -60 hours (a bias of
        /// -60 gives +1 h) before conversion to local time; the test uses the current date, not the
        /// date being converted.
        /// </summary>
        public static DateTime GetVelnorioBaseTime()
        {
            double offSetHours;
            if (TimeZone.CurrentTimeZone.IsDaylightSavingTime(DateTime.Now))
            {
                offSetHours = CCheckTimeZoneHelper.GetTimeZone().daylightBias / -60.0;
            }
            else
            {
                offSetHours = 0;
            }
            return TimeZone.CurrentTimeZone.ToLocalTime(DataProBaseUTCTime.AddHours(offSetHours));
        }

        /// <summary>
        /// ns100 counts 100-ns ticks from the base returned by GetVelnorioBaseTime.
        /// </summary>
        public static DateTime FileTimeToDateTime(long ns100)
        {
            return GetVelnorioBaseTime().AddTicks(ns100);
        }
        public static DateTime VelnorioFormatLongTimeToDateTime(long second)
        {
            return GetVelnorioBaseTime().AddSeconds(second);
        }
        /// <summary>
        /// FromSeconds throws for NaN or out-of-range seconds, and the catch turns that into
        /// TimeSpan.Zero.
        /// </summary>
        public static TimeSpan SecondToTimeSpan(double second)
        {
            try
            {
                return TimeSpan.FromSeconds(second);
            }
            catch
            {
                return TimeSpan.Zero;
            }
        }
        /// <summary>
        /// Days and milliseconds are shown only when non-zero: 90061.5 s gives "1:01:01:01.500" and
        /// 61 s gives "00:01:01".
        /// </summary>
        public static String TimeSpanToString(TimeSpan span)
        {
            if (span.Days == 0)
            {
                if (span.Milliseconds != 0)
                {
                    return string.Format("{0:d2}:{1:d2}:{2:d2}.{3:d3}", span.Hours, span.Minutes, span.Seconds,
                        span.Milliseconds);
                }
                return string.Format("{0:d2}:{1:d2}:{2:d2}", span.Hours, span.Minutes, span.Seconds);
            }

            if (span.Milliseconds != 0)
            {
                return string.Format("{0}:{1:d2}:{2:d2}:{3:d2}.{4:d3}", span.Days, span.Hours, span.Minutes, span.Seconds,
                    span.Milliseconds);
            }
            return string.Format("{0}:{1:d2}:{2:d2}:{3:d2}", span.Days, span.Hours, span.Minutes, span.Seconds);
        }
        public static String TimeSpanToString(TimeSpan span, int decimalPlaces)
        {
            if (span.Days == 0)
            {
                if (span.Milliseconds != 0 && decimalPlaces != 0)
                {
                    string format = "{0:d2}:{1:d2}:{2:d2}.{3:d3}";
                    string strNeedFormat = string.Format(format, span.Hours, span.Minutes, span.Seconds,
                        span.Milliseconds);
                    // Truncates the three millisecond digits to decimalPlaces: 12.345 s with 2
                    // places gives "00:00:12.34"; decimalPlaces must be 0–3 for Substring to stay
                    // in range.
                    return strNeedFormat.Substring(0, (strNeedFormat.Length - 3 + decimalPlaces));
                }
                return string.Format("{0:d2}:{1:d2}:{2:d2}", span.Hours, span.Minutes, span.Seconds);
            }

            if (span.Milliseconds != 0 && decimalPlaces != 0)
            {
                var format = "{0}:{1:d2}:{2:d2}:{3:d2}.{4:d3}";
                string strNeedFormat = string.Format(format, span.Days, span.Hours, span.Minutes, span.Seconds,
                    span.Milliseconds);
                return strNeedFormat.Substring(0, (strNeedFormat.Length - 3 + decimalPlaces)); ;
            }
            return string.Format("{0}:{1:d2}:{2:d2}:{3:d2}", span.Days, span.Hours, span.Minutes, span.Seconds);
        }
        #endregion

        /// <summary>
        /// Parses [-][[[d:]h:]m:]s, each field a double in the current culture and not
        /// range-checked: "1:30" gives 90, "-1:00:00" gives -3600 and "90:00" gives 5400. Null or
        /// empty text succeeds with 0, and more than four fields fails.
        /// </summary>
        public static bool StringToSecond(string timeValue, out double result)
        {
            #region Signature

            if (string.IsNullOrEmpty(timeValue))
            {
                result = 0;
                return true;
            }

            bool isNegative = timeValue[0] == '-';
            String[] timeValues = (isNegative ? timeValue.Substring(1) : timeValue).Split(':');
            int nCount = timeValues.Length;
            if (nCount > 4)
            {
                result = 0;
                return false;
            }
            #endregion
            decimal ret = 0;
            var i = 0;
            for (var index = nCount - 1; index >= 0; index--)
            {
                double value;
                if (!double.TryParse(timeValues[index], out value))
                {
                    result = 0;
                    return false;
                }
                try
                {
                    // The decimal cast throws OverflowException for products beyond decimal's
                    // range or NaN, which is reported as failure.
                    ret += (decimal)(value * TimeSpanScaleSeconds[(i++)]);
                }
                catch (OverflowException)
                {
                    result = 0;
                    return false;
                }
            }

            result = (double)(isNegative ? -ret : ret);
            return true;
        }


        /// <summary>
        /// Fails for unparseable text and, unless allowNegative is set, for negative results;
        /// otherwise the value is clamped to ±clampPositiveValue, so "2:00" with a clamp of 60
        /// gives 60 s.
        /// </summary>
        public static bool StringToTimeSpan(string timeValue, out TimeSpan timeSpan, double clampPositiveValue = double.MaxValue, bool allowNegative = false)
        {
            double dResult;
            if (!StringToSecond(timeValue, out dResult) || (dResult < 0 && !allowNegative))
            {
                timeSpan = TimeSpan.Zero;
                return false;
            }
            if (dResult < -clampPositiveValue)
                dResult = -clampPositiveValue;
            else if (dResult > clampPositiveValue)
                dResult = clampPositiveValue;
            try
            {
                timeSpan = TimeSpan.FromSeconds(dResult);
                return true;
            }
            catch
            {
                timeSpan = TimeSpan.Zero;
                return false;
            }
        }
    }
}
