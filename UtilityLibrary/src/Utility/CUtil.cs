/*
 * General numeric, text and collection helpers on the partial CUtil class. The core is a family of
 * strtol-style parsers (StringToUInt, StringToInt, StringToULong, StringToLong, StringToDouble)
 * that read from a start index, accept leading whitespace, a sign and a base prefix, and report
 * through endIndex where parsing stopped; they read characters through GetChar, which yields '\0'
 * past the end so no loop needs its own bounds check. Around them sit clamping, power-of-two
 * rounding, wrap-aware tick checks, reflection-based deep copy, binary-search bounds, run
 * grouping, in-place list filtering and resizing, plus Win32 imports.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO.Compression;
using Newtonsoft.Json;
using System.Linq;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Security.Cryptography;
using System.Security.Principal;
using System.Security;
using System.Text;
using System.Text.RegularExpressions;
using System.Xml.Serialization;
using System.Windows.Forms;
using log4net;
using System.ServiceProcess;

using Velnorio.BelbeTec.VelnorioLibrarySolution.UtilityLibrary.MCU;
using Velnorio.BelbeTec.VelnorioLibrarySolution.UtilityLibrary.Utility.Scope;
using Velnorio.BelbeTec.VelnorioLibrarySolution.UtilityLibrary;

namespace Velnorio.BelbeTec.VelnorioLibrarySolution.UtilityLibrary.Utility
{
    public static partial class CUtil
    {
        #region DataTransfer
        public enum EStringToValueType : int { PERCENTAGE_VALUE, NORMAL_VALUE, MM_VALUE, MVUD_VALUE, };

        public const int DefaultMaxnumOfHistoryTestNamePerChan = 100;

        public const int PlaySoundIntervalMS = 10000;
        public const int RestartAudioServiceIntervalMS = 1800000;

        public const float MAX_FLOAT = 3.4E+38f; //Max float is 3.4028235E+38, but it will generate error sometimes.
        public const float MIN_FLOAT = -3.4E+38f; //Min float is -3.4028235E+38, but it will generate error sometimes.
        public const int MAX_INT = 2147483547; //Max int is 2147483647;
        // We only display limited decimal places
        public const String Keep7DecimalPlacesFormat = "{0:0.#######}";
        public const String Keep9DecimalPlacesFormat = "{0:0.#########}";
        public const string NUMBERIC_CHARACTER = "1234567890E.-"; //数字字符表

        public const string REGISTER_GUID = "30771EFB-B631-458a-94B3-34A67F2DE42F";
        public static readonly Encoding RegisterMachineEncoding = Encoding.GetEncoding(936);
        #endregion

        private static RegionInfo s_systemRegionInfo;

        [DllImport("kernel32.dll")]
        public static extern IntPtr LoadLibrary(string dllToLoad);

        [DllImport("kernel32.dll")]
        public static extern IntPtr GetProcAddress(IntPtr hModule, string procedureName);

        [DllImport("kernel32.dll")]
        public static extern bool FreeLibrary(IntPtr hModule);



        /// <summary>
        /// The frequency is in counts per second; a QueryPerformanceCounter difference divided by
        /// it gives elapsed seconds.
        /// </summary>
        [DllImport("kernel32"), SuppressUnmanagedCodeSecurity]
        public static extern bool QueryPerformanceFrequency(ref long PerformanceFrequency);

        [DllImport("kernel32"), SuppressUnmanagedCodeSecurity]
        public static extern bool QueryPerformanceCounter(ref long PerformanceCount);

        /// <summary>
        /// timeBeginPeriod raises the system timer resolution until a matching timeEndPeriod with
        /// the same value, so calls must be paired.
        /// </summary>
        [DllImport("winmm.dll", EntryPoint = "timeBeginPeriod", SetLastError = true), SuppressUnmanagedCodeSecurity]
        public static extern uint TimeBeginPeriod(uint uMilliseconds);

        [DllImport("winmm.dll", EntryPoint = "timeEndPeriod", SetLastError = true), SuppressUnmanagedCodeSecurity]
        public static extern uint TimeEndPeriod(uint uMilliseconds);

        [DllImport("kernel32")]
        public static extern ulong GetTickCount64();


        /// <summary>
        /// Makes en-US the default culture and UI culture for threads that have not been given a
        /// culture explicitly, which fixes how double.TryParse and string.Format in these helpers
        /// read and write numbers.
        /// </summary>
        public static void SetDefaultCulture()
        {
            CultureInfo culture = CultureInfo.CreateSpecificCulture("en-US");
            CultureInfo.DefaultThreadCurrentCulture = culture;
            CultureInfo.DefaultThreadCurrentUICulture = culture;
        }

        #region Phone code
        /// <summary>
        /// Built once at type initialization; string keys use the default ordinal comparer, so
        /// lookups are case-sensitive.
        /// </summary>
        private static readonly Dictionary<string, int> s_isoToPhoneCode = CreateIsoToPhoneCode();

        private static Dictionary<string, int> CreateIsoToPhoneCode()
        {
            return new Dictionary<string, int>(255)
            {
                { "AF", 93 }, { "AL", 355 }, { "DZ", 213 }, { "AS", 1684 }, { "AD", 376 }, { "AO", 244 },
                { "AI", 1264 }, { "AQ", 672 }, { "AG", 1268 }, { "AR", 54 }, { "AM", 374 }, { "AW", 297 },
                { "AU", 61 }, { "AT", 43 }, { "AZ", 994 }, { "BS", 1242 }, { "BH", 973 }, { "BD", 880 },
                { "BB", 1246 }, { "BY", 375 }, { "BE", 32 }, { "BZ", 501 }, { "BJ", 229 }, { "BM", 1441 },
                { "BT", 975 }, { "BO", 591 }, { "BA", 387 }, { "BW", 267 }, { "BR", 55 }, { "IO", 246 },
                { "VG", 1284 }, { "BN", 673 }, { "BG", 359 }, { "BF", 226 }, { "BI", 257 }, { "KH", 855 },
                { "CM", 237 }, { "CA", 1 }, { "CV", 238 }, { "KY", 1345 }, { "CF", 236 }, { "TD", 235 },
                { "CL", 56 }, { "CN", 86 }, { "CX", 61 }, { "CC", 61 }, { "CO", 57 }, { "KM", 269 },
                { "CK", 682 }, { "CR", 506 }, { "HR", 385 }, { "CU", 53 }, { "CW", 599 }, { "CY", 357 },
                { "CZ", 420 }, { "CD", 243 }, { "DK", 45 }, { "DJ", 253 }, { "DM", 1767 }, { "DO", 1849 },
                { "TL", 670 }, { "EC", 593 }, { "EG", 20 }, { "SV", 503 }, { "GQ", 240 }, { "ER", 291 },
                { "EE", 372 }, { "ET", 251 }, { "FK", 500 }, { "FO", 298 }, { "FJ", 679 }, { "FI", 358 },
                { "FR", 33 }, { "PF", 689 }, { "GA", 241 }, { "GM", 220 }, { "GE", 995 }, { "DE", 49 },
                { "GH", 233 }, { "GI", 350 }, { "GR", 30 }, { "GL", 299 }, { "GD", 1473 }, { "GU", 1671 },
                { "GT", 502 }, { "GG", 441481 }, { "GN", 224 }, { "GW", 245 }, { "GY", 592 }, { "HT", 509 },
                { "HN", 504 }, { "HK", 852 }, { "HU", 36 }, { "IS", 354 }, { "IN", 91 }, { "ID", 62 },
                { "IR", 98 }, { "IQ", 964 }, { "IE", 353 }, { "IM", 441624 }, { "IL", 972 }, { "IT", 39 },
                { "CI", 225 }, { "JM", 1876 }, { "JP", 81 }, { "JE", 441534 }, { "JO", 962 }, { "KZ", 7 },
                { "KE", 254 }, { "KI", 686 }, { "XK", 383 }, { "KW", 965 }, { "KG", 996 }, { "LA", 856 },
                { "LV", 371 }, { "LB", 961 }, { "LS", 266 }, { "LR", 231 }, { "LY", 218 }, { "LI", 423 },
                { "LT", 370 }, { "LU", 352 }, { "MO", 853 }, { "MK", 389 }, { "MG", 261 }, { "MW", 265 },
                { "MY", 60 }, { "MV", 960 }, { "ML", 223 }, { "MT", 356 }, { "MH", 692 }, { "MR", 222 },
                { "MU", 230 }, { "YT", 262 }, { "MX", 52 }, { "FM", 691 }, { "MD", 373 }, { "MC", 377 },
                { "MN", 976 }, { "ME", 382 }, { "MS", 1664 }, { "MA", 212 }, { "MZ", 258 }, { "MM", 95 },
                { "NA", 264 }, { "NR", 674 }, { "NP", 977 }, { "NL", 31 }, { "AN", 599 }, { "NC", 687 },
                { "NZ", 64 }, { "NI", 505 }, { "NE", 227 }, { "NG", 234 }, { "NU", 683 }, { "KP", 850 },
                { "MP", 1670 }, { "NO", 47 }, { "OM", 968 }, { "PK", 92 }, { "PW", 680 }, { "PS", 970 },
                { "PA", 507 }, { "PG", 675 }, { "PY", 595 }, { "PE", 51 }, { "PH", 63 }, { "PN", 64 },
                { "PL", 48 }, { "PT", 351 }, { "PR", 1939 }, { "QA", 974 }, { "CG", 242 }, { "RE", 262 },
                { "RO", 40 }, { "RU", 7 }, { "RW", 250 }, { "BL", 590 }, { "SH", 290 }, { "KN", 1869 },
                { "LC", 1758 }, { "MF", 590 }, { "PM", 508 }, { "VC", 1784 }, { "WS", 685 }, { "SM", 378 },
                { "ST", 239 }, { "SA", 966 }, { "SN", 221 }, { "RS", 381 }, { "SC", 248 }, { "SL", 232 },
                { "SG", 65 }, { "SX", 1721 }, { "SK", 421 }, { "SI", 386 }, { "SB", 677 }, { "SO", 252 },
                { "ZA", 27 }, { "KR", 82 }, { "SS", 211 }, { "ES", 34 }, { "LK", 94 }, { "SD", 249 },
                { "SR", 597 }, { "SJ", 47 }, { "SZ", 268 }, { "SE", 46 }, { "CH", 41 }, { "SY", 963 },
                { "TW", 886 }, { "TJ", 992 }, { "TZ", 255 }, { "TH", 66 }, { "TG", 228 }, { "TK", 690 },
                { "TO", 676 }, { "TT", 1868 }, { "TN", 216 }, { "TR", 90 }, { "TM", 993 }, { "TC", 1649 },
                { "TV", 688 }, { "VI", 1340 }, { "UG", 256 }, { "UA", 380 }, { "AE", 971 }, { "GB", 44 },
                { "US", 1 }, { "UY", 598 }, { "UZ", 998 }, { "VU", 678 }, { "VA", 379 }, { "VE", 58 },
                { "VN", 84 }, { "WF", 681 }, { "EH", 212 }, { "YE", 967 }, { "ZM", 260 }, { "ZW", 263 },
            };
        }

        /// <summary>
        /// Returns -1 for any code not in the table, including lower-case input; a null code throws
        /// from TryGetValue.
        /// </summary>
        public static int GetCountriesPhoneCode(string upperISO3166)
        {
            int phoneCode;
            if (!s_isoToPhoneCode.TryGetValue(upperISO3166, out phoneCode))
                return -1;
            return phoneCode;
        }
        #endregion

        #region Byte Array
        public static readonly byte[] CharToHexLookup =
        {
           255, 255, 255, 255, 255, 255, 255, 255, 255, 255, 255, 255, 255, 255, 255, 255,
           255, 255, 255, 255, 255, 255, 255, 255, 255, 255, 255, 255, 255, 255, 255, 255,
           255, 255, 255, 255, 255, 255, 255, 255, 255, 255, 255, 255, 255, 255, 255, 255,
             0,   1,   2,   3,   4,   5,   6,   7,   8,   9, 255, 255, 255, 255, 255, 255,
           255,  10,  11,  12,  13,  14,  15, 255, 255, 255, 255, 255, 255, 255, 255, 255,
           255, 255, 255, 255, 255, 255, 255, 255, 255, 255, 255, 255, 255, 255, 255, 255,
           255,  10,  11,  12,  13,  14,  15, 255, 255, 255, 255, 255, 255, 255, 255, 255,
           255, 255, 255, 255, 255, 255, 255, 255, 255, 255, 255, 255, 255, 255, 255, 255,
           255, 255, 255, 255, 255, 255, 255, 255, 255, 255, 255, 255, 255, 255, 255, 255,
           255, 255, 255, 255, 255, 255, 255, 255, 255, 255, 255, 255, 255, 255, 255, 255,
           255, 255, 255, 255, 255, 255, 255, 255, 255, 255, 255, 255, 255, 255, 255, 255,
           255, 255, 255, 255, 255, 255, 255, 255, 255, 255, 255, 255, 255, 255, 255, 255,
           255, 255, 255, 255, 255, 255, 255, 255, 255, 255, 255, 255, 255, 255, 255, 255,
           255, 255, 255, 255, 255, 255, 255, 255, 255, 255, 255, 255, 255, 255, 255, 255,
           255, 255, 255, 255, 255, 255, 255, 255, 255, 255, 255, 255, 255, 255, 255, 255,
           255, 255, 255, 255, 255, 255, 255, 255, 255, 255, 255, 255, 255, 255, 255, 255
        };

        /// <summary>
        /// Each pair of characters becomes one byte: the first is looked up and shifted into the
        /// upper four bits, the second fills the lower four. An odd trailing character is ignored
        /// because numBytes rounds down, and the (byte) cast keeps every index within 0–255 for any
        /// char.
        /// </summary>
        public static byte[] HexStringToByteArray(string str)
        {
            int numBytes = str.Length / 2;
            byte[] bytes = new byte[numBytes];
            int i = 0, j = 0;
            while (j < numBytes)
            {
                int low = CUtil.CharToHexLookup[((byte)str[i + 1])];
                int high = CUtil.CharToHexLookup[((byte)str[i])];
                bytes[j++] = (byte)((high << 4) | low);
                i += 2;

            }

            return bytes;
        }
        #endregion

        #region Clamp index value
        /// <summary>
        /// Symmetric clamp to [-clampValue, clampValue]: 5 with clampValue 3 gives 3, -7 gives -3;
        /// NaN fails both comparisons and is returned unchanged.
        /// </summary>
        public static double ClampValue(double value, double clampValue)
        {
            double maxValue = clampValue;
            if (value < -maxValue)
            {
                return -maxValue;
            }
            else if (value > maxValue)
            {
                return maxValue;
            }
            return value;
        }
        /// <summary>
        /// minValue is tested first, so when minValue exceeds maxValue a value below minValue
        /// returns minValue.
        /// </summary>
        public static double ClampValue(double value, double minValue, double maxValue)
        {
            if (value < minValue)
            {
                return minValue;
            }
            else if (value > maxValue)
            {
                return maxValue;
            }
            return value;
        }
        public static int ClampValue(int value, int clampValue)
        {
            int maxValue = clampValue;
            if (value < -maxValue)
            {
                return -maxValue;
            }
            else if (value > maxValue)
            {
                return maxValue;
            }
            return value;
        }
        public static int ClampValue(int value, int minValue, int maxValue)
        {
            if (value < minValue)
            {
                return minValue;
            }
            else if (value > maxValue)
            {
                return maxValue;
            }
            return value;
        }
        #endregion

        // align the power of two.
        public static uint Aligin2(uint value)
        {
            // Rounds up to a power of two: subtracting 1 keeps exact powers unchanged, and the
            // shifts copy the highest set bit into every lower bit. For 20, power is 19 (10011),
            // becomes 31 (11111), and 32 is returned; 16 returns 16. 0 wraps to uint.MaxValue and
            // returns 0, and values above 2^31 also return 0.
            uint power = value - 1;

            power |= (power >> 1);
            power |= (power >> 2);
            power |= (power >> 4);
            power |= (power >> 8);
            power |= (power >> 16);

            return power + 1;
        }

        #region Tick counter
        // if elapsedMs, return true and update current tick
        // if not elapsedMs, return false
        public static bool CheckAndSetTickCount(ref uint tick, uint elapsedMs)
        {
            // Environment.TickCount wraps about every 49.7 days, so it is read as uint; when now
            // is below tick the counter has wrapped and elapsed time is the distance to the wrap
            // plus now, e.g. tick 4294967290 and now 10 give 16 ms. tick is updated only on
            // success, so the next interval starts from this call.
            uint now = (uint)Environment.TickCount;
            if (now < tick)
            {
                if (uint.MaxValue - tick + 1 + now < elapsedMs)
                {
                    return false;
                }
            }
            else if (now - tick < elapsedMs)
            {
                return false;
            }
            tick = now;

            return true;
        }

        // if elapsedMs, return true
        // if not elapsedMs, return false
        public static bool CheckTickCount(uint tick, uint elapsedMs)
        {
            // Same elapsed test as CheckAndSetTickCount, but the caller's tick is not updated, so
            // repeated calls keep measuring from the same start.
            uint now = (uint)Environment.TickCount;
            if (now < tick)
            {
                if (uint.MaxValue - tick + 1 + now < elapsedMs)
                {
                    return false;
                }
            }
            else if (now - tick < elapsedMs)
            {
                return false;
            }
            return true;
        }
        #endregion

        #region DeepCopy
        /// <summary>
        /// Throws only for a null top-level object; nested nulls are handled by
        /// ProcessDeepCopyFields.
        /// </summary>
        public static T DeepCopyFields<T>(T _obj)
        {
            if (_obj == null)
            {
                throw new ArgumentNullException("Object cannot be null");
            }
            return (T)ProcessDeepCopyFields(_obj);
        }
        /// <summary>
        /// Recursively copies every instance field up the base-class chain. Arrays and IList get
        /// new containers with copied elements, value types, strings and IPAddress are returned as
        /// they are, and null or delegate-typed fields stay at their default in the copy. Class
        /// types need a parameterless constructor for Activator.CreateInstance, and the object
        /// graph must be acyclic since no visited set is kept.
        /// </summary>
        private static object ProcessDeepCopyFields(Object obj)
        {
            if (obj == null)
                return null;

            Type type = obj.GetType();
            if (type.IsArray)
            {
                Type elementType = type.GetElementType();

                // Elements are copied one by one through GetValue(i), which expects a
                // one-dimensional array.
                var copyObj = Array.CreateInstance(elementType, ((Array)obj).Length);
                Array objArray = obj as Array;
                for (int i = 0; i < objArray.Length; i++)
                {
                    copyObj.SetValue(ProcessDeepCopyFields(objArray.GetValue(i)), i);
                }
                return Convert.ChangeType(copyObj, obj.GetType());
            }
            else if (obj is IList)
            {
                IList srcList = obj as IList;
                IList copyList = (IList)Activator.CreateInstance(srcList.GetType());
                if (copyList == null)
                    return null;

                // Null elements are skipped, so the copy can be shorter than the source: [a, null,
                // b] becomes [a', b'].
                foreach (var arrayObj in srcList)
                {
                    if (arrayObj == null)
                        continue;

                    var copyObj = ProcessDeepCopyFields(arrayObj);
                    copyList.Add(copyObj);
                }
                return copyList;
            }
            else if (type.IsValueType || type == typeof(System.String) || type == typeof(System.Net.IPAddress))
            {
                return obj;
            }
            else if (type.IsClass)
            {
                Object retval = Activator.CreateInstance(obj.GetType());
                for (Type fieldsType = type; fieldsType != null; fieldsType = fieldsType.BaseType)
                foreach (FieldInfo field in fieldsType.GetFields(BindingFlags.Public |
                            BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.DeclaredOnly))
                {
                    Object fieldValue = field.GetValue(obj);
                    if (fieldValue == null || field.FieldType.IsSubclassOf(typeof(Delegate)))
                        continue;
                    field.SetValue(retval, ProcessDeepCopyFields(fieldValue));
                }
                return retval;
            }
            else
                throw new ArgumentException("Unknown type");
        }
        #endregion

        public static void Swap<T>(ref T _a, ref T _b)
        {
            T mid = _a;
            _a = _b;
            _b = mid;
        }
        public static void Swap<T>(this IList<T> list, int nSourceIndex, int nTargetIndex)
        {
            if (nSourceIndex > list.Count || nTargetIndex > list.Count)
                return;

            T oldValue = list[nSourceIndex];
            list[nSourceIndex] = list[nTargetIndex];
            list[nTargetIndex] = oldValue;
        }

        public static bool IsNumeric(String _strValue)
        {
            // Every part of the pattern is optional, so "", "+", "." and "-." all match, while
            // exponent forms such as "1E3" do not.
            return Regex.IsMatch(_strValue, @"^[+-]?\d*[.]?\d*$");
        }
        public static bool IsUint(String _strValue)
        {
            // Accepts only an optional leading plus and digits, which includes "" and "+".
            return Regex.IsMatch(_strValue, @"^[+]?\d*$");
        }

        #region BinarySearch
        /// <summary>
        /// Returns the first index in [left, right] whose element is not less than value, or right
        /// + 1 if there is none; the range must be sorted by cmp. For [1, 3, 3, 5] and 3 it returns
        /// 1.
        /// </summary>
        public static int LowerBound<T>(IReadOnlyList<T> src, int left, int right, T value, Comparer<T> cmp)
        {
            while (left <= right)
            {
                int mid = left + ((right - left) >> 1);      // Avoid overflow
                int result = cmp.Compare(src[mid], value);
                if (result < 0)
                    left = mid + 1;
                else
                    right = mid - 1;
            }
            return left;
        }
        /// <summary>
        /// compareFunc compares an element against the target, negative meaning the element sorts
        /// before it; the result matches the comparer overload.
        /// </summary>
        public static int LowerBound<T>(IReadOnlyList<T> src, int left, int right, Func<T, int> compareFunc)
        {
            while (left <= right)
            {
                int mid = left + ((right - left) >> 1);      // Avoid overflow
                int result = compareFunc.Invoke(src[mid]);
                if (result < 0)
                    left = mid + 1;
                else right = mid - 1;
            }
            return left;
        }
        /// <summary>
        /// An empty list passes right = -1, so the loop is skipped and 0 is returned.
        /// </summary>
        public static int LowerBound<T>(IReadOnlyList<T> src, T v)
        {
            return LowerBound(src, 0, src.Count - 1, v, Comparer<T>.Default);
        }
        /// <summary>
        /// Returns the first index whose element is greater than value: for [1, 3, 3, 5] and 3 it
        /// returns 3, so UpperBound minus LowerBound counts the equal elements (2).
        /// </summary>
        public static int UpperBound<T>(IReadOnlyList<T> src, int left, int right, T value, Comparer<T> cmp)
        {
            while (left <= right)
            {
                int mid = left + ((right - left) >> 1);     // Avoid overflow
                int result = cmp.Compare(src[mid], value);
                if (result <= 0)
                    left = mid + 1;
                else right = mid - 1;
            }
            return left;
        }
        public static int UpperBound<T>(IReadOnlyList<T> src, int left, int right, Func<T, int> compareFunc)
        {
            while (left <= right)
            {
                int mid = left + ((right - left) >> 1);     // Avoid overflow
                int result = compareFunc.Invoke(src[mid]);
                if (result <= 0)
                    left = mid + 1;
                else
                    right = mid - 1;
            }
            return left;
        }
        public static int UpperBound<T>(IReadOnlyList<T> src, T v)
        {
            return UpperBound(src, 0, src.Count - 1, v, Comparer<T>.Default);
        }
        #endregion

        /// <summary>
        /// Returns '\0' past the end, which the parsers treat as a stop character; a negative index
        /// still throws.
        /// </summary>
        public static char GetChar(this string _strValue, int _nIndex)
        {
            if (_nIndex >= _strValue.Length)
                return '\0';

            return _strValue[_nIndex];
        }

        /// <summary>
        /// Returns the index of the first entry that _strText starts with, or -1; entries are tried
        /// in order, so with {"ab", "abc"} and "abcd" the shorter one wins at 0.
        /// </summary>
        public static int HasPrefix(string[] _arrStrings, string _strText, StringComparison _comp = StringComparison.Ordinal)
        {
            return Array.FindIndex(_arrStrings, x => _strText.StartsWith(x, _comp));
        }
        /// <summary>
        /// Uses the FindIndex extension defined below, starting at 0.
        /// </summary>
        public static int HasPrefix(IReadOnlyList<string> _strList, string _strText, StringComparison _comp = StringComparison.Ordinal)
        {
            return _strList.FindIndex(0, x => _strText.StartsWith(x, _comp));
        }

        /// <summary>
        /// Parses like C's strtoul: skips whitespace, takes an optional sign, then with baseNumber
        /// 0 picks 16 for a "0x" prefix, 8 for a leading '0' and 10 otherwise. Letters count as
        /// digits from 10 up, and parsing stops at the first character not valid in the base.
        /// endIndex is the index just past the last digit, or begin when no digit was read.
        /// </summary>
        public static uint StringToUInt(string value, int begin, out int endIndex, int baseNumber = 0)
        {
            #region signature
            if (string.IsNullOrEmpty(value))
            {
                endIndex = 0;
                return 0;
            }

            if (begin >= value.Length)
            {
                endIndex = begin;
                return 0;
            }

            char c;

            bool isNeg = false;
            int i = begin;
            // A string of only whitespace is read up to the '\0' past its end; no digit follows
            // and endIndex is begin.
            do
            {
                c = value.GetChar(i++);
            } while (char.IsWhiteSpace(c));
            if (c == '-')
            {
                isNeg = true;
                c = value.GetChar(i++);
            }
            else if (c == '+')
                c = value.GetChar(i++);
            #endregion

            #region System base number
            char firstChar = value.GetChar(i);
            // The prefix is taken only for base 0 or 16; in "0xg" c becomes 'g', no digit is read
            // and endIndex returns begin with 0.
            if ((baseNumber == 0 || baseNumber == 16)
                && c == '0' && (firstChar == 'x' || firstChar == 'X'))
            {
                c = value.GetChar(i + 1);
                i += 2;
                baseNumber = 16;
            }
            // With base 0 a leading '0' selects octal, so "017" gives 15 and "08" stops at the
            // '8', giving 0 with endIndex after the '0'.
            if (baseNumber == 0)
                baseNumber = c == '0' ? 8 : 10;
            #endregion

            // limit and limitRest mark the largest value that can take one more digit: ret may
            // grow only while below limit, or equal to it with a digit at most limitRest. In base
            // 10 they are 429496729 and 5, so 4294967295 fits and 4294967296 sets sign to -1.
            uint limit = uint.MaxValue / (uint)baseNumber;
            uint limitRest = uint.MaxValue % (uint)baseNumber;

            uint ret = 0;
            int sign = 0;

            // convert the value
            for (; ; c = value.GetChar(i++))
            {
                // Letters map case-insensitively to 10 and up ('A' and 'a' give 10, 'F' 15, 'Z'
                // 35); a value at or above baseNumber ends the number, so in base 16 'g' stops it.
                if (char.IsDigit(c))
                    c = (char)(c - '0');
                else if (char.IsLetter(c))
                    c = (char)(c - (char.IsUpper(c) ? 'A' - 10 : 'a' - 10)); //'A' is numeric 65 to 90. 'a' is 97 to 122. 
                else
                    break;

                if (c >= baseNumber)
                    break;

                // Once overflow is seen, sign stays -1 and later digits are still consumed, so
                // endIndex lands after the whole digit run.
                if (sign < 0 || ret > limit || (ret == limit && c > limitRest))
                    sign = -1;
                else
                {
                    sign = 1; // for success
                    ret *= (uint)baseNumber;
                    ret += (uint)c;
                }
            }

            // Overflow saturates to uint.MaxValue even for negative input; otherwise a negative
            // number wraps modulo 2^32, so "-1" gives 4294967295.
            if (sign < 0)
            {
                ret = uint.MaxValue;
            }
            else if (isNeg)
                ret = (uint)-(long)ret;

            // The loop's GetChar(i++) has already stepped past the stop character, hence i - 1.
            endIndex = sign != 0 ? i - 1 : begin;
            return ret;
        }
        /// <summary>
        /// Returns false only when the text does not parse as a double; values above MAX_INT are
        /// replaced by MAX_INT in _strReturnValue, and all other values, including large negatives,
        /// pass through unchanged.
        /// </summary>
        public static bool CompareMaxInt(String _strValue, out String _strReturnValue)
        {
            _strReturnValue = _strValue;
            double maxIntDouble = (double)MAX_INT;
            double dValue = 0;
            if (!double.TryParse(_strValue, out dValue))
            {
                return false;
            }
            if (dValue > maxIntDouble)
            {
                dValue = maxIntDouble;
                _strReturnValue = string.Format("{0}", dValue);
            }
            return true;
        }
        /// <summary>
        /// Same scan as StringToUInt, but the overflow limit depends on the sign: int.MaxValue for
        /// positive input and the magnitude of int.MinValue (2147483648) for negative, so
        /// "-2147483648" parses and "2147483648" saturates to int.MaxValue.
        /// </summary>
        public static int StringToInt(string value, int begin, out int endIndex, int baseNumber = 0)
        {
            #region signature
            if (string.IsNullOrEmpty(value))
            {
                endIndex = begin;
                return 0;
            }

            if (begin >= value.Length)
            {
                endIndex = begin;
                return 0;
            }

            char c;

            bool isNeg = false;
            int i = begin;
            do
            {
                c = value.GetChar(i++);
            } while (char.IsWhiteSpace(c));
            if (c == '-')
            {
                isNeg = true;
                c = value.GetChar(i++);
            }
            else if (c == '+')
                c = value.GetChar(i++);
            #endregion

            #region System base number
            var firstChar = value.GetChar(i);
            if ((baseNumber == 0 || baseNumber == 16)
                && c == '0' && (firstChar == 'x' || firstChar == 'X'))
            {
                c = value.GetChar(i + 1);
                i += 2;
                baseNumber = 16;
            }
            if (baseNumber == 0)
                baseNumber = c == '0' ? 8 : 10;
            #endregion

            uint limit = (uint)(isNeg ? int.MinValue : int.MaxValue);
            uint limitRest = limit % (uint)baseNumber;
            limit /= (uint)baseNumber;

            uint ret = 0;
            int sign = 0;

            // convert the value
            for (; ; c = value.GetChar(i++))
            {
                if (char.IsDigit(c))
                    c = (char)(c - '0');
                else if (char.IsLetter(c))
                    c = (char)(c - (char.IsUpper(c) ? 'A' - 10 : 'a' - 10));
                else
                    break;

                if (c >= baseNumber)
                    break;

                if (sign < 0 || ret > limit || (ret == limit && c > limitRest))
                    sign = -1;
                else
                {
                    sign = 1; // for success
                    ret *= (uint)baseNumber;
                    ret += (uint)c;
                }
            }

            if (sign < 0)
            {
                // Overflow saturates toward the sign of the input.
                ret = (uint)(isNeg ? int.MinValue : int.MaxValue);
            }
            else if (isNeg)
                ret = (uint)-(long)ret;

            endIndex = sign != 0 ? i - 1 : begin;
            return (int)ret;
        }

        /// <summary>
        /// ULong variant: limits come from ulong.MaxValue, and a negative result is negated in
        /// two's complement (~ret + 1), so "-1" gives ulong.MaxValue.
        /// </summary>
        public static ulong StringToULong(string value, int begin, out int endIndex, int baseNumber = 0)
        {
            #region signature
            if (string.IsNullOrEmpty(value))
            {
                endIndex = begin;
                return 0;
            }

            if (begin >= value.Length)
            {
                endIndex = begin;
                return 0;
            }

            char c;

            bool isNeg = false;
            int i = begin;
            do
            {
                c = value.GetChar(i++);
            } while (char.IsWhiteSpace(c));
            if (c == '-')
            {
                isNeg = true;
                c = value.GetChar(i++);
            }
            else if (c == '+')
                c = value.GetChar(i++);
            #endregion

            #region System base number
            char firstChar = value.GetChar(i);
            if ((baseNumber == 0 || baseNumber == 16)
                && c == '0' && (firstChar == 'x' || firstChar == 'X'))
            {
                c = value.GetChar(i + 1);
                i += 2;
                baseNumber = 16;
            }
            if (baseNumber == 0)
                baseNumber = c == '0' ? 8 : 10;
            #endregion

            // The base is cast to uint so the arithmetic stays in ulong; base 10 gives limit
            // 1844674407370955161 and limitRest 5.
            ulong limit = ulong.MaxValue / (uint)baseNumber;
            uint limitRest = (uint)(ulong.MaxValue % (uint)baseNumber);

            ulong ret = 0;
            int sign = 0;

            // convert the value
            for (; ; c = value.GetChar(i++))
            {
                if (char.IsDigit(c))
                    c = (char)(c - '0');
                else if (char.IsLetter(c))
                    c = (char)(c - (char.IsUpper(c) ? 'A' - 10 : 'a' - 10));
                else
                    break;

                if (c >= baseNumber)
                    break;

                if (sign < 0 || ret > limit || (ret == limit && c > limitRest))
                    sign = -1;
                else
                {
                    sign = 1; // for success
                    ret *= (uint)baseNumber;
                    ret += (uint)c;
                }
            }

            if (sign < 0)
            {
                ret = ulong.MaxValue;
            }
            else if (isNeg)
                ret = (ulong)~ret + 1;

            endIndex = sign != 0 ? i - 1 : begin;
            return ret;
        }

        /// <summary>
        /// Long variant with sign-dependent limits as in StringToInt; the magnitude of
        /// long.MinValue fits in ulong, and negating and casting yields long.MinValue for
        /// "-9223372036854775808".
        /// </summary>
        public static long StringToLong(string value, int begin, out int endIndex, int baseNumber = 0)
        {
            #region signature
            if (string.IsNullOrEmpty(value))
            {
                endIndex = begin;
                return 0;
            }

            if (begin >= value.Length)
            {
                endIndex = begin;
                return 0;
            }

            char c;

            bool isNeg = false;
            int i = begin;
            do
            {
                c = value.GetChar(i++);
            } while (char.IsWhiteSpace(c));
            if (c == '-')
            {
                isNeg = true;
                c = value.GetChar(i++);
            }
            else if (c == '+')
                c = value.GetChar(i++);
            #endregion

            #region System base number
            var firstChar = value.GetChar(i);
            if ((baseNumber == 0 || baseNumber == 16)
                && c == '0' && (firstChar == 'x' || firstChar == 'X'))
            {
                c = value.GetChar(i + 1);
                i += 2;
                baseNumber = 16;
            }
            if (baseNumber == 0)
                baseNumber = c == '0' ? 8 : 10;
            #endregion

            // For negative input the limit is 9223372036854775808, one more than long.MaxValue,
            // held in ulong.
            ulong limit = (ulong)(isNeg ? long.MinValue : long.MaxValue);
            uint limitRest = (uint)(limit % (uint)baseNumber);
            limit /= (uint)baseNumber;

            ulong ret = 0;
            int sign = 0;

            // convert the value
            for (; ; c = value.GetChar(i++))
            {
                if (char.IsDigit(c))
                    c = (char)(c - '0');
                else if (char.IsLetter(c))
                    c = (char)(c - (char.IsUpper(c) ? 'A' - 10 : 'a' - 10));
                else
                    break;

                if (c >= baseNumber)
                    break;

                if (sign < 0 || ret > limit || (ret == limit && c > limitRest))
                    sign = -1;
                else
                {
                    sign = 1; // for success
                    ret *= (uint)baseNumber;
                    ret += (uint)c;
                }
            }

            if (sign < 0)
            {
                ret = (ulong)(isNeg ? long.MinValue : long.MaxValue);
            }
            else if (isNeg)
                ret = (ulong)~ret + 1;

            endIndex = sign != 0 ? i - 1 : begin;
            return (long)ret;
        }

        /// <summary>
        /// 對應c語言中的strtod方法
        /// </summary>
        public static double StringToDouble(string value, int begin, out int endIndex)
        {
            #region signature
            // Recognizes "inf"/"infinity" and "nan" case-insensitively, then a decimal number with
            // at most one point and an optional exponent; the matched text from the sign on goes
            // to double.TryParse, which uses the current culture.
            if (string.IsNullOrEmpty(value))
            {
                endIndex = begin;
                return 0.0;
            }

            var i = begin;
            while (char.IsWhiteSpace(value.GetChar(i)))
                i++;

            int start = i;
            var c = value.GetChar(i);

            bool isNeg;
            if (c == '-')
            {
                i++;
                c = value.GetChar(i);
                isNeg = true;
            }
            else if (c == '+')
            {
                i++;
                c = value.GetChar(i);
                isNeg = false;
            }
            else
                isNeg = false;
            #endregion

            // For "inf" alone endIndex stops after the three letters; "-Infinity" gives negative
            // infinity with endIndex after the 'y'.
            if ((c == 'i' || c == 'I') && (value.GetChar(i + 1) == 'n' || value.GetChar(i + 1) == 'N' ) && (value.GetChar(i + 2) == 'f' || value.GetChar(i + 2) == 'F' ))
            {
                if ((value.GetChar(i + 3) == 'i' || value.GetChar(i + 3) == 'I')
                 && (value.GetChar(i + 4) == 'n' || value.GetChar(i + 4) == 'N')
                 && (value.GetChar(i + 5) == 'i' || value.GetChar(i + 5) == 'I')
                 && (value.GetChar(i + 6) == 't' || value.GetChar(i + 6) == 'T')
                 && (value.GetChar(i + 7) == 'y' || value.GetChar(i + 7) == 'Y'))
                {
                    endIndex = i + 8;
                    return isNeg ? double.NegativeInfinity : double.PositiveInfinity;
                }
                else
                {
                    endIndex = i + 3;
                    return isNeg ? double.NegativeInfinity : double.PositiveInfinity;
                }
            }
            else if ((c == 'n' || c == 'N') && (value.GetChar(i + 1) == 'a' || value.GetChar(i + 1) == 'A')
                && (value.GetChar(i + 2) == 'n' || value.GetChar(i + 2) == 'N'))
            {
                i += 3;
                if (value.GetChar(i) == '(')
                {
                    i++;
                    // Characters after "nan(" are skipped up to the closing ')' or the end of the
                    // string, so an unclosed parenthesis consumes the rest.
                    while (value.GetChar(i) != '\0' && value.GetChar(i) != ')')
                        i++;
                    if (value.GetChar(i) == ')')
                        i++;
                }
                endIndex = i;
                return double.NaN;
            }

            // A lone "." passes this test; TryParse then fails on it and 0 is returned with
            // endIndex after the point.
            if (char.IsDigit(c) || c == '.')
            {
                bool hadDecimalPoint = false;

                // get the digits without string to int calculate and normalize
                while (char.IsDigit(c) || (!hadDecimalPoint && c == '.'))
                {
                    if (c == '.')
                        hadDecimalPoint = true;
                    c = value.GetChar(++i);
                }

                if (c == 'e' || c == 'E')
                {
                    // An 'e' counts as an exponent only when digits follow its optional sign; "2e"
                    // and "2e+" parse as 2 with endIndex at the 'e'.
                    int exp = i + 1;
                    if (value.GetChar(exp) == '+' || value.GetChar(exp) == '-')
                        exp++;
                    if (char.IsDigit(value.GetChar(exp)))
                    {
                        // exponential notation found
                        while (char.IsDigit(value.GetChar(exp)))
                            exp++;
                        endIndex = exp;
                        double tempDouble;
                        double.TryParse(value.Substring(start, exp - start), out tempDouble);
                        return tempDouble;
                    }
                }

                // no exponential notation found
                endIndex = i;
                double tempDouble2;
                double.TryParse(value.Substring(start, i - start), out tempDouble2);
                return tempDouble2;
            }
            else
            {
                endIndex = begin;
                return 0.0;
            }
        }
        /// <summary>
        /// Returns 0 both for "0" and for text that does not parse in the current culture.
        /// </summary>
        public static float StringToFloat(String _strValue)
        {
            float value = 0;
            if (float.TryParse(_strValue, out value))
            {
                return value;
            }
            return 0;
        }
        /// <summary>
        /// A trailing '%' or a '%' after the first character marks a percentage and the text is cut
        /// at the first '%': "12.5%" and "12.5%abc" both give 12.5. Text starting with "MV_UD"
        /// returns 0 as MVUD_VALUE without parsing, and unparseable text gives 0.
        /// </summary>
        public static double StringToValue(String _strValue, out CUtil.EStringToValueType _eStringToValueType)
        {
            int nIndex = _strValue.IndexOf('%');
            if (nIndex == _strValue.Length - 1 && nIndex != -1)
            {
                _eStringToValueType = EStringToValueType.PERCENTAGE_VALUE;
                _strValue = _strValue.Replace("%", "");
            }
            else if (nIndex > 0)
            {
                _eStringToValueType = EStringToValueType.PERCENTAGE_VALUE;
                _strValue = _strValue.Substring(0, nIndex);
                _strValue = _strValue.Replace("%", "");
            }
            else if (_strValue.StartsWith("MV_UD"))
            {
                _eStringToValueType = EStringToValueType.MVUD_VALUE;
                return 0;
            }
            else
            {
                _eStringToValueType = EStringToValueType.NORMAL_VALUE;
            }
            double value = 0;
            if (double.TryParse(_strValue, out value))
            {
                return value;
            }
            return 0;
        }
        /// <summary>
        /// Replaces each chSplitChar-separated field that starts with "0x" or "0X" by its decimal
        /// value through StringToInt in base 16, rebuilding the string only if one was replaced:
        /// "0x1A,5,0x10" with ',' gives "26,5,16".
        /// </summary>
        public static String HexToDecimal(string strValue, char chSplitChar)
        {
            if (strValue.Length <= 0)
            {
                return strValue;
            }
            string strTemp = string.Empty;
            int num = 0;
            String[] strArray = strValue.Split(chSplitChar);
            int nCount = strArray.Length;
            bool isFind = false;
            for (int i = 0; i < nCount; ++i)
            {
                strTemp = strArray[i];
                if (IsHex(strTemp))
                {
                    num = CUtil.StringToInt(strTemp, 0, out int unused, 16);
                    strTemp = num.ToString();
                    strArray[i] = (strTemp);
                    isFind = true;
                }
            }
            if (isFind)
            {
                strValue = string.Empty;
                for (int i = 0; i < nCount; ++i)
                {
                    strTemp = string.Format("{0}{1}", strArray[i], chSplitChar);
                    strValue += strTemp;
                }
                strValue = strValue.Remove(strValue.Length - 1);
            }

            return strValue;
        }
        /// <summary>
        /// Checks only the prefix, so "0x" alone or "0xZZ" count too, and StringToInt then returns
        /// 0 for them.
        /// </summary>
        public static bool IsHex(string strValue)
        {
            return (strValue.Length >= 2 && strValue[0] == '0' && (strValue[1] == 'x' || strValue[1] == 'X'));
        }


        #region Arrange Double data
        /// <summary>
        /// Rounds through formatting: with 3 places the format is "{0:0.###}", so 1.23456 becomes
        /// "1.235" and then 1.235; both steps use the current culture.
        /// </summary>
        public static double DataFormat(double value, uint keepDecimalPlaces)
        {
            StringBuilder stbFormat = new StringBuilder();
            stbFormat.Append("{0:0.");
            stbFormat.Append('#', (int)keepDecimalPlaces);
            stbFormat.Append("}");
            string sValue = string.Format(stbFormat.ToString(), value);
            if (!double.TryParse(sValue, NumberStyles.Number, null, out value))
            {
                value = 0;
            }
            return value;
        }
        #endregion
        #region Arrange Double data
        /// <summary>
        /// Splits text into runs of NUMBERIC_CHARACTER characters and drops everything else:
        /// "x=1.5, y=-2E3" gives "1.5" and "-2E3"; the runs are not checked to be valid numbers.
        /// </summary>
        public static List<String> GetNumberList(String _strData)
        {
            List<String> numberStringList = new List<string>();

            int nLenght = _strData.Length;
            String strSave = string.Empty;
            bool isEnd = false;
            for (int i = 0; i < nLenght; ++i)
            {
                char ch = _strData[i];
                if (NUMBERIC_CHARACTER.IndexOf(ch) != -1)
                {
                    strSave += ch.ToString();
                }
                else
                {
                    isEnd = true;
                }
                // The last character also closes the current run, so a number at the end of the
                // text is kept.
                if (i == nLenght - 1)
                {
                    isEnd = true;
                }
                if (isEnd)
                {
                    if (!string.IsNullOrEmpty(strSave))
                    {
                        numberStringList.Add(strSave);
                        strSave = string.Empty;
                        isEnd = false;
                    }
                    else
                    {
                        isEnd = false;
                    }
                }
            }
            return numberStringList;
        }
        #endregion

        /// <summary>
        /// Linear search from startIndex; a startIndex at or past Count returns -1 without calling
        /// match.
        /// </summary>
        public static int FindIndex<T>(this IReadOnlyList<T> list, int startIndex, Predicate<T> match)
        {
            int nCount = list.Count;
            for (int i = startIndex; i < nCount; i++)
            {
                if (match(list[i]))
                    return i;
            }

            return -1;
        }

        /// <summary>
        /// Collapses consecutive ascending integers into (first, last) pairs in input order:
        /// 1,2,3,7,8,10 gives (1,3), (7,8), (10,10). A run continues only when a number equals the
        /// run start plus its length so far, so duplicates or descending steps start a new pair;
        /// null or empty input yields nothing.
        /// </summary>
        public static IEnumerable<KeyValuePair<int, int>> GetGroupSerial(IEnumerable<int> numbers)
        {
            int matchCount = 0;
            int lastNumber = 0;

            if (numbers == null)
                yield break;
            foreach (var number in numbers)
            {
                if (matchCount == 0)
                {
                    lastNumber = number;
                    matchCount = 1;
                }
                else if (lastNumber + matchCount == number)
                {
                    ++matchCount;
                }
                else
                {
                    // find max value
                    yield return new KeyValuePair<int, int>(lastNumber, lastNumber + matchCount - 1);

                    lastNumber = number;
                    matchCount = 1;
                }
            }
            if (matchCount != 0)
                yield return new KeyValuePair<int, int>(lastNumber, lastNumber + matchCount - 1);
        }

        public static IEnumerable<KeyValuePair<uint, uint>> GetGroupSerial(IEnumerable<uint> numbers)
        {
            uint matchCount = 0;
            uint lastNumber = 0;

            if (numbers == null)
                yield break;
            foreach (var number in numbers)
            {
                if (matchCount == 0)
                {
                    lastNumber = number;
                    matchCount = 1;
                }
                else if (lastNumber + matchCount == number)
                {
                    ++matchCount;
                }
                else
                {
                    // find max value
                    yield return new KeyValuePair<uint, uint>(lastNumber, lastNumber + matchCount - 1);

                    lastNumber = number;
                    matchCount = 1;
                }
            }
            if (matchCount != 0)
                yield return new KeyValuePair<uint, uint>(lastNumber, lastNumber + matchCount - 1);
        }

        public delegate bool IndexContainsDelegate(int _nIndex);
        /// <summary>
        /// Scans indexes from from to to inclusive and returns the runs where indexContains is true
        /// as (First, Second) pairs: from 0 to 5 with 1, 2, 4, 5 true gives (1,2) and (4,5). from
        /// greater than to gives an empty list, and from equal to to gives (to, to) when to is
        /// contained.
        /// </summary>
        public static List<CPair<int, int>> GetGroupSerialLeftToRightIndexs(int from, int to, IndexContainsDelegate indexContains)
        {
            List<CPair<int, int>> listRet = new List<CPair<int, int>>();
            CPair<int, int> pair = null;
            if (from > to)
                return listRet;
            // The loop stops before to, which is tested separately below to close the final run.
            for (int i = from; i < to; ++i)
            {

                if (!indexContains.Invoke(i))
                {
                    if (pair != null)
                    {
                        pair.Second = i - 1;
                        listRet.Add(pair);
                        pair = null;
                    }
                    continue;
                }
                if (pair == null)
                {
                    pair = new CPair<int, int>();
                    pair.First = i;
                }
            }
            if (!indexContains.Invoke(to))
            {
                if (pair != null)
                {
                    // to itself is outside the run, so the open run ends at to - 1.
                    pair.Second = to - 1;
                    listRet.Add(pair);
                }
            }
            else
            {
                if (pair != null)
                {
                    pair.Second = to;
                    listRet.Add(pair);
                }
                else
                {
                    listRet.Add(new CPair<int, int>(to, to));
                }
            }
            return listRet;
        }

        /// <summary>
        /// Removes every element for which match(element, index) is true, compacting survivors
        /// forward in one pass and returning the number removed. Each element is tested before
        /// anything is written over it, so the index passed to match is its original position. For
        /// [1,2,3,4] matching even values, 1 and 3 end up at the front and 2 is returned.
        /// </summary>
        public static int RemoveFind<T>(this List<T> list, Func<T, int, bool> match)
        {
            int i = 0;

            int nCount = list.Count;
            while (i < nCount && !match(list[i], i))
            {
                ++i;
            }

            if (!(i < nCount)) return 0;

            var removeStart = i;
            ++i;
            while (i < nCount)
            {
                // Skips a block of matching elements; the survivor that stops it is then copied
                // down to the write position removeStart.
                for (; i < nCount && match(list[i], i); ++i) ;

                if (i < nCount)
                {
                    list[removeStart++] = list[i++];
                }
            }

            var removeCount = nCount - removeStart;
            list.RemoveRange(removeStart, removeCount);

            return removeCount;
        }

        /// <summary>
        /// Truncates or pads with new T() to reach count, and a negative count empties the list;
        /// this List&lt;T&gt; overload trims with one RemoveRange, the IList&lt;T&gt; overloads
        /// remove from the end one item at a time.
        /// </summary>
        public static void SetListCount<T>(this List<T> list, int count) where T : new()
        {
            if (count < 0) count = 0;

            if (list.Count > count)
            {
                var removeCount = list.Count - count;
                list.RemoveRange(count, removeCount);
            }
            else if (list.Count < count)
            {
                do
                {
                    list.Add(new T());
                } while (list.Count < count);
            }
        }

        public static void SetListCount<T>(this IList<T> list, int count) where T : new()
        {
            if (count < 0) count = 0;

            if (list.Count > count)
            {
                do
                {
                    list.RemoveAt(list.Count - 1);
                } while (list.Count > count);
            }
            else if (list.Count < count)
            {
                do
                {
                    list.Add(new T());
                } while (list.Count < count);
            }
        }

        /// <summary>
        /// funcNewInstance supplies the padding items instead of new T().
        /// </summary>
        public static void SetListCount<T>(this IList<T> _list, int _nCount, Func<T> funcNewInstance) where T : new()
        {
            if (_nCount < 0) _nCount = 0;

            if (_list.Count > _nCount)
            {
                do
                {
                    _list.RemoveAt(_list.Count - 1);
                } while (_list.Count > _nCount);
            }
            else if (_list.Count < _nCount)
            {
                do
                {
                    _list.Add(funcNewInstance());
                } while (_list.Count < _nCount);
            }
        }

        /// <summary>
        /// True only when every bit of CMCUStruct.DataFlag.STOP_POINT is set in stopPointFlag.
        /// </summary>
        public static bool HasStopPoint(int stopPointFlag)
        {
            int mask = (int)CMCUStruct.DataFlag.STOP_POINT; //for Channel item
            return (stopPointFlag & mask) == mask;
        }
    }
}
