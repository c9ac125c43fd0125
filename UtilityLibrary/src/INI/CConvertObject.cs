/*
 * Turns typed settings values into configuration text and back, and defines a four-byte sample
 * value that holds either an unsigned integer or a float together with a flag. The static
 * constructor fills two tables keyed by type: typeToObject for reading and typeToString for
 * writing. Their entries are private object-typed adapters that cast or box a value and then call
 * the public typed converters. Scalar readers use TryParse and fall back to the type's default on
 * bad input. Numeric lists use index^value items joined by ';', string lists use newlines, and
 * integer maps use key^value; pairs. CSampleValue is read through its Fromat method, which parses
 * the same three-part text that its ToString writes.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Text;
using Velnorio.BelbeTec.VelnorioLibrarySolution.UtilityLibrary.Utility;


namespace Velnorio.BelbeTec.VelnorioLibrarySolution.UtilityLibrary.INI
{
    public static class CConvertObject
    {
        /// <summary>
        /// The round-trip format writes enough digits for a float or double to parse back to the
        /// identical value.
        /// </summary>
        private const string FloatingFormat = "R";
        /// <summary>
        /// Reader table: each function takes raw setting text and returns a boxed value of exactly
        /// the key type, so callers can cast the result straight to that type.
        /// </summary>
        public static readonly Dictionary<Type, Func<String, Object>> typeToObject;

        /// <summary>
        /// Writer table: it holds entries only for the list, map, bool, floating, address, byte and
        /// time types registered below, so a lookup for int, char or CSampleValue finds nothing
        /// here.
        /// </summary>
        public static readonly Dictionary<Type, Func<object, string>> typeToString;

        /// <summary>
        /// Runs once before the first use of either table, so both tables are complete before any
        /// lookup. The delegate types make each method group bind to its Object or String overload,
        /// for example BoolToString(Object) rather than BoolToString(Boolean).
        /// </summary>
        static CConvertObject()
        {
            typeToObject = new Dictionary<Type, Func<String, Object>>();
            typeToString = new Dictionary<Type, Func<object, string>>();

            typeToObject[typeof(int)] = StringToIntObject;
            typeToObject[typeof(uint)] = StringToUIntObject;
            typeToObject[typeof(short)] = StringToInt16Object;
            typeToObject[typeof(ushort)] = StringToUInt16Object;
            typeToObject[typeof(long)] = StringToLongObject;
            typeToObject[typeof(ulong)] = StringToULongObject;
            typeToObject[typeof(char)] = StringToCharObject;
            typeToObject[typeof(byte)] = StringToByteObject;
            typeToObject[typeof(float)] = StringToFloatObject;
            typeToObject[typeof(double)] = StringToDoubleObject;
            typeToObject[typeof(bool)] = StringToBoolObjectObject;
            typeToObject[typeof(CSampleValue)] = StringToSampeValueObject;
            typeToObject[typeof(List<String>)] = StringToStringArrayObject;
            typeToObject[typeof(List<int>)] = StringToIntArrayObject;
            typeToObject[typeof(List<double>)] = StringToDoubleArrayObject;
            typeToObject[typeof(List<float>)] = StringToFloatArrayObject;
            typeToObject[typeof(Dictionary<int, int>)] = StringToDictionaryIntObject;
            typeToObject[typeof(IPAddress)] = StringToIPAddressObject;
            typeToObject[typeof(byte[])] = StringToByteArrayObject;
            typeToObject[typeof(DateTime)] = StringToDateTimeObject;

            typeToString[typeof(List<String>)] = StringArrayToString;
            typeToString[typeof(List<int>)] = IntArrayToString;
            typeToString[typeof(List<double>)] = DoubleArrayToString;
            typeToString[typeof(List<float>)] = FloatArrayToString;
            typeToString[typeof(bool)] = BoolToString;
            typeToString[typeof(double)] = DoubleToString;
            typeToString[typeof(float)] = FloatToString;
            typeToString[typeof(Dictionary<int, int>)] = DictionaryIntToString;
            typeToString[typeof(IPAddress)] = IPAddressToString;
            typeToString[typeof(byte[])] = ByteArrayToString;
            typeToString[typeof(DateTime)] = DateTimeToString;

        }

        /// <summary>
        /// Writer adapter: it unboxes a bool and hands it to the typed overload. Any other object,
        /// including null, is written as "0", which reads back as false.
        /// </summary>
        private static String BoolToString(Object _obj)
        {
            Boolean isValue;
            if (_obj is Boolean) {
                isValue = (Boolean)_obj;
                return BoolToString(isValue);
            }
            return "0";
        }

        /// <summary>
        /// Writer adapter: only a boxed float is formatted, and anything else is written as "0",
        /// which reads back as zero.
        /// </summary>
        private static String FloatToString(Object _obj)
        {
            Single value;
            if (_obj is Single) {
                value = (Single)_obj;
                return FloatToString(value);
            }
            return "0";
        }

        /// <summary>
        /// Same pattern as the float adapter: a non-double or null object becomes "0".
        /// </summary>
        private static String DoubleToString(Object _obj)
        {
            Double value;
            if (_obj is Double)
            {
                value = (Double)_obj;
                return DoubleToString(value);
            }
            return "0";
        }

        /// <summary>
        /// Writes 1/0 rather than True/False; StringToBool checks these two spellings first.
        /// </summary>
        public static String BoolToString(Boolean _isValue)
        {
            return _isValue ? "1" : "0";
        }

        public static String FloatToString(Single value)
        {
            return value.ToString(FloatingFormat);
        }

        public static String DoubleToString(Double value)
        {
            return value.ToString(FloatingFormat);
        }

        /// <summary>
        /// A null address is written as the empty string, and reading that back gives
        /// IPAddress.None, not null.
        /// </summary>
        public static String IPAddressToString(IPAddress _iPAddress)
        {
            if (_iPAddress == null) return string.Empty;
            return _iPAddress.ToString();
        }

        private static String IPAddressToString(Object _obj)
        {
            return IPAddressToString(_obj as IPAddress);
        }

        private static Object StringToIPAddressObject(String _str)
        {
            return StringToIPAddress(_str);
        }

        public static IPAddress StringToIPAddress(String _str)
        {
            String strTemp = _str.Trim();
            if (string.IsNullOrEmpty(strTemp))
            {
                return IPAddress.None;
            }
            return IPAddress.Parse(strTemp);
        }

        /// <summary>
        /// Reading goes through CUtil.HexStringToByteArray while writing goes through
        /// StringHelper.GetHexString, so both must use the same hex layout for byte data to
        /// round-trip.
        /// </summary>
        public static Object StringToByteArrayObject(String str)
        {
            return CUtil.HexStringToByteArray(str);
        }

        private static string ByteArrayToString(Object obj)
        {
            return StringHelper.GetHexString(obj as byte[]);
        }

        public static string ByteArrayToString(byte[] arr)
        {
            return StringHelper.GetHexString(arr);
        }

        /// <summary>
        /// Null or empty text maps to MinValue. When TryParse fails it sets the out value to
        /// default(DateTime), which is also MinValue, so bad text and missing text read the same.
        /// </summary>
        public static Object StringToDateTimeObject(String str)
        {
            if (string.IsNullOrEmpty(str)) return DateTime.MinValue;
            DateTime time;
            DateTime.TryParse(str, out time);
            return time;
        }

        /// <summary>
        /// MinValue and non-DateTime objects become the empty string, matching the reader, so an
        /// unset time round-trips as blank. Other values use the "o" round-trip pattern, which
        /// keeps fractional seconds and the kind or offset marker.
        /// </summary>
        private static String DateTimeToString(Object obj)
        {
            DateTime time;
            if ((obj is DateTime) && (time = (DateTime)obj) != DateTime.MinValue)
            {
                return time.ToString("o");
            }
            return string.Empty;
        }

        /// <summary>
        /// Typed twin of the adapter above, with the same MinValue-to-empty rule.
        /// </summary>
        public static string DateTimeToString(DateTime time)
        {
            if (time == DateTime.MinValue) return string.Empty;
            return time.ToString("o");
        }

        /// <summary>
        /// Writes each element after its position, so {5, 7} becomes "0^5 ; 1^7". isFirst turns
        /// true after the first element, so the separator goes only between items, and an empty
        /// list gives the empty string. The readers ignore the position and rely on order alone.
        /// </summary>
        public static String IntArrayToString(List<int> _nList)
        {
            if (_nList == null) return string.Empty;
            StringBuilder strTarget = new StringBuilder();
            bool   isFirst = false;
            int num = _nList.Count;
            for (int i = 0; i < num; i++)
            {
                if (isFirst)
                {
                    strTarget.Append(" ; ");
                }
                else
                {
                    isFirst = true;
                }
                strTarget.Append(string.Format("{0}^{1}", i, _nList[i]));
            }
            return strTarget.ToString();
        }

        private static String IntArrayToString(Object _obj)
        {
            return IntArrayToString(_obj as List<int>);
        }

        /// <summary>
        /// Same layout as IntArrayToString; each double is formatted with "R" in the current
        /// culture so it keeps every digit.
        /// </summary>
        public static String DoubleArrayToString(List<double> _dList)
        {
            if (_dList == null)
            {
                return string.Empty;
            }
            StringBuilder strTarget = new StringBuilder();
            bool isFirst = false;
            int num = _dList.Count;
            for (int i = 0; i < num; i++)
            {
                if (isFirst)
                {
                    strTarget.Append(" ; ");
                }
                else
                {
                    isFirst = true;
                }
                strTarget.Append(string.Format("{0}^{1}", i, _dList[i].ToString("R")));
            }
            return strTarget.ToString();
        }

        /// <summary>
        /// Float version of the same index^value layout, also written with "R".
        /// </summary>
        public static String FloatArrayToString(List<float> list)
        {
            if (list == null) return string.Empty;
            StringBuilder strTarget = new StringBuilder();
            bool isFirst = false;
            int num = list.Count;
            for (int i = 0; i < num; i++)
            {
                if (isFirst)
                {
                    strTarget.Append(" ; ");
                }
                else
                {
                    isFirst = true;
                }
                strTarget.Append(string.Format("{0}^{1}", i, list[i].ToString("R")));
            }
            return strTarget.ToString();
        }

        private static String DoubleArrayToString(Object _obj)
        {
            return DoubleArrayToString(_obj as List<double>);
        }

        private static String FloatArrayToString(Object obj)
        {
            return FloatArrayToString(obj as List<float>);
        }

        private static Object StringToIntArrayObject(String _str)
        {
            return StringToIntArray(_str);
        }

        /// <summary>
        /// Splits on ';' and keeps the text after the first '^' in each piece. Pieces with no '^',
        /// or nothing after it, are skipped, so "0^5 ; 1^7" gives {5, 7} and "" gives an empty
        /// list. TryParse allows spaces around the number, and a non-numeric value is added as 0
        /// rather than dropped. Null input throws on Split.
        /// </summary>
        public static List<int> StringToIntArray(String _str)
        {
            List<int> result = new List<int>();
            string[] values = _str.Split(';');
            foreach (string value in values)
            {
                int index = value.IndexOf('^');
                if (index == -1)
                {
                    continue;
                }
                index++;
                if (index >= value.Length)
                {
                    continue;
                }
                int val;
                int.TryParse(value.Substring(index), out val);
                result.Add(val);
            }
            return result;
        }

        /// <summary>
        /// Same parse, but a value is kept only if the predicate accepts it. Unparsable entries
        /// reach the predicate as 0, so with v =&gt; v &gt; 0 the text "0^x ; 1^3" gives {3}.
        /// </summary>
        public static List<int> StringToIntArray(String _str, Predicate<int> predicate)
        {
            List<int> result = new List<int>();
            string[] values = _str.Split(';');
            foreach (string value in values)
            {
                int index = value.IndexOf('^');
                if (index == -1)
                {
                    continue;
                }
                index++;
                if (index >= value.Length)
                {
                    continue;
                }
                int val;
                int.TryParse(value.Substring(index), out val);
                if (predicate(val))
                {
                    result.Add(val);
                }
            }
            return result;
        }

        /// <summary>
        /// Double version of the list reader. It parses in the current culture, like
        /// StringToDouble, and it adds failed entries as 0.
        /// </summary>
        public static List<double> StringToDoubleArrayObject(String str)
        {
            List<double> result = new List<double>();
            string[] values = str.Split(';');
            foreach (string strValue in values)
            {
                int index = strValue.IndexOf('^');
                if (index == -1)
                {
                    continue;
                }
                index++;
                if (index >= strValue.Length)
                {
                    continue;
                }
                double value;
                double.TryParse(strValue.Substring(index), out value);
                result.Add(value);
            }
            return result;
        }

        /// <summary>
        /// Float version of the list reader, with the same skipping rules and 0 for entries that
        /// fail to parse.
        /// </summary>
        public static List<float> StringToFloatArrayObject(String str)
        {
            List<float> result = new List<float>();
            string[] values = str.Split(';');
            foreach (string strValue in values)
            {
                int index = strValue.IndexOf('^');
                if (index == -1)
                {
                    continue;
                }
                index++;
                if (index >= strValue.Length)
                {
                    continue;
                }
                float value;
                float.TryParse(strValue.Substring(index), out value);
                result.Add(value);
            }
            return result;
        }

        /// <summary>
        /// Writes pairs sorted by key, each ending with ';', so {3:1, 1:9} becomes "1^9;3^1;". Null
        /// input returns null, where the other writers return the empty string. The reader skips
        /// the empty piece left after the final ';'.
        /// </summary>
        public static String DictionaryIntToString(Object _obj)
        {
            String strTarget = "";
            if (_obj == null)
            {
                return null;
            }
            var dict = _obj as Dictionary<int, int>;
            StringBuilder bu = new StringBuilder();
            var tempDict = dict.OrderBy(p => p.Key).ToDictionary( p => p.Key, o => o.Value);
            foreach (var key in tempDict)
            {
                bu.AppendFormat("{0}^{1};", key.Key.ToString(), key.Value.ToString());
            }
            strTarget = bu.ToString();
            return strTarget;
        }

        /// <summary>
        /// Joins with '\n' only between elements, so {"a","b"} becomes "a\nb". An element that
        /// itself contains '\n' comes back as several entries.
        /// </summary>
        public static String StringArrayToString(List<String> _strList)
        {
            if (_strList == null) return string.Empty;
            var stBuilder = new StringBuilder();
            var isFirst = false;
            foreach (var str in _strList)
            {
                if (isFirst)
                {
                    stBuilder.Append('\n');
                }
                else
                {
                    isFirst = true;
                }
                stBuilder.Append(str);
            }
            return stBuilder.ToString();
        }

        private static String StringArrayToString(Object _obj)
        {
            return StringArrayToString(_obj as List<String>);
        }

        private static Object StringToStringArrayObject(String _str)
        {
            return StringToStringArray(_str);
        }

        /// <summary>
        /// Splits on '\n' by hand and keeps empty pieces between consecutive newlines, so "a\n\nb"
        /// gives {"a","","b"}. Text after the last newline is added only if it is non-empty: "a\n"
        /// gives {"a"} and "" gives an empty list, so a trailing empty element written by
        /// StringArrayToString is not restored. A '\r' stays part of its element, and null input
        /// throws on Length.
        /// </summary>
        public static List<String> StringToStringArray(String _str)
        {
            var result = new List<String>();
            var iStartIndex = 0;
            var length = _str.Length;
            for (var i = 0; i < length; i++)
            {
                if (_str[i] == '\n')
                {
                    int iTempLength = i - iStartIndex;
                    if (iTempLength > 0)
                    {
                        result.Add(_str.Substring(iStartIndex, iTempLength));
                    }
                    else
                    {
                        result.Add(string.Empty);
                    }
                    iStartIndex = i + 1;
                }
            }

            if (iStartIndex < length)
            {
                result.Add(_str.Substring(iStartIndex));
            }

            return result;
        }

        private static Object StringToSampeValueObject(String _str)
        {
            return StringToSampeValue(_str);
        }

        /// <summary>
        /// Starts from a default sample and lets Fromat overwrite it, so malformed text yields a
        /// uint zero with flag 0 rather than an exception.
        /// </summary>
        public static CSampleValue StringToSampeValue(String _str)
        {
            var temp = new CSampleValue();
            temp.Fromat(_str);
            return temp;
        }

        private static Object StringToBoolObjectObject(String _str)
        {
            return StringToBool(_str);
        }

        /// <summary>
        /// Checks the exact text "1" or "0" first, matching BoolToString. Otherwise
        /// Boolean.TryParse accepts "true" or "false" in any case, and anything else, including
        /// null, gives false.
        /// </summary>
        public static Boolean StringToBool(String _str)
        {
            if (_str == "1") return true;
            else if (_str == "0") return false;
            
            bool temp;
            Boolean.TryParse(_str, out temp);
            return temp;
        }

        private static Object StringToDoubleObject(String _str)
        {
            return StringToDouble(_str);
        }

        /// <summary>
        /// NumberStyles.Any with the current culture reads the decimal separator that
        /// DoubleToString writes, so "2.5" reads as 2.5 where '.' is the decimal point. Text that
        /// fails to parse gives 0.
        /// </summary>
        public static Double StringToDouble(String _str)
        {
            Double temp;
            Double.TryParse(_str, System.Globalization.NumberStyles.Any, System.Globalization.CultureInfo.CurrentCulture, out temp);
            return temp;
        }

        private static Object StringToFloatObject(String _str)
        {
            return StringToFloat(_str);
        }

        /// <summary>
        /// Parses in the current culture with the default float styles; failure gives 0.
        /// </summary>
        public static Single StringToFloat(String _str)
        {
            Single temp;
            Single.TryParse(_str, out temp);
            return temp;
        }

        private static Object StringToIntObject(String _str)
        {
            return StringToInt(_str);
        }

        /// <summary>
        /// Failure or overflow gives 0, so "abc" and "3000000000" both read as 0. The other integer
        /// readers below follow the same rule within their own ranges.
        /// </summary>
        public static Int32 StringToInt(String _str)
        {
            Int32 temp;
            Int32.TryParse(_str, out temp);
            return temp;
        }

        private static Object StringToUIntObject(String _str)
        {
            return StringToUInt(_str);
        }

        /// <summary>
        /// Negative text such as "-1" is outside the unsigned range and reads as 0.
        /// </summary>
        public static UInt32 StringToUInt(String _str)
        {
            UInt32 temp;
            UInt32.TryParse(_str, out temp);
            return temp;
        }

        private static Object StringToUInt16Object(String _str)
        {
            return StringToUInt16(_str);
        }

        public static UInt16 StringToUInt16(String _str)
        {
            UInt16 temp;
            UInt16.TryParse(_str, out temp);
            return temp;
        }

        private static Object StringToULongObject(String _str)
        {
            return StringToULong(_str);
        }

        public static UInt64 StringToULong(String _str)
        {
            UInt64 temp;
            UInt64.TryParse(_str, out temp);
            return temp;
        }

        private static Object StringToCharObject(String _str)
        {
            return StringToChar(_str);
        }

        /// <summary>
        /// Char.TryParse needs exactly one character, so "ab" or "" gives '\0'.
        /// </summary>
        public static Char StringToChar(String _str)
        {
            Char temp;
            Char.TryParse(_str, out temp);
            return temp;
        }

        private static Object StringToInt16Object(String _str)
        {
            return StringToInt16(_str);
        }

        public static Int16 StringToInt16(String _str)
        {
            Int16 temp;
            Int16.TryParse(_str, out temp);
            return temp;
        }

        private static Object StringToByteObject(String _str)
        {
            return StringToByte(_str);
        }

        /// <summary>
        /// Byte range is 0 to 255, so "256" or "-1" gives 0.
        /// </summary>
        public static byte StringToByte(String _str)
        {
            byte temp;
            byte.TryParse(_str, out temp);
            return temp;
        }

        private static Object StringToLongObject(String _str)
        {
            return StringToLong(_str);
        }

        public static Int64 StringToLong(String _str)
        {
            Int64 temp;
            Int64.TryParse(_str, out temp);
            return temp;
        }

        /// <summary>
        /// Parses "key^value;" pairs, so "1^9;3^1;" gives {1:9, 3:1}. Empty pieces, such as the one
        /// after a trailing ';', are skipped. Pieces that do not split into exactly two parts, or
        /// that have a non-integer side, are dropped. A repeated key makes Add throw
        /// ArgumentException, and null input throws on Length.
        /// </summary>
        public static Dictionary<int, int> StringToDictionaryIntObject(String _strValue)
        {
            Dictionary<int, int> values = new Dictionary<int, int>();
            if (_strValue.Length <= 0)
            {
                return values;
            }
            string[] valueList = _strValue.Split(';');
            foreach (var strValue in valueList)
            {
                if (strValue.Length <= 0)
                {
                    continue;
                }
                string[] tokenArray = strValue.Split('^');
                if (tokenArray.Count() == 2)
                {
                    int key = 0;
                    int value = 0;
                    if (!int.TryParse(tokenArray[0], out key))
                    {
                        continue;
                    }
                    if (!int.TryParse(tokenArray[1], out value))
                    {
                        continue;
                    }
                    values.Add(key, value);
                }
            }
            return values;
        }
    }

    /// <summary>
    /// Stores four bytes read as a uint or a float depending on m_nValueType, plus a uint flag
    /// exposed as Extra. Equality and hashing compare the raw bits, the type and the flag.
    /// </summary>
    public sealed class CSampleValue : IEquatable<CSampleValue>
    {
        public enum EDataType
        {
            VALUE_UINT = 0,
            VALUE_FLOAT = 1,
        }

        /// <summary>
        /// The explicit layout puts both fields at offset 0, so they name the same four bytes.
        /// Writing one field changes the bit pattern seen through the other.
        /// </summary>
        [System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Explicit, Size = sizeof(uint))]
        private struct DataSruct
        {
            [System.Runtime.InteropServices.FieldOffset(0)]
            public float m_nFloat;
            [System.Runtime.InteropServices.FieldOffset(0)]
            public uint m_nUint;
        }

        /// <summary>
        /// Chooses which overlaid field holds the meaningful value; a new instance starts as
        /// VALUE_UINT with data and flag 0.
        /// </summary>
        EDataType m_nValueType;
        UInt32 m_nDataFlag;
        DataSruct m_datData;

        public float FloatValue
        {
            // A stored uint is converted numerically and can round, so 16777217 reads as 16777216.
            // An unknown type number gives 0.
            get
            {
                switch (m_nValueType)
                {
                    case EDataType.VALUE_UINT:
                        return (float)m_datData.m_nUint;
                    case EDataType.VALUE_FLOAT:
                        return m_datData.m_nFloat;
                    default:
                        break;
                }
                return 0.0F;
            }
            set
            {
                // Setting a float also switches the type, so later reads treat the bytes as a
                // float.
                m_datData.m_nFloat = value;
                m_nValueType = EDataType.VALUE_FLOAT;
            }
        }

        public UInt32 UintValue
        {
            // A stored float is truncated toward zero, so 3.7f reads as 3. An unknown type number
            // gives 0.
            get
            {
                switch (m_nValueType)
                {
                    case EDataType.VALUE_UINT:
                        return m_datData.m_nUint;
                    case EDataType.VALUE_FLOAT:
                        return (uint)m_datData.m_nFloat;
                    default:
                        break;
                }
                return 0;
            }
            set
            {
                m_datData.m_nUint = value;
                m_nValueType = EDataType.VALUE_UINT;
            }
        }

        public UInt32 Extra
        {
            get
            {
                return m_nDataFlag;
            }
            set
            {
                m_nDataFlag = value;
            }
        }

        public CSampleValue()
        { }

        public CSampleValue(CSampleValue src)
        {
            Copy(src);
        }

        /// <summary>
        /// Uses the same three fields that the equality operator compares, with the data taken as
        /// raw bits, so equal samples always hash equally.
        /// </summary>
        public override int GetHashCode()
        {
            return ((int)m_datData.m_nUint) * (m_nValueType.GetHashCode() << 3 + m_nDataFlag.GetHashCode() << 2 + m_nDataFlag.GetHashCode() << 1);
        }

        /// <summary>
        /// Non-CSampleValue objects and null give false; otherwise the result comes from operator
        /// ==.
        /// </summary>
        public override bool  Equals(Object  _obj)
        {
            if (_obj == null)
            {
                return false;
            }
 
            CSampleValue sampleValue = _obj as CSampleValue;
            if( ReferenceEquals(sampleValue, null) )
            {
                return false;
            }
 
 	        return this == sampleValue;
        }

        /// <summary>
        /// Writes the type number, the value and the flag separated by commas. A uint 42 with flag
        /// 7 gives "0,42,7", and a float 1.5 with flag 0 gives "1,1.5,0". An unknown type leaves
        /// the middle part empty.
        /// </summary>
        public override string ToString()
        {
            StringBuilder strBuilder = new StringBuilder();
            strBuilder.Append((int)m_nValueType);
            strBuilder.Append(',');
            switch (m_nValueType)
            {
                case EDataType.VALUE_UINT:
                    strBuilder.Append(m_datData.m_nUint);
                    break;
                case EDataType.VALUE_FLOAT:
                    strBuilder.Append(m_datData.m_nFloat.ToString(System.Globalization.CultureInfo.InvariantCulture));
                    break;
                default:
                    break;
            }
            strBuilder.Append(',');
            strBuilder.Append(m_nDataFlag);
            return strBuilder.ToString();
        }

        /// <summary>
        /// ReferenceEquals is used instead of == so this operator does not call itself. The data is
        /// compared as m_nUint bits, so for floats 0.0f and -0.0f differ while NaNs with identical
        /// bits match. The same number stored once as a uint and once as a float also differs
        /// because the type is compared.
        /// </summary>
        public static bool operator == (CSampleValue _a, CSampleValue _b)
        {
            if (ReferenceEquals(_a, _b))
            {
                return true;
            }
            if (ReferenceEquals(_a, null) || ReferenceEquals(_b, null))
            {
                return false;
            }
            return _a.m_nValueType == _b.m_nValueType && _a.m_nDataFlag == _b.m_nDataFlag && _a.m_datData.m_nUint == _b.m_datData.m_nUint;
        }

        public static bool operator != (CSampleValue _a, CSampleValue _b)
        {
            return !(_a == _b);
        }

        /// <summary>
        /// Resets to a uint zero with flag 0 first, so text with fewer than three comma parts
        /// leaves that default, and parts after the third are ignored. "1,2.5,3" gives the float
        /// 2.5 with flag 3. An unknown type number such as "5,1,2" keeps that type with zero data
        /// and flag 0 because of the early return. A failed TryParse writes 0 into its field.
        /// </summary>
        public void Fromat(string _str)
        {
            m_nValueType = EDataType.VALUE_UINT;
            m_nDataFlag = 0;
            m_datData.m_nUint = 0;
            String[] strArray = _str.Trim().Split(',');
            if (strArray.Length < 3) return;
            int value;
            int.TryParse(strArray[0], out value);
            m_nValueType = (EDataType)value;
            switch (m_nValueType)
            {
                case EDataType.VALUE_UINT:
                    uint.TryParse(strArray[1], out m_datData.m_nUint);
                    break;
                case EDataType.VALUE_FLOAT:
                    Single.TryParse(strArray[1], System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out m_datData.m_nFloat);
                    break;
                default:
                    return;
            }
            uint.TryParse(strArray[2], out m_nDataFlag);
        }

        /// <summary>
        /// Copying through m_nUint carries all four bytes, so a float value is copied exactly too.
        /// A null source resets to a uint zero with flag 0.
        /// </summary>
        public void Copy(CSampleValue src)
        {
            if (src == null)
            {
                m_datData.m_nUint = 0;
                m_nValueType = EDataType.VALUE_UINT;
                Extra = 0;
                return;
            }
            m_datData.m_nUint = src.m_datData.m_nUint;
            m_nValueType = src.m_nValueType;
            Extra = src.Extra; 
        }

        /// <summary>
        /// Same comparison as operator ==, so a null argument gives false.
        /// </summary>
        public bool Equals(CSampleValue _other)
        {
            return this == _other;
        }
    }
}
