using System.Collections.Generic;
using System.IO;
using System.Text;

namespace Velnorio.BelbeTec.VelnorioLibrarySolution.UtilityLibrary.INI
{
    public sealed partial class CINIParser
    {
        /// <summary>
        /// Writes each key as "key=value" and the new line, as Load(byte[]) reads it back: '\n' as
        /// 0xFE, '\r' as 0xFF, ASCII as one byte, other text through Encoding.Default.
        /// </summary>
        private static void WriteKeysContent(BinaryWriter _bw, Dictionary<string, string> _keys)
        {
            foreach (var kv in _keys)
            {
                var key = kv.Key;
                for (int i = 0; i < key.Length; i++)
                {
                    _bw.Write((byte)key[i]);
                }
                _bw.Write((byte)'=');

                var value = kv.Value;
                int len = value == null ? 0 : value.Length;
                for (int i = 0; i < len; i++)
                {
                    char c = value[i];

                    if (c == '\n')
                        _bw.Write((byte)0xFE);
                    else if (c == '\r')
                        _bw.Write((byte)0xFF);
                    else if (c < 0x80)
                        _bw.Write((byte)c);
                    else
                    {
                        int start = i;
                        while (i + 1 < len && value[i + 1] >= 0x80)
                            i++;
                        _bw.Write(Encoding.Default.GetBytes(value.Substring(start, i - start + 1)));
                    }
                }

                _bw.Write(newLine);
            }
        }
    }
}
