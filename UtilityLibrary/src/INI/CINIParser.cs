/*
 * Parses INI content into an in-memory table of sections, each a key-to-string dictionary, and
 * writes that table back out as bytes or text. Input comes either as decoded text through
 * LoadString or as raw bytes through Load(byte[]), which decodes runs of high bytes with
 * Encoding.Default. Both loaders fill m_ini and record first-seen section order in m_savePath,
 * which every Save overload walks. Typed GetValue and SetValue overloads convert values to and
 * from strings through CConvertObject. ReadObject and WriteObject use reflection on members marked
 * with INIKeyAttribute, and a nested IINIFile member gets its own DoINI call on the same parser
 * instance.
 */
using Velnorio.BelbeTec.VelnorioLibrarySolution.UtilityLibrary.INI.Attributes;
using Velnorio.BelbeTec.VelnorioLibrarySolution.UtilityLibrary.INI.Interface;
using Velnorio.BelbeTec.VelnorioLibrarySolution.UtilityLibrary.Utility;
using Velnorio.BelbeTec.VelnorioLibrarySolution.UtilityLibrary.Utility.Scope;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Reflection;
using System.Text;

namespace Velnorio.BelbeTec.VelnorioLibrarySolution.UtilityLibrary.INI
{
    /// <summary>
    /// 为了不引入System.Windows.Form.dll，所以写了这个解析器
    /// 虽然可以使用C#自带的Newtonsoft.Json.dll，但是这个库存在一些问题
    /// 首先，它没办法序列化IPAddress，而如果使用特殊的解释，又会造成锅配置的大量修改
    /// 再则，它不能像INI那样跳过错误的信息，导致锅配置更加混乱
    /// 所以为了兼容之前的做法，我决定自己做一份解析器
    /// </summary>
    public sealed partial class CINIParser
    {
        /// <summary>
        /// Buffer size for the StreamWriter in Save(string, Encoding) when the text path is taken;
        /// the byte path opens its FileStream with its own 32768-byte buffer.
        /// </summary>
        const int WriteBufferSize = 65536;

        /// <summary>
        /// Environment.NewLine as ASCII bytes. The BinaryWriter save path writes it after each
        /// section header and after each section's keys, so its line endings match the TextWriter
        /// path.
        /// </summary>
        public static readonly byte[] newLine = Encoding.ASCII.GetBytes(Environment.NewLine);

        /// <summary>
        /// Maps a section name to its key/value table. Lookups use the default comparer, so names
        /// and keys are case-sensitive. A section that is loaded a second time replaces the first
        /// one entirely.
        /// </summary>
        private Dictionary<string, Dictionary<string, string>> m_ini = new Dictionary<string, Dictionary<string, string>>();

        /// <summary>
        /// Holds section names in first-seen order, and Save iterates this list rather than m_ini,
        /// so every name here must also be a key of m_ini. A name is added only once, so a repeated
        /// section keeps its original position.
        /// </summary>
        private List<string> m_savePath = new List<string>();

        public static T ReadFile<T>(string _strPath) where T : IINIFile, new()
        {
            T src = new T();
            // The byte-based loader fills the new instance; DoINI is then called with the read
            // flag true and no section or prefix override.
            ReadFile(src, _strPath);
            return src;
        }

        public static void ReadFile<T>(T _src, string _strPath) where T : IINIFile, new()
        {
            CINIParser ini = new CINIParser();
            ini.Load(_strPath);
            // Parsing finishes before DoINI runs, so the object pulls its values from a complete
            // table.
            _src.DoINI(ini, true, null, null);
        }

        public static void ReadFile<T>(T _src, byte[] _arrContent) where T : IINIFile, new()
        {
            CINIParser ini = new CINIParser();
            // Uses the same byte rules as loading from a path, but reads from a buffer the caller
            // already holds.
            ini.Load(_arrContent);
            _src.DoINI(ini, true, null, null);
        }

        public static void WriteFile<T>(T _src, string _strPath) where T : IINIFile, new()
        {
            CINIParser ini = new CINIParser();
            // The order is the reverse of reading. The object first pushes its values into an
            // empty parser with the read flag false, and only then is the parser saved, so the
            // file holds exactly what DoINI set.
            _src.DoINI(ini, false, null, null);
            ini.Save(_strPath);
        }

        public void Load(string _strPath, Encoding _encoding)
        {
            // ASCII and gb2312 go to the byte parser, which splits multi-byte characters itself.
            // Any other encoding decodes the whole file first, and LoadString then also turns
            // backslash escapes back into characters.
            if (_encoding == Encoding.ASCII || _encoding == Encoding.GetEncoding("gb2312"))
            {
                Load(_strPath);
                return;
            }

            string strText = File.ReadAllText(_strPath, _encoding);
            LoadString(strText);
        }

        public void Load(string _strPath)
        {
            // Reading the path without an encoding always uses the byte parser.
            Load(File.ReadAllBytes(_strPath));
        }

        /// <summary>
        /// Parses already-decoded text. Unlike Load(byte[]), keys that come before any header go
        /// into "Global" instead of throwing, and values undo the backslash escapes that
        /// WriteKeysContent writes. There is no comment syntax, so a line such as ";note" becomes a
        /// key with an empty value.
        /// </summary>
        public void LoadString(string content)
        {
            Dictionary<string, string> section = null;
            StringBuilder sb = new StringBuilder();
            int iAsciiContentLen = content.Length;
            int i = 0;

            while (i != iAsciiContentLen)
            {
                // Skips whitespace, which covers blank lines, leading indentation and the '\n'
                // left over after a '\r' ends a value. Reaching the end of input here is the
                // normal exit.
                while (true)
                {
                    if (i == iAsciiContentLen) return;

                    if (Char.IsWhiteSpace(content[i]))
                    {
                        i++;
                    }
                    else
                    {
                        break;
                    }
                }

                // The header name is everything up to ']' or the first line break, so an unclosed
                // "[abc" still opens section "abc". An empty name such as "[]" changes nothing,
                // and later keys stay in the previous section.
                if (content[i] == '[')
                {
                    i++;
                    while (i != iAsciiContentLen)
                    {
                        if (content[i] == ']')
                        {
                            i++;
                            break;
                        }
                        else if (content[i] == '\n' || content[i] == '\r')
                        {
                            i++;
                            break;
                        }
                        else
                        {
                            sb.Append(content[i]);
                            i++;
                        }
                    }
                    // Text after ']' on the same line is not skipped: control falls through to the
                    // key loop, so "[A]x=1" stores x=1 in section A.
                    if (sb.Length != 0)
                    {
                        section = new Dictionary<string, string>();
                        // Assigning a new dictionary discards every key of an earlier section with
                        // the same name.
                        m_ini[sb.ToString()] = section;
                        if (!m_savePath.Contains(sb.ToString()))
                            m_savePath.Add(sb.ToString());
                        sb.Clear();
                    }
                    // This return is required, because the key loop below reads content[i] before
                    // it checks the bound.
                    if (i == iAsciiContentLen)
                        return;
                }
                else if (section == null)
                {
                    // Keys before the first header go into "Global". That is the same name as
                    // INIKeyAttribute.DefaultSection, so attributed members that leave Section
                    // unset find them.
                    section = new Dictionary<string, string>();
                    m_ini["Global"] = section;
                    if (!m_savePath.Contains("Global"))
                        m_savePath.Add("Global");
                }

                // The key runs up to '=' (consumed) or a line break (not consumed) and is not
                // trimmed. "a = b" yields key "a " and value " b". A line without '=' becomes a
                // key with an empty value.
                do
                {
                    if (content[i] == '=')
                    {
                        i++;
                        break;
                    }
                    else if (content[i] == '\n' || content[i] == '\r')
                    {
                        break;
                    }
                    else
                    {
                        sb.Append(content[i]);
                        i++;
                    }
                } while (i != iAsciiContentLen);

                // Reached only when the line starts with '=', which has already been consumed. The
                // rest, as in "=abc", is read on the next pass as key "abc" with an empty value.
                if (sb.Length == 0)
                {
                    continue;
                }

                string strKey = sb.ToString();

                sb.Clear();

                // The value runs to the first '\r' or '\n', and only that one character is
                // consumed; the '\n' of a CRLF is skipped as whitespace on the next pass.
                while (i != iAsciiContentLen)
                {
                    char by = content[i];
                    if (by == '\n' || by == '\r')
                    {
                        i++;
                        break;
                    }
                    else
                    {
                        // A backslash followed by a backslash, 'r' or 'n' collapses to one
                        // character, so backslash-n becomes a line feed. A backslash before any
                        // other character, or at the very end, is kept as is.
                        if (by == '\\' && i + 1 != iAsciiContentLen && "\\rn".IndexOf(content[i + 1]) >= 0)
                            by = content[++i] == 'r' ? '\r' : content[i] == 'n' ? '\n' : '\\';
                        sb.Append(by);
                        i++;
                    }
                }
                // A repeated key overwrites the earlier one: "k=1" then "k=2" in one section
                // leaves "2".
                section[strKey] = sb.ToString();
                sb.Clear();
            }
        }

        /// <summary>
        /// Parses raw bytes. Bytes below 0x80 map one to one to chars. Inside a value, bytes 254
        /// and 255 become '\n' and '\r', and other bytes of 0x80 and above start a run of two-byte
        /// pairs decoded with Encoding.Default. Unlike LoadString, values get no backslash
        /// unescaping.
        /// </summary>
        public void Load(byte[] arrAsciiContent)
        {
            Dictionary<string, string> section = null;
            StringBuilder sb = new StringBuilder();
            int iAsciiContentLen = arrAsciiContent.Length;
            int i = 0;

            while (i != iAsciiContentLen)
            {
                while (true)
                {
                    if (i == iAsciiContentLen) return;

                    // Each byte is widened to the char with the same code, so Char.IsWhiteSpace
                    // also counts 0x85 and 0xA0 as whitespace here.
                    if (Char.IsWhiteSpace((char)arrAsciiContent[i]))
                    {
                        i++;
                    }
                    else
                    {
                        break;
                    }
                }

                // Headers follow the same rules as in LoadString. A key that appears before any
                // non-empty header throws ININotFoundSectionException with the current byte index,
                // so byte input must open with a section.
                if (arrAsciiContent[i] == '[')
                {
                    i++;
                    while (i != iAsciiContentLen)
                    {
                        if (arrAsciiContent[i] == ']')
                        {
                            i++;
                            break;
                        }
                        else if (arrAsciiContent[i] == '\n' || arrAsciiContent[i] == '\r')
                        {
                            i++;
                            break;
                        }
                        else
                        {
                            sb.Append((char)arrAsciiContent[i]);
                            i++;
                        }
                    }
                    if (sb.Length != 0)
                    {
                        section = new Dictionary<string, string>();
                        m_ini[sb.ToString()] = section;
                        if (!m_savePath.Contains(sb.ToString()))
                            m_savePath.Add(sb.ToString());
                        sb.Clear();
                    }
                    // Restarting the loop instead of falling through sends anything after ']' back
                    // through the whitespace skip and the end-of-input check.
                    continue;
                }
                else if (section == null)
                    throw new ININotFoundSectionException(i);

                // The key follows the same rule as in LoadString. Key bytes are cast one to one,
                // so non-ASCII bytes in a key become single chars with the same codes and are not
                // decoded.
                do
                {
                    if (arrAsciiContent[i] == '=')
                    {
                        i++;
                        break;
                    }
                    else if (arrAsciiContent[i] == '\n' || arrAsciiContent[i] == '\r')
                    {
                        break;
                    }
                    else
                    {
                        sb.Append((char)arrAsciiContent[i]);
                        i++;
                    }
                } while (i != iAsciiContentLen);

                // A leading '=' has been consumed, and the rest of the line is read as a new key
                // on the next pass.
                if (sb.Length == 0)
                {
                    continue;
                }

                string strKey = sb.ToString();

                sb.Clear();


                while (i != iAsciiContentLen)
                {
                    byte by = arrAsciiContent[i];
                    if (by == '\n' || by == '\r')
                    {
                        i++;
                        break;
                    }

                    // Raw '\n' and '\r' end a value, so bytes 254 and 255 are how a loaded value
                    // can contain line breaks.
                    if (by == 254)
                    {
                        sb.Append('\n');
                    }
                    else if (by == 255)
                    {
                        sb.Append('\r');
                    }
                    else if (by < 0x80)
                    {
                        sb.Append((char)arrAsciiContent[i]);
                    }
                    else
                    {
                        // Decodes a run of two-byte pairs. The first byte at index is taken
                        // together with whatever byte follows it, and each further pair is taken
                        // while its lead byte is at least 0x80 and not 0xFE or 0xFF. For bytes C4
                        // E3 BA C3 41, two pairs are taken, four bytes are decoded from index, and
                        // i is left on C3, so the i++ below lands on 41.
                        int unicodeStrLen = 0,
                            index = i;
                        i++;
                        while (i < iAsciiContentLen)
                        {
                            unicodeStrLen++;
                            i++;

                            // Past the end of input, step back so that i rests on the last byte of
                            // the final pair.
                            if (i >= iAsciiContentLen)
                            {
                                i--;
                                break;
                            }

                            // A lead byte that ends the run makes i step back to the last byte of
                            // the current pair; the shared i++ below then moves onto that lead
                            // byte.
                            if (!(arrAsciiContent[i] >= 0x80 && arrAsciiContent[i] != 0xFE) || arrAsciiContent[i] == 0xFF)
                            {
                                i--;
                                break;
                            }
                            i++;
                        }

                        if (unicodeStrLen != 0)
                        {
                            // unicodeStrLen counts pairs, so the decoded byte count is twice that.
                            sb.Append(Encoding.Default.GetString(arrAsciiContent, index, unicodeStrLen * 2));
                        }
                    }

                    // Moves past the byte just handled, or past the last byte of a decoded run.
                    i++;
                }
                // As in LoadString, the last value for a repeated key wins.
                section[strKey] = sb.ToString();
                sb.Clear();
            }
        }

        /// <summary>
        /// 获取key的值，不建议使用这个方法
        /// 建议使用重载版本
        /// </summary>
        /// <param name="_strKey"></param>
        /// <param name="_strSection"></param>
        /// <returns></returns>
        public string GetValue(string _strKey, string _strSection, string _strDefaultValue = "")
        {
            // A missing section and a missing key both return _strDefaultValue. A key that is
            // present with an empty value returns empty, not the default.
            Dictionary<string, string> section;
            if (!m_ini.TryGetValue(_strSection, out section))
            {
                return _strDefaultValue;
            }

            string value;
            if (!section.TryGetValue(_strKey, out value))
            {
                return _strDefaultValue;
            }
            return value;

        }

        /// <summary>
        /// Every typed overload below reads with an empty default and leaves parsing to its
        /// converter, so a missing key and an empty value reach the converter in the same way.
        /// </summary>
        public void GetValue(string _strKey, string _strSection, out string _strValue)
        {
            _strValue = GetValue(_strKey, _strSection, string.Empty);
        }

        public void GetValue(string _strKey, string _strSection, out bool _isValue)
        {
            _isValue = CConvertObject.StringToBool(GetValue(_strKey, _strSection, string.Empty));
        }

        public void GetValue(string _strKey, string _strSection, out byte _byteValue)
        {
            _byteValue = CConvertObject.StringToByte(GetValue(_strKey, _strSection, string.Empty));
        }

        public void GetValue(string _strKey, string _strSection, out char _cValue)
        {
            _cValue = CConvertObject.StringToChar(GetValue(_strKey, _strSection, string.Empty));
        }

        public void GetValue(string _strKey, string _strSection, out double _dValue)
        {
            _dValue = CConvertObject.StringToDouble(GetValue(_strKey, _strSection, string.Empty));
        }

        public void GetValue(string _strKey, string _strSection, out float fValue)
        {
            fValue = CConvertObject.StringToFloat(GetValue(_strKey, _strSection, string.Empty));
        }

        public void GetValue(string _strKey, string _strSection, out int _nValue)
        {
            _nValue = CConvertObject.StringToInt(GetValue(_strKey, _strSection, string.Empty));
        }

        public void GetValue(string _strKey, string _strSection, out short _sValue)
        {
            _sValue = CConvertObject.StringToInt16(GetValue(_strKey, _strSection, string.Empty));
        }

        public void GetValue(string _strKey, string _strSection, out long _lValue)
        {
            _lValue = CConvertObject.StringToLong(GetValue(_strKey, _strSection, string.Empty));
        }

        public void GetValue(string _strKey, string _strSection, out CSampleValue _value)
        {
            _value = CConvertObject.StringToSampeValue(GetValue(_strKey, _strSection, string.Empty));
        }

        public void GetValue(string _strKey, string _strSection, out List<string> _strValueList)
        {
            _strValueList = CConvertObject.StringToStringArray(GetValue(_strKey, _strSection, string.Empty));
        }

        public void GetValue(string _strKey, string _strSection, out List<int> _nValueList)
        {
            _nValueList = CConvertObject.StringToIntArray(GetValue(_strKey, _strSection, string.Empty));
        }

        public void GetValue(string _strKey, string _strSection, out uint _uValue)
        {
            _uValue = CConvertObject.StringToUInt(GetValue(_strKey, _strSection, string.Empty));
        }

        public void GetValue(string _strKey, string _strSection, out ushort _usValue)
        {
            _usValue = CConvertObject.StringToUInt16(GetValue(_strKey, _strSection, string.Empty));
        }

        public void GetValue(string _strKey, string _strSection, out ulong _ulValue)
        {
            _ulValue = CConvertObject.StringToULong(GetValue(_strKey, _strSection, string.Empty));
        }

        /// <summary>
        /// The scope types parse their own text instead of going through CConvertObject.
        /// </summary>
        public void GetValue(string _strKey, string _strSection, out CUIntScope _value)
        {
            _value = CUIntScope.Parse(GetValue(_strKey, _strSection, string.Empty));
        }

        public void GetValue(string _strKey, string _strSection, out CUIntScopeArray _value)
        {
            _value = new CUIntScopeArray(GetValue(_strKey, _strSection, string.Empty));
        }

        public void GetValue(string _strKey, string _strSection, out IPAddress _value)
        {
            _value = CConvertObject.StringToIPAddress(GetValue(_strKey, _strSection, string.Empty));
        }

        /// <summary>
        /// Returns null, not an empty array, when the section is absent; keys come in dictionary
        /// order.
        /// </summary>
        public string[] GetKeys(string _strSection)
        {
            if (!m_ini.ContainsKey(_strSection))
                return null;
            return m_ini[_strSection].Keys.ToArray();
        }

        /// <summary>
        /// The names come from m_ini, so their order is the dictionary's and not the save order
        /// kept in m_savePath.
        /// </summary>
        public string[] GetSections()
        {
            return m_ini.Keys.ToArray();
        }

        /// <summary>
        /// Adds the name to m_savePath only when m_ini lacks the section, which keeps the two in
        /// step; a new section is saved after all existing ones.
        /// </summary>
        public Dictionary<string, string> AddAndGetSection(string section)
        {
            Dictionary<string, string> tmp_section;
            if (!m_ini.TryGetValue(section, out tmp_section))
            {
                tmp_section = new Dictionary<string, string>();
                m_ini[section] = tmp_section;
                m_savePath.Add(section);
            }
            return tmp_section;
        }

        /// <summary>
        /// Returns the live dictionary, so edits made through it change what Save writes. Returns
        /// null when the section is absent.
        /// </summary>
        public Dictionary<string, string> GetSection(string _strSection)
        {
            Dictionary<string, string> section;
            if (!m_ini.TryGetValue(_strSection, out section))
            {
                return null;
            }
            return section;
        }


        /// <summary>
        /// Creates the section on first use, and every typed SetValue overload funnels through
        /// here. Values are stored raw, and escaping happens only when WriteKeysContent writes
        /// them.
        /// </summary>
        public void SetValue(string key, string section, string value)
        {
            AddAndGetSection(section)[key] = value;
        }

        public void SetValue(string _strKey, string _strSection, bool _isValue)
        {
            SetValue(_strKey, _strSection, CConvertObject.BoolToString(_isValue));
        }

        public void SetValue(string _strKey, string _strSection, List<string> _strValueList)
        {
            SetValue(_strKey, _strSection, CConvertObject.StringArrayToString(_strValueList));
        }

        public void SetValue(string _strKey, string _strSection, List<int> _nValueList)
        {
            SetValue(_strKey, _strSection, CConvertObject.IntArrayToString(_nValueList));
        }

        public void SetValue(string _strKey, string _strSection, IPAddress _value)
        {
            SetValue(_strKey, _strSection, CConvertObject.IPAddressToString(_value));
        }

        /// <summary>
        /// Fallback for types without a dedicated overload: an int 5 is stored as "5". A null
        /// reference-type value throws NullReferenceException on ToString. A plain string argument
        /// binds to the non-generic string overload instead.
        /// </summary>
        public void SetValue<T>(string _strKey, string _strSection, T _value)
        {
            SetValue(_strKey, _strSection, _value.ToString());
        }

        /// <summary>
        /// FileMode.Create overwrites any existing file, and FileShare.ReadWrite lets other handles
        /// keep it open meanwhile.
        /// </summary>
        public void Save(string _strPath)
        {
            using (var fs = new FileStream(_strPath, FileMode.Create, FileAccess.Write, FileShare.ReadWrite, 32768, FileOptions.None))
                using (BinaryWriter sw = new BinaryWriter(fs))
                    Save(sw);
        }

        /// <summary>
        /// Produces the same bytes as Save(string), returned as an array instead of written to a
        /// file.
        /// </summary>
        public byte[] SaveASCIIByte()
        {
            using (MemoryStream m = new MemoryStream())
                using (BinaryWriter sw = new BinaryWriter(m))
                {
                    Save(sw);
                    return m.ToArray();
                }
        }

        /// <summary>
        /// ASCII and code page 936 use the byte path, matching Load(string, Encoding). Any other
        /// encoding writes escaped text through a StreamWriter that overwrites the file.
        /// </summary>
        public void Save(string _strPath, Encoding _encoding)
        {
            if (_encoding == Encoding.ASCII || _encoding.CodePage == 936)
            {
                Save(_strPath);
                return;
            }

            using (StreamWriter sw = new StreamWriter(_strPath, false, _encoding, WriteBufferSize))
                Save(sw);
        }

        /// <summary>
        /// Produces the text form that LoadString reads back. Its escapes are undone there, so a
        /// value holding a line break survives the round trip.
        /// </summary>
        public string SaveString()
        {
            using (StringWriter sw = new StringWriter())
            {
                Save(sw);
                return sw.ToString();
            }
        }
        /// <summary>
        /// Each section is written as its header line, then its keys, then a blank line. Sections
        /// follow m_savePath order and keys follow dictionary order.
        /// </summary>
        public void Save(TextWriter tw)
        {
            foreach (var sectionName in m_savePath)
            {
                tw.Write('[');
                tw.Write(sectionName);
                tw.Write(']');
                tw.Write(Environment.NewLine);

                // Throws KeyNotFoundException if a name in m_savePath has no entry in m_ini.
                WriteKeysContent(tw, m_ini[sectionName]);

                tw.Write(Environment.NewLine);
            }
        }

        /// <summary>
        /// Each char of a section name is cast to a single byte, so only names whose chars fit in
        /// one byte come out unchanged.
        /// </summary>
        private void Save(BinaryWriter _bw)
        {
            foreach (var sectionName in m_savePath)
            {
                _bw.Write((byte)'[');
                for (int i = 0; i < sectionName.Length; i++)
                {
                    _bw.Write((byte)sectionName[i]);
                }
                _bw.Write((byte)']');
                _bw.Write(newLine);

                WriteKeysContent(_bw, m_ini[sectionName]);

                _bw.Write(newLine);
            }
        }

        /// <summary>
        /// Escapes backslash, CR and LF so that every value stays on one line: C:\dir is written as
        /// C:\\dir. Keys are written without escaping.
        /// </summary>
        private static void WriteKeysContent(TextWriter tw, Dictionary<string, string> _keys)
        {
            foreach (var kv in _keys)
            {
                var key = kv.Key;
                tw.Write(key);
                tw.Write('=');

                var value = kv.Value;
                // A null value writes just "key=", which reads back as an empty string.
                int len = value == null ? 0 : value.Length;
                for (int i = 0; i < len; i++)
                {
                    char c = value[i];

                    switch (c)
                    {
                        case '\\':
                            tw.Write("\\\\");
                            break;

                        case '\r':
                            tw.Write("\\r");
                            break;

                        case '\n':
                            tw.Write("\\n");
                            break;

                        default:
                            tw.Write(c);
                            break;
                    }
                }

                tw.Write(Environment.NewLine);
            }
        }

        /// <summary>
        /// Pushes every member that carries INIKeyAttribute into the table. Base classes are
        /// handled first, so their keys are set before those of the derived type, and at each level
        /// fields come before properties.
        /// </summary>
        private void WriteObject(Type type, object obj, string section, string keyPrefix)
        {
            Type _baseType = type.BaseType;
            if (_baseType != null && _baseType != typeof(object))
                WriteObject(_baseType, obj, section, keyPrefix);

            FieldInfo[] infos = type.GetFields(BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance);

            foreach (FieldInfo info in infos)
            {
                INIKeyAttribute ini = (INIKeyAttribute)info.GetCustomAttribute(typeof(INIKeyAttribute));
                if (ini == null)
                    continue;

                Type fieldType = info.FieldType;
                // An explicit section argument overrides every member's attribute Section.
                string INISection = section == null ? ini.Section : section;
                Func<object, string> convertValue;
                object value = info.GetValue(obj);
                // keyPrefix is joined without a separator: prefix "Net" and member "Port" give the
                // key "NetPort".
                string key = keyPrefix == null ? info.Name : keyPrefix + info.Name;
                // Null is written as an empty value. ReadObject skips empty values, so reading it
                // back leaves the member as it is rather than setting it to null.
                if (value == null)
                {
                    SetValue(key, INISection, string.Empty);
                    continue;
                }
                else
                {
                    // A member whose value implements IINIFile writes itself through DoINI, with
                    // this member's full key passed as its prefix argument and the resolved
                    // section passed along.
                    var customIniFile = value as IINIFile;
                    if (customIniFile != null)
                    {
                        customIniFile.DoINI(this, false, INISection, key);
                        continue;
                    }
                }

                // Converters are looked up by declared type, not runtime type. An enum is written
                // as GetHashCode, which for an int-based enum is its numeric value, so a value of
                // 5 writes "5". Any other type falls back to ToString.
                if (CConvertObject.typeToString.TryGetValue(fieldType, out convertValue))
                    SetValue(key, INISection, convertValue(value));
                else if (fieldType.IsEnum)
                    SetValue(key, INISection, value.GetHashCode().ToString());
                else
                    SetValue(key, INISection, value.ToString());

            }

            // Properties follow exactly the same rules as fields.
            PropertyInfo[] info1 = type.GetProperties(BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance);

            foreach (PropertyInfo info in info1)
            {
                INIKeyAttribute ini = (INIKeyAttribute)info.GetCustomAttribute(typeof(INIKeyAttribute));
                if (ini == null)
                    continue;

                Type fieldType = info.PropertyType;
                string INISection = section == null ? ini.Section : section;
                Func<object, string> convertValue;
                object value = info.GetValue(obj);
                string key = keyPrefix == null ? info.Name : keyPrefix + info.Name;
                if (value == null)
                {
                    SetValue(key, INISection, string.Empty);
                    continue;
                }
                else
                {
                    var customIniFile = value as IINIFile;
                    if (customIniFile != null)
                    {
                        customIniFile.DoINI(this, false, INISection, key);
                        continue;
                    }
                }

                if (CConvertObject.typeToString.TryGetValue(fieldType, out convertValue))
                    SetValue(key, INISection, convertValue(value));
                else if (fieldType.IsEnum)
                    SetValue(key, INISection, value.GetHashCode().ToString());
                else
                    SetValue(key, INISection, value.ToString());
            }
        }

        /// <summary>
        /// 写入BaseBelbeTecFile
        /// 本质和WriteObject一样
        /// 但是有特殊的UUID处理，因此这里特别写一份重载
        /// </summary>
        /// <param name="file"></param>
        public void BelbeTecFileWriteObject(IBaseBelbeTecFile file, string section = null, string keyPrefix = null)
        {
            Type type = file.GetType();
            // The caller's object is modified: its UUID is set to the application's before any
            // member is written, so the written UUID is always the current application's.
            file.UUID = CUUIDHelper.ApplicationUUID;
            WriteObject(type, file, section, keyPrefix);
        }

        /// <summary>
        /// 读取BaseBelbeTecFile
        /// 本质和ReadObject一样
        /// 为了避免以后可能的修改，这里也加一份重载没坏处
        /// </summary>
        /// <param name="file"></param>
        public void BelbeTecFileReadObject(IBaseBelbeTecFile file, string section = null, string keyPrefix = null)
        {
            Type type = file.GetType();
            ReadObject(type, file, section, keyPrefix);
        }

        public void WriteObject(object obj, string section = null, string keyPrefix = null)
        {
            // Uses the runtime type, so members declared on a derived class are included even when
            // obj is typed as a base.
            Type type = obj.GetType();
            WriteObject(type, obj, section, keyPrefix);
        }

        public void ReadObject(object obj, string section = null, string keyPrefix = null)
        {
            Type type = obj.GetType();
            ReadObject(type, obj, section, keyPrefix);
        }

        /// <summary>
        /// Mirrors WriteObject: base classes first, then fields, then properties, using the same
        /// section and prefix rules, so data that WriteObject wrote lands back on the same members.
        /// </summary>
        private void ReadObject(Type type, object obj, string section, string keyPrefix)
        {
            Type _baseType = type.BaseType;
            if (_baseType != null && _baseType != typeof(object))
                ReadObject(_baseType, obj, section, keyPrefix);

            FieldInfo[] infos = type.GetFields(BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance);
            foreach (FieldInfo info in infos)
            {
                INIKeyAttribute ini = (INIKeyAttribute)info.GetCustomAttribute(typeof(INIKeyAttribute));
                if (ini == null)
                    continue;
                Type fieldType = info.FieldType;
                string INISection = section == null ? ini.Section : section;
                string key = keyPrefix == null ? info.Name : keyPrefix + info.Name;

                // Nested members are recognised by an interface named IINIFile on the declared
                // type. A null one is created with Activator.CreateInstance, which needs a public
                // parameterless constructor, then filled through DoINI, and only then assigned.
                if (fieldType.GetInterface("IINIFile") != null)
                {
                    object value = info.GetValue(obj);

                    IINIFile iniFile = null;

                    if (value == null)
                    {
                        iniFile = Activator.CreateInstance(fieldType) as IINIFile;
                    }
                    else
                    {
                        iniFile = value as IINIFile;
                    }

                    if (iniFile != null)
                    {
                        iniFile.DoINI(this, true, INISection, key);
                        // 刚分配好的对象，要赋值上
                        if (value == null)
                        {
                            info.SetValue(obj, iniFile);
                        }
                    }

                    continue;
                }

                string strValue = GetValue(key, INISection);

                // A missing or empty value leaves the member untouched, so its initializer acts as
                // the default.
                if (string.IsNullOrEmpty(strValue))
                    continue;

                Func<string, object> convertValue;
                // Converter types are handled first. For any other non-enum type the raw string is
                // assigned directly, so such members must accept a string.
                if (CConvertObject.typeToObject.TryGetValue(fieldType, out convertValue))
                    info.SetValue(obj, convertValue(strValue));
                else if (fieldType.IsEnum)
                {
                    // Enums are rebuilt from the number that WriteObject wrote. Text that does not
                    // parse as an int leaves iEnumValue at 0, so "abc" reads as the enum's zero
                    // value.
                    int iEnumValue;
                    int.TryParse(strValue, out iEnumValue);
                    info.SetValue(obj, Enum.ToObject(fieldType, iEnumValue));
                }
                else
                    info.SetValue(obj, strValue);
            }

            // Properties follow the same rules as fields.
            PropertyInfo[] info1 = type.GetProperties(BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance);
            foreach (PropertyInfo info in info1)
            {
                INIKeyAttribute ini = (INIKeyAttribute)info.GetCustomAttribute(typeof(INIKeyAttribute));
                if (ini == null)
                    continue;
                Type fieldType = info.PropertyType;
                string INISection = section == null ? ini.Section : section;
                string key = keyPrefix == null ? info.Name : keyPrefix + info.Name;

                if (fieldType.GetInterface("IINIFile") != null)
                {
                    object value = info.GetValue(obj);

                    IINIFile iniFile = null;

                    if (value == null)
                    {
                        iniFile = Activator.CreateInstance(fieldType) as IINIFile;
                    }
                    else
                    {
                        iniFile = value as IINIFile;
                    }

                    if (iniFile != null)
                    {
                        iniFile.DoINI(this, true, INISection, key);
                        // 刚分配好的对象，要赋值上
                        if (value == null)
                        {
                            info.SetValue(obj, iniFile);
                        }
                    }

                    continue;
                }

                string strValue = GetValue(key, INISection);

                if (string.IsNullOrEmpty(strValue))
                    continue;

                Func<string, object> convertValue;
                if (CConvertObject.typeToObject.TryGetValue(fieldType, out convertValue))
                    info.SetValue(obj, convertValue(strValue));
                else if (fieldType.IsEnum)
                {
                    int iEnumValue;
                    int.TryParse(strValue, out iEnumValue);
                    info.SetValue(obj, Enum.ToObject(fieldType, iEnumValue));
                }
                else
                    info.SetValue(obj, strValue);
            }
        }

        /// <summary>
        /// These StringBuilder helpers do no escaping, unlike WriteKeysContent, so a value
        /// containing a line break is split across lines.
        /// </summary>
        public static void AppendSection(StringBuilder sb, string section)
        {
            sb.Append('[');
            sb.Append(section);
            sb.AppendLine("]");
        }

        public static void AppendKeyValue(StringBuilder sb, string key, string value)
        {
            sb.Append(key);
            sb.Append('=');
            sb.AppendLine(value);
        }

        /// <summary>
        /// Selector for PrintObjectKeyValues; All sets both bits.
        /// </summary>
        [Flags]
        public enum EPrintKeyValue
        {
            Field = 0x01,
            Properties = 0x02,
            All = 0x03,
        }

        /// <summary>
        /// Renders an object's attributed members as key=value lines, using WriteObject's
        /// conversions but with no sections. Nested IINIFile members are printed through a
        /// converter or ToString rather than through DoINI. A null member prints as just "key=".
        /// </summary>
        public static void PrintObjectKeyValues(StringBuilder sb, Type type, object obj, string keyPrefix = null, EPrintKeyValue printKeyValue = EPrintKeyValue.All)
        {
            Type _baseType = type.BaseType;
            if (_baseType != null && _baseType != typeof(object))
                PrintObjectKeyValues(sb, _baseType, obj, keyPrefix, printKeyValue);

            // Field and Properties are tested separately, so Field | Properties behaves the same
            // as All.
            if ((printKeyValue & EPrintKeyValue.Field) != 0)
            {
                FieldInfo[] infos = type.GetFields(BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance);
                foreach (FieldInfo info in infos)
                {
                    INIKeyAttribute ini = (INIKeyAttribute)info.GetCustomAttribute(typeof(INIKeyAttribute));
                    if (ini == null)
                        continue;

                    Type fieldType = info.FieldType;

                    Func<object, string> convertValue;
                    object value = info.GetValue(obj);


                    if (keyPrefix != null)
                        sb.Append(keyPrefix);

                    sb.Append(info.Name);
                    sb.Append("=");

                    if (value == null)
                    {
                        sb.AppendLine();
                        continue;
                    }

                    if (CConvertObject.typeToString.TryGetValue(fieldType, out convertValue))
                        sb.AppendLine(convertValue(value));
                    else if (fieldType.IsEnum)
                        sb.AppendLine(value.GetHashCode().ToString());
                    else
                        sb.AppendLine(value.ToString());
                }
            }

            if ((printKeyValue & EPrintKeyValue.Properties) != 0)
            {
                PropertyInfo[] infos = type.GetProperties(BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance);

                foreach (PropertyInfo info in infos)
                {
                    INIKeyAttribute ini = (INIKeyAttribute)info.GetCustomAttribute(typeof(INIKeyAttribute));
                    if (ini == null)
                        continue;

                    Type fieldType = info.PropertyType;
                    Func<object, string> convertValue;
                    object value = info.GetValue(obj);

                    if (keyPrefix != null)
                        sb.Append(keyPrefix);

                    sb.Append(info.Name);
                    sb.Append("=");

                    if (value == null)
                    {
                        sb.AppendLine();
                        continue;
                    }

                    if (CConvertObject.typeToString.TryGetValue(fieldType, out convertValue))
                        sb.AppendLine(convertValue(value));
                    else if (fieldType.IsEnum)
                        sb.AppendLine(value.GetHashCode().ToString());
                    else
                        sb.AppendLine(value.ToString());
                }

            }
        }
    }
}
