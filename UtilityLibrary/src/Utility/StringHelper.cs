/*
 * Static helpers for reading numbers and words out of text and for formatting values as strings.
 * The enumerators pull integers or floating values out of a text through CCharInputStream, and
 * split a string or a path into non-empty pieces. Each enumerable stores only its inputs and hands
 * out a fresh enumerator per GetEnumerator call, so the reading position lives in the enumerator
 * and two loops over one enumerable don't interfere. The path enumerator builds on the split
 * enumerator and first yields a root folder name from CDirCenter. The hex, hash, letter-column,
 * numbered-range and list-joining formatters share GetHexValue and the ConcatStrings pattern, and
 * the rest check characters against SPECIAL_SYMBOLS or a fixed list, or build an HTML page that
 * pretty-prints JSON.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Security.Cryptography;
using System.Text;
using System.Text.RegularExpressions;
using Newtonsoft.Json;
using Velnorio.BelbeTec.VelnorioLibrarySolution.UtilityLibrary.Utility;
using Velnorio.BelbeTec.VelnorioLibrarySolution.UtilityLibrary.Utility.PathUtil;
using System.Diagnostics;

namespace Velnorio.BelbeTec.VelnorioLibrarySolution.UtilityLibrary.Utility
{
	public static class StringHelper
	{
		/// <summary>
		/// Used as a set of single characters: IsIllegalCharacters and FuzzyQuery test each input
		/// character for membership, so order and repeats inside this string don't matter.
		/// </summary>
		public static readonly string SPECIAL_SYMBOLS = "[]\\^ _/*×――(^)|'$~!%@#$…&￥-—+=<>《》!！?？:：•`·、\\\\。，；，……（）,;\"‘’“”";

		private const string NUMERIC_CHARACTER = "1234567890.\b";

		/// <summary>
		/// Index n holds a numeric format string with n optional decimal places, built by
		/// CreateDigits; index 0 is the plain "0" format.
		/// </summary>
		public static readonly IReadOnlyList<string> DigitFormats = CreateDigits();

		/// <summary>
		/// Holds only the text and skip characters; every GetEnumerator call builds a new
		/// enumerator, so each loop starts reading from the beginning.
		/// </summary>
		public class CIntNummberListEnumerable : IEnumerable<CIntNummberListEnumerator.NumberResult>
		{
			public CIntNummberListEnumerable(string content, string skipChars)
			{
				Content = content;
				SkipChars = skipChars;
			}

			public string Content { get; }
			public string SkipChars { get; }

			public IEnumerator<CIntNummberListEnumerator.NumberResult> GetEnumerator()
			{
				return new CIntNummberListEnumerator(this);
			}

			System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
			{
				return new CIntNummberListEnumerator(this);
			}
		}

		public class CIntNummberListEnumerator : IEnumerator<CIntNummberListEnumerator.NumberResult>
		{
			private NumberResult m_result;
			/// <summary>
			/// Owns the read position for this enumeration; MoveNext advances it and Reset rewinds
			/// it. The skip characters are passed to it unchanged.
			/// </summary>
			private CCharInputStream m_stream;

			public NumberResult Current => m_result;
			object System.Collections.IEnumerator.Current => m_result;

			public CIntNummberListEnumerator(CIntNummberListEnumerable enumerable) : this(enumerable.Content, enumerable.SkipChars)
			{
			}

			public CIntNummberListEnumerator(string content, string skipChars)
			{
				m_stream = new CCharInputStream(content, skipChars);
			}

			public void Dispose()
			{
			}

			public bool MoveNext()
			{
				if (!m_stream.IsRead()) return false;

				// A leading "0x" or "0X" at the current character selects base 16; anything else
				// goes through ReadInt with its default radix.
				char next = m_stream.PeekChar(1);
				bool parseHex;
				int v;
				int beforePosition = m_stream.Position;
				if (m_stream.Current == '0' && (next == 'x' || next == 'X'))
				{
					v = m_stream.ReadInt(16);
					parseHex = true;
				}
				else
				{
					v = m_stream.ReadInt();
					parseHex = false;
				}
				// If the stream did not move, no number could be read; returning false here ends a
				// foreach at that spot instead of yielding the same value again and again.
				if (m_stream.Position == beforePosition) return false;

				// m_result is a struct, so Current hands out a copy and values already taken by
				// the caller are not changed by later calls.
				m_result.value = v;
				m_result.parseHex = parseHex;
				return true;
			}

			public void Reset()
			{
				// Only the stream is rewound; Current keeps the last value until the next
				// successful MoveNext.
				m_stream.Reset();
			}

			/// <summary>
			/// parseHex is true only when the value was read through the "0x"/"0X" base-16 branch.
			/// </summary>
			public struct NumberResult
			{
				public int value;
				public bool parseHex;
			}
		}

		/// <summary>
		/// Same shape as CIntNummberListEnumerable, producing unsigned 32-bit results.
		/// </summary>
		public class CUIntNummberListEnumerable : IEnumerable<CUIntNummberListEnumerator.NumberResult>
		{
			public CUIntNummberListEnumerable(string content, string skipChars)
			{
				Content = content;
				SkipChars = skipChars;
			}

			public string Content { get; }
			public string SkipChars { get; }

			public IEnumerator<CUIntNummberListEnumerator.NumberResult> GetEnumerator()
			{
				return new CUIntNummberListEnumerator(this);
			}

			System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
			{
				return new CUIntNummberListEnumerator(this);
			}
		}

		public class CUIntNummberListEnumerator : IEnumerator<CUIntNummberListEnumerator.NumberResult>
		{
			private NumberResult m_result;
			private CCharInputStream m_stream;

			public NumberResult Current => m_result;
			object System.Collections.IEnumerator.Current => m_result;

			public CUIntNummberListEnumerator(CUIntNummberListEnumerable enumerable) : this(enumerable.Content, enumerable.SkipChars)
			{
			}

			public CUIntNummberListEnumerator(string content, string skipChars)
			{
				m_stream = new CCharInputStream(content, skipChars);
			}

			public void Dispose()
			{
			}

			public bool MoveNext()
			{
				if (!m_stream.IsRead()) return false;

				char next = m_stream.PeekChar(1);
				bool parseHex;
				uint v;
				int beforePosition = m_stream.Position;
				// Same flow as the int enumerator, with ReadUint used for both bases and the same
				// stop when the position does not advance.
				if (m_stream.Current == '0' && (next == 'x' || next == 'X'))
				{
					v = m_stream.ReadUint(16);
					parseHex = true;
				}
				else
				{
					v = m_stream.ReadUint();
					parseHex = false;
				}
				if (m_stream.Position == beforePosition) return false;

				m_result.value = v;
				m_result.parseHex = parseHex;
				return true;
			}

			public void Reset()
			{
				m_stream.Reset();
			}

			public struct NumberResult
			{
				public uint value;
				public bool parseHex;
			}
		}

		/// <summary>
		/// Same shape as CIntNummberListEnumerable, producing unsigned 64-bit results.
		/// </summary>
		public class CULongNummberListEnumerable : IEnumerable<CULongNummberListEnumerator.NumberResult>
		{
			public CULongNummberListEnumerable(string content, string skipChars)
			{
				Content = content;
				SkipChars = skipChars;
			}

			public string Content { get; }
			public string SkipChars { get; }

			public IEnumerator<CULongNummberListEnumerator.NumberResult> GetEnumerator()
			{
				return new CULongNummberListEnumerator(this);
			}

			System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
			{
				return new CULongNummberListEnumerator(this);
			}
		}

		public class CULongNummberListEnumerator : IEnumerator<CULongNummberListEnumerator.NumberResult>
		{
			private NumberResult m_result;
			private CCharInputStream m_stream;

			public NumberResult Current => m_result;
			object System.Collections.IEnumerator.Current => m_result;

			public CULongNummberListEnumerator(CULongNummberListEnumerable enumerable) : this(enumerable.Content, enumerable.SkipChars)
			{
			}

			public CULongNummberListEnumerator(string content, string skipChars)
			{
				m_stream = new CCharInputStream(content, skipChars);
			}

			public void Dispose()
			{
			}

			public bool MoveNext()
			{
				if (!m_stream.IsRead()) return false;

				char next = m_stream.PeekChar(1);
				bool parseHex;
				ulong v;
				int beforePosition = m_stream.Position;
				// Same hex-prefix check and progress check as the int enumerator, reading through
				// ReadULong.
				if (m_stream.Current == '0' && (next == 'x' || next == 'X'))
				{
					v = m_stream.ReadULong(16);
					parseHex = true;
				}
				else
				{
					v = m_stream.ReadULong();
					parseHex = false;
				}
				if (m_stream.Position == beforePosition) return false;

				m_result.value = v;
				m_result.parseHex = parseHex;
				return true;
			}

			public void Reset()
			{
				m_stream.Reset();
			}

			public struct NumberResult
			{
				public ulong value;
				public bool parseHex;
			}
		}

		/// <summary>
		/// Same shape as CIntNummberListEnumerable, producing signed 64-bit results.
		/// </summary>
		public class CLongNummberListEnumerable : IEnumerable<CLongNummberListEnumerator.NumberResult>
		{
			public CLongNummberListEnumerable(string content, string skipChars)
			{
				Content = content;
				SkipChars = skipChars;
			}

			public string Content { get; }
			public string SkipChars { get; }

			public IEnumerator<CLongNummberListEnumerator.NumberResult> GetEnumerator()
			{
				return new CLongNummberListEnumerator(this);
			}

			System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
			{
				return new CLongNummberListEnumerator(this);
			}
		}

		public class CLongNummberListEnumerator : IEnumerator<CLongNummberListEnumerator.NumberResult>
		{
			private NumberResult m_result;
			private CCharInputStream m_stream;

			public NumberResult Current => m_result;
			object System.Collections.IEnumerator.Current => m_result;

			public CLongNummberListEnumerator(CLongNummberListEnumerable enumerable) : this(enumerable.Content, enumerable.SkipChars)
			{
			}

			public CLongNummberListEnumerator(string content, string skipChars)
			{
				m_stream = new CCharInputStream(content, skipChars);
			}

			public void Dispose()
			{
			}

			public bool MoveNext()
			{
				if (!m_stream.IsRead()) return false;

				char next = m_stream.PeekChar(1);
				bool parseHex;
				long v;
				int beforePosition = m_stream.Position;
				// Same hex-prefix check and progress check as the int enumerator, reading through
				// ReadLong.
				if (m_stream.Current == '0' && (next == 'x' || next == 'X'))
				{
					v = m_stream.ReadLong(16);
					parseHex = true;
				}
				else
				{
					v = m_stream.ReadLong();
					parseHex = false;
				}
				if (m_stream.Position == beforePosition) return false;

				m_result.value = v;
				m_result.parseHex = parseHex;
				return true;
			}

			public void Reset()
			{
				m_stream.Reset();
			}

			public struct NumberResult
			{
				public long value;
				public bool parseHex;
			}
		}

		/// <summary>
		/// Same shape as the integer enumerables, but its enumerator reads single-precision values.
		/// </summary>
		public class CFloatNummberListEnumerable : IEnumerable<CFloatNummberListEnumerator.NumberResult>
		{
			public CFloatNummberListEnumerable(string content, string skipChars)
			{
				Content = content;
				SkipChars = skipChars;
			}

			public string Content { get; }
			public string SkipChars { get; }

			public IEnumerator<CFloatNummberListEnumerator.NumberResult> GetEnumerator()
			{
				return new CFloatNummberListEnumerator(this);
			}

			System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
			{
				return new CFloatNummberListEnumerator(this);
			}
		}

		public class CFloatNummberListEnumerator : IEnumerator<CFloatNummberListEnumerator.NumberResult>
		{
			private NumberResult m_result;
			private CCharInputStream m_stream;

			public NumberResult Current => m_result;
			object System.Collections.IEnumerator.Current => m_result;

			public CFloatNummberListEnumerator(CFloatNummberListEnumerable enumerable) : this(enumerable.Content, enumerable.SkipChars)
			{
			}

			public CFloatNummberListEnumerator(string content, string skipChars)
			{
				m_stream = new CCharInputStream(content, skipChars);
			}

			public void Dispose()
			{
			}

			public bool MoveNext()
			{
				if (!m_stream.IsRead()) return false;

				// No hex branch here: every value goes through ReadFloat, and iteration ends once
				// a read leaves the position unchanged.
				int beforePosition = m_stream.Position;
				m_result.value = m_stream.ReadFloat();
				if (m_stream.Position == beforePosition) return false;

				return true;
			}

			public void Reset()
			{
				m_stream.Reset();
			}

			public struct NumberResult
			{
				public float value;
			}
		}

		/// <summary>
		/// Same shape as the float enumerable, reading double-precision values through ReadDouble.
		/// </summary>
		public class CDoubleNummberListEnumerable : IEnumerable<CDoubleNummberListEnumerator.NumberResult>
		{
			public CDoubleNummberListEnumerable(string content, string skipChars)
			{
				Content = content;
				SkipChars = skipChars;
			}

			public string Content { get; }
			public string SkipChars { get; }

			public IEnumerator<CDoubleNummberListEnumerator.NumberResult> GetEnumerator()
			{
				return new CDoubleNummberListEnumerator(this);
			}

			System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
			{
				return new CDoubleNummberListEnumerator(this);
			}
		}

		public class CDoubleNummberListEnumerator : IEnumerator<CDoubleNummberListEnumerator.NumberResult>
		{
			private NumberResult m_result;
			private CCharInputStream m_stream;

			public NumberResult Current => m_result;
			object System.Collections.IEnumerator.Current => m_result;

			public CDoubleNummberListEnumerator(CDoubleNummberListEnumerable enumerable) : this(enumerable.Content, enumerable.SkipChars)
			{
			}

			public CDoubleNummberListEnumerator(string content, string skipChars)
			{
				m_stream = new CCharInputStream(content, skipChars);
			}

			public void Dispose()
			{
			}

			public bool MoveNext()
			{
				if (!m_stream.IsRead()) return false;

				int beforePosition = m_stream.Position;
				m_result.value = m_stream.ReadDouble();
				if (m_stream.Position == beforePosition) return false;

				return true;
			}

			public void Reset()
			{
				m_stream.Reset();
			}

			public struct NumberResult
			{
				public double value;
			}
		}

		/// <summary>
		/// Yields a root folder name for Kind first, unless Kind is None, then each non-empty
		/// segment of Path split on CDirCenter.DirectorySeparatorChar.
		/// </summary>
		public class CPathWordEnumerable : IEnumerable<string>
		{
			public CFileExtension.EFileKind Kind { get; }
			public string Path { get; }


			public CPathWordEnumerable(CFileExtension.EFileKind kind, string path)
			{
				Kind = kind;
				Path = path;
			}

			public IEnumerator<string> GetEnumerator()
			{
				return new CPathWordEnumerator(this);
			}

			System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
			{
				return new CPathWordEnumerator(this);
			}
		}

		public class CPathWordEnumerator : IEnumerator<string>
		{
			private readonly CPathWordEnumerable m_enumerable;
			private readonly CStringSplitEnumerator m_splitEnumerator;
			/// <summary>
			/// null means the root-name step has not run yet; MoveNext uses it as its first-call
			/// flag.
			/// </summary>
			private string m_string = null;

			public string Current => m_string;
			object System.Collections.IEnumerator.Current => m_string;

			public CPathWordEnumerator(CPathWordEnumerable enumerable)
			{
				m_enumerable = enumerable;
				m_splitEnumerator = new CStringSplitEnumerator(enumerable.Path, CDirCenter.DirectorySeparatorChar);
			}

			public void Dispose()
			{
			}

			public bool MoveNext()
			{
				// Taken only on the first call and only when a kind is set; the root name comes
				// from CDirCenter, not from Path itself.
				if (m_string is null && m_enumerable.Kind != CFileExtension.EFileKind.None)
				{
					m_string = CDirCenter.GetFileRelativeRootPathName(m_enumerable.Kind);
					return true;
				}
				else if (m_splitEnumerator.MoveNext())
				{
					m_string = m_splitEnumerator.Current;
					return true;
				}
				else
					return false;
			}

			public void Reset()
			{
				// Clearing m_string re-arms the root-name step so the next pass yields it again.
				m_string = null;
				m_splitEnumerator.Reset();
			}
		}

		public class CStringSplitEnumerable : IEnumerable<string>
		{
			public string Content { get; }
			public char Split { get; }

			public CStringSplitEnumerable(string content, char split)
			{
				Content = content;
				Split = split;
			}

			public IEnumerator<string> GetEnumerator()
			{
				return new CStringSplitEnumerator(Content, Split);
			}

			System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
			{
				return new CStringSplitEnumerator(Content, Split);
			}
		}

		/// <summary>
		/// Lazily splits on one character and skips empty pieces, so leading, trailing and doubled
		/// separators produce nothing; for example "/a//b" with '/' yields "a" then "b".
		/// </summary>
		public class CStringSplitEnumerator : IEnumerator<string>
		{
			private readonly string m_content;
			private readonly char m_split;
			/// <summary>
			/// Start of the next unread piece; it equals m_content.Length once the text is used up.
			/// </summary>
			private int m_beginIndex = 0;
			private string m_string = string.Empty;

			public string Current => m_string;
			object System.Collections.IEnumerator.Current => m_string;

			public CStringSplitEnumerator(string content, char split)
			{
				m_content = content;
				m_split = split;
			}

			public void Dispose()
			{
			}

			public bool MoveNext()
			{
				int endIndex = m_content.Length;
				// Each pass either skips a separator sitting at m_beginIndex or returns the text
				// up to the next separator or the end. Tracing "/a//b": skip at 0, return "a" and
				// move to 3, skip at 3, return "b" and move to 5, which is the length, so the
				// following call returns false.
				while (true)
				{
					if (m_beginIndex == endIndex)
					{
						m_string = string.Empty;
						return false;
					}

					int index = m_content.IndexOf(m_split, m_beginIndex);
					if (index == -1)
					{
						// No separator left: the rest is the last piece, and moving m_beginIndex
						// to the end makes the next call return false.
						m_string = m_content.Substring(m_beginIndex);
						m_beginIndex = endIndex;
						return true;
					}
					else if (m_beginIndex == index)
						m_beginIndex++;
					else
					{
						m_string = m_content.Substring(m_beginIndex, index - m_beginIndex);
						m_beginIndex = index + 1;
						return true;
					}
				}
			}

			public void Reset()
			{
				// m_string keeps its value until the next MoveNext.
				m_beginIndex = 0;
			}
		}

		/// <summary>
		/// '_' is not in IsTestNameIllegalChar's list, so it is allowed inside test names.
		/// </summary>
		public const char TestNameSplitChar = '_';

		/// <summary>
		/// Builds "0", "0.#", "0.##" up to "0.##########"; '#' is an optional digit in .NET custom
		/// numeric format strings, so v[2] formats 1.5 as "1.5" and 1.234 as "1.23".
		/// </summary>
		private static string[] CreateDigits()
		{
			string[] v = new string[11];
			v[0] = "0";
			string s = new string('#', 10);
			v[10] = "0." + s;
			for (int i = 1; i < 10; ++i)
			{
				v[i] = "0." + s.Substring(0, i);
			}
			return v;
		}

		/// <summary>
		/// Returns the power of ten of the leading digit, floor(log10(|value|)): 123 gives 2, and
		/// 0.05 gives -2 because log10 is about -1.30.
		/// </summary>
		public static int CalcShowDigit(float value)
		{
			value = Math.Abs(value);
			// Magnitudes under float.Epsilon, zero included, return 0, which keeps Log10 away from
			// 0 where it would give negative infinity.
			if (value < float.Epsilon)
				return 0;

			float digit = (float)Math.Log10(value);

			return (int)Math.Floor(digit);
		}

		/// <summary>
		/// 反轉一個StringBuilder的內容
		/// </summary>
		/// <param name="sb">欲反轉的StringBuilder</param>
		public static void Reverse(StringBuilder sb)
		{
			// Swaps mirror pairs up to the middle; with an odd length the centre character stays
			// put, so "abc" becomes "cba" after one swap.
			int num = sb.Length / 2;
			for (int i = 0; i < num; i++)
			{
				char c = sb[sb.Length - i - 1];
				sb[sb.Length - i - 1] = sb[i];
				sb[i] = c;
			}
		}

		/// <summary>
		/// 將整數轉成英文字母並附加到StringBuilder
		/// </summary>
		/// <param name="sb">欲附加的StringBuilder</param>
		/// <param name="value">欲轉換的整數</param>
		public static void IntToLetters(StringBuilder sb, uint value)
		{
			// Appends the same letters the string overload returns, for example "AA" for 26.
			sb.Append(IntToLetters(value));
		}

		/// <summary>
		/// 將整數轉成英文字母
		/// </summary>
		/// <param name="value">欲轉換的整數</param>
		/// <returns>轉成英文字母後的字串</returns>
		public static string IntToLetters(uint value)
		{
			StringBuilder sb = new StringBuilder();
			// The increment plus the decrement per digit make this bijective base 26 with no zero
			// digit. Tracing 26: value becomes 27, (27-1)%26=0 appends 'A' and leaves 26/26=1,
			// then (1-1)%26=0 appends 'A' and leaves 0. Letters come out least significant first,
			// hence the Reverse. uint.MaxValue wraps to 0 here, so the loop does not run and the
			// result is an empty string.
			value++;
			while (value != 0U)
			{
				sb.Append((char)((value -= 1U) % 26U + 65U));
				value /= 26U;
			}
			Reverse(sb);
			return sb.ToString();
		}

		/// <summary>
		/// SHA-256 over the UTF-8 bytes, rendered by GetHexString as 64 uppercase hex characters;
		/// equal input strings always give equal names.
		/// </summary>
		public static string GetHashName(string content)
		{
			using (SHA256 sha256 = new SHA256Managed())
			{
				return GetHexString(sha256.ComputeHash(Encoding.UTF8.GetBytes(content)));
			}
		}

		/// <summary>
		/// 用程式路徑與suffix來算程式id name
		/// </summary>
		/// <returns></returns>
		public static string GetProgramHashIDName(string suffix)
		{
			// Joins the running executable's full path, '/', the suffix and a fixed tag before
			// hashing, so the same executable path and suffix give the same name on every run,
			// while a copy in another folder gets a different one.
			string processName = Process.GetCurrentProcess().MainModule.FileName;
			char s = Path.AltDirectorySeparatorChar;
			return GetHashName(processName + s + suffix + "_BelbeTec_Velnorio");
		}


		/// <summary>
		/// Maps 0 to 15 onto one uppercase hex digit; there is no range check, so callers pass a
		/// nibble, b / 16 or b % 16 of a byte.
		/// </summary>
		public static char GetHexValue(int i)
		{
			if (i < 10) return (char)(i + '0');
			return (char)(i - 10 + 'A');
		}

		public static string GetEachHexPrefixString(IReadOnlyList<byte> bytes, int maxLength = int.MaxValue)
		{
			if (bytes is null) return string.Empty;

			// Four characters per byte, "0x" and two digits, counting at most maxLength bytes;
			// {0x1F, 0xA0} gives "0x1F0xA0" with no separator.
			int len = Math.Min(bytes.Count, maxLength) * 4;
			if (len == 0) return string.Empty;

			char[] chars = new char[len];

			// The loop ends when the output index j reaches len, which keeps the byte index i
			// within the first maxLength bytes.
			for (int i = 0, j = 0; j != len;)
			{
				byte b = bytes[i++];
				chars[j++] = '0';
				chars[j++] = 'x';
				chars[j++] = GetHexValue(b / 16);
				chars[j++] = GetHexValue(b % 16);
			}

			return new string(chars);
		}

		public static string GetHexString(IReadOnlyList<byte> bytes)
		{
			if (bytes is null) return string.Empty;

			int len = bytes.Count;
			if (len == 0) return string.Empty;
			// Two characters per byte, high nibble first: {0x0A, 0xFF} gives "0AFF".
			char[] chars = new char[len * 2];

			for (int i = 0, j = 0; i != len;)
			{
				byte b = bytes[i++];
				chars[j++] = GetHexValue(b / 16);
				chars[j++] = GetHexValue(b % 16);
			}

			return new string(chars);
		}

		public static void AppendHexString(StringBuilder sb, IReadOnlyList<byte> bytes)
		{
			// Appends nothing for null or empty input, and otherwise uses the same digit order as
			// GetHexString.
			if (bytes is null) return;

			int len = bytes.Count;
			for (int i = 0; i != len;)
			{
				byte b = bytes[i++];
				sb.Append(GetHexValue(b / 16));
				sb.Append(GetHexValue(b % 16));
			}
		}

		public static int GetTrimStart(string text)
		{
			if (text is null) return 0;
			// Returns the index of the first non-whitespace character; text of only whitespace
			// gives text.Length, and null gives 0.
			int left = 0;
			while (left < text.Length && char.IsWhiteSpace(text[left])) ++left;
			return left;
		}

		public static int GetTrimEnd(string text)
		{
			if (text is null)
				return 0;
			// Returns the index of the last non-whitespace character, so empty or all-whitespace
			// text gives -1 and null gives 0. For other text, Substring(GetTrimStart, GetTrimEnd -
			// GetTrimStart + 1) is the trimmed text.
			int right = text.Length - 1;
			while (right >= 0 && char.IsWhiteSpace(text[right])) --right;
			return right;
		}

		public static void AppendSerialNumber(this StringBuilder sb, IEnumerable<int> channels, string concat = ", ", int valueOffset = 1, string serial = "-")
		{
			// Delegates to the pair overload, feeding it the pairs CUtil.GetGroupSerial produces
			// from the numbers.
			AppendSerialNumber(sb, CUtil.GetGroupSerial(channels), concat, valueOffset, serial);
		}

		public static void AppendSerialNumber(StringBuilder sb, IEnumerable<KeyValuePair<int, int>> channels, string concat = ", ", int valueOffset = 1, string serial = "-")
		{
			bool nonfirst = false;
			foreach (var channel in channels)
			{
				if (nonfirst) sb.Append(concat);
				else nonfirst = true;
				// A pair is written as one number when both ends match, otherwise as start,
				// serial, end; valueOffset is added to both ends, so with the defaults the pairs
				// (0,2) and (5,5) give "1-3, 6".
				if (channel.Key == channel.Value)
				{
					sb.Append(channel.Key + valueOffset);
				}
				else
				{
					sb.Append(channel.Key + valueOffset);
					sb.Append(serial);
					sb.Append(channel.Value + valueOffset);
				}
			}
		}

		public static void AppendSerialNumber(StringBuilder sb, IEnumerable<int> channels, int lineCharMaxCount, string concat = ", ", int valueOffset = 1, string serial = "-")
		{
			bool nonfirst = false;
			// The length of the current line is measured from here, so text already in the builder
			// does not count toward the first line.
			int lastPosition = sb.Length;
			foreach (var channel in CUtil.GetGroupSerial(channels))
			{
				if (nonfirst) sb.Append(concat);
				else nonfirst = true;
				if (channel.Key == channel.Value)
				{
					sb.Append(channel.Key + valueOffset);
				}
				else
				{
					sb.Append(channel.Key + valueOffset);
					sb.Append(serial);
					sb.Append(channel.Value + valueOffset);
				}
				// The check runs after an entry is appended, so a line can run past
				// lineCharMaxCount by its last entry. Clearing nonfirst means the new line does
				// not start with concat and the previous line does not end with it.
				if (sb.Length - lastPosition > lineCharMaxCount)
				{
					nonfirst = false;
					sb.AppendLine();
					lastPosition = sb.Length;
				}
			}
		}

		/// <summary>
		/// Unsigned counterpart of the pair formatting, with Key + valueOffset done in uint
		/// arithmetic.
		/// </summary>
		public static void AppendSerialNumber(StringBuilder sb, IEnumerable<uint> channels, string concat = ", ", uint valueOffset = 1, string serial = "-")
		{
			bool nonfirst = false;
			foreach (var channel in CUtil.GetGroupSerial(channels))
			{
				if (nonfirst) sb.Append(concat);
				else nonfirst = true;
				if (channel.Key == channel.Value)
				{
					sb.Append(channel.Key + valueOffset);
				}
				else
				{
					sb.Append(channel.Key + valueOffset);
					sb.Append(serial);
					sb.Append(channel.Value + valueOffset);
				}
			}
		}

		/// <summary>
		/// Unsigned counterpart of the line-wrapping overload, with the same rule for breaking
		/// lines.
		/// </summary>
		public static void AppendSerialNumber(StringBuilder sb, IEnumerable<uint> channels, int lineCharMaxCount, string concat = ", ", uint valueOffset = 1, string serial = "-")
		{
			bool nonfirst = false;
			int lastPosition = sb.Length;
			foreach (var channel in CUtil.GetGroupSerial(channels))
			{
				if (nonfirst) sb.Append(concat);
				else nonfirst = true;
				if (channel.Key == channel.Value)
				{
					sb.Append(channel.Key + valueOffset);
				}
				else
				{
					sb.Append(channel.Key + valueOffset);
					sb.Append(serial);
					sb.Append(channel.Value + valueOffset);
				}
				if (sb.Length - lastPosition > lineCharMaxCount)
				{
					nonfirst = false;
					sb.AppendLine();
					lastPosition = sb.Length;
				}
			}
		}

		public static void ConcatStrings(this StringBuilder sb, IReadOnlyList<string> strings, Func<int, string, bool> predicate = null, string concat = ", ")
		{
			int count = strings.Count;
			bool nonfirst = false;
			for (int i = 0; i < count; ++i)
			{
				string text = strings[i];
				// The predicate receives the index and the text; a skipped item adds no separator,
				// so {"a","b","c"} with a predicate rejecting index 1 appends "a, c".
				if (predicate is null || predicate.Invoke(i, text))
				{
					if (nonfirst) sb.Append(concat);
					else nonfirst = true;
					sb.Append(text);
				}
			}
		}

		public static void ConcatStrings(this StringBuilder sb, IEnumerable<string> strings, string concat = ", ")
		{
			bool nonfirst = false;
			// A null item appends nothing but still gets a separator before it, as
			// StringBuilder.Append ignores a null string.
			foreach (string text in strings)
			{
				if (nonfirst) sb.Append(concat);
				else nonfirst = true;
				sb.Append(text);
			}
		}

		public static string ConcatStrings(IReadOnlyList<string> strings, Func<int, string, bool> predicate = null, string concat = ", ")
		{
			// Starts from an empty builder, so empty input returns an empty string.
			StringBuilder sb = new StringBuilder();
			ConcatStrings(sb, strings, predicate, concat);
			return sb.ToString();
		}

		public static string ConcatStrings(IEnumerable<string> strings, string concat = ", ")
		{
			StringBuilder sb = new StringBuilder();
			ConcatStrings(sb, strings, concat);
			return sb.ToString();
		}

		/// <summary>
		/// 從UTF8的格式中取得字串
		/// <paramref name="buffer"/>檔案內容byte陣列
		/// <returns>回傳取得的字串</returns>
		public static string GetUTF8StringSkipBOM(byte[] buffer)
		{
			// A null buffer gives null rather than an empty string.
			if (buffer == null)
				return null;
			// Buffers shorter than three bytes cannot hold the byte order mark and are decoded
			// whole.
			if (buffer.Length < 3)
			{
				return CXMLHelper.UTF8NoBOM.GetString(buffer);
			}
			else if (buffer[0] == 0xef && buffer[1] == 0xbb && buffer[2] == 0xbf)
			{
				return CXMLHelper.UTF8NoBOM.GetString(buffer, 3, buffer.Length - 3);
			}
			return CXMLHelper.UTF8NoBOM.GetString(buffer);
		}

		// 字符過濾
		public static bool IsIllegalCharacters(this string _strContent, out List<char> illegalCharList)
		{
			return IsIllegalCharacters(_strContent, string.Empty, out illegalCharList);
		}

		// 字符過濾
		public static bool IsIllegalCharacters(this string _strContent, string _strIgnoreChar, out List<char> illegalCharList)
		{
			bool bAnyIllegalChars = false;
			illegalCharList = new List<char>();
			foreach (var item in _strContent)
			{

				// Turning the character into a one-character string and calling IndexOfAny tests
				// its membership in SPECIAL_SYMBOLS; characters outside that set are never
				// reported.
				if (item.ToString().IndexOfAny(SPECIAL_SYMBOLS.ToArray()) >= 0)
				{
					// Symbols listed in _strIgnoreChar are passed over. Every other hit is added,
					// repeats included, so "a$$" reports '$' twice.
					if (!string.IsNullOrEmpty(_strIgnoreChar) && _strIgnoreChar.IndexOf(item) >= 0)
					{
						continue;
					}

					illegalCharList.Add(item);
					bAnyIllegalChars = true;
				}
			}
			return bAnyIllegalChars;
		}

		// 模糊匹配
		public static bool FuzzyQuery(string _strContent, char[] _arrKeyword)
		{
			string strPattern = string.Empty;
			// Builds ".*k1.*k2.*" from the keyword characters, dropping any found in
			// SPECIAL_SYMBOLS. A match means the keywords appear in the content in that order with
			// anything between them, so 'a','c' match "ABC" because of IgnoreCase.
			foreach (var item in _arrKeyword)
			{
				if (item.ToString().IndexOfAny(SPECIAL_SYMBOLS.ToArray()) >= 0)
				{
					continue;
				}

				strPattern += string.Format(".*{0}", item);
			}
			// With no usable keywords the pattern is just ".*", which matches any content, so the
			// method returns true.
			strPattern += ".*";

			Regex regex = new Regex(strPattern, RegexOptions.IgnoreCase);
			MatchCollection result = regex.Matches(_strContent);
			if (result.Count <= 0)
			{
				return false;
			}
			else
			{
				return true;
			}
		}

		public static bool IsInvalidPath(this string path)
		{
			return PathUtil.CDirCenter.ContainsInvalidPathCharacters(path);
		}

		// 處理字符串中包含的MNMONIC符號
		public static string ToMnrageName(this string _strName)
		{
			// Each '&' is doubled so that controls treating '&' as an access-key marker show it as
			// a literal ampersand.
			return _strName.Replace("&", "&&");
		}

		#region JSON pretty print html

		public static string GetHtmlJsonPrettyPrint(string json)
		{
			StringBuilder sb = new StringBuilder();
			sb.AppendLine("<!DOCTYPE html>");
			sb.AppendLine("<html>");
			sb.AppendLine("<body>");
			// The stylesheet and the highlighting script come from embedded resources;
			// SyntaxHighlight, called further down, is expected to be defined by that script.
			sb.AppendLine(Properties.Resources.SyntaxHighlightJsonStyleCSS);
			sb.AppendLine("<script>");
			sb.AppendLine(Properties.Resources.SyntaxHighlightJson);
			// Output appends a pre element and sets its innerHTML, so the markup returned by the
			// highlighter is rendered rather than shown as text.
			sb.AppendLine("function Output(inp) {\r\n            document.body.appendChild(document.createElement('pre')).innerHTML = inp;\r\n            }");
			sb.Append("const data = ");
			// The JSON text is inserted unchanged as a JavaScript expression assigned to data, so
			// it must be a valid literal for the script to run; JSON.stringify then re-indents it
			// with two spaces.
			sb.AppendLine(json);
			sb.AppendLine("var str = JSON.stringify(data, undefined, 2);");
			sb.AppendLine("Output(SyntaxHighlight(str));");
			sb.AppendLine("</script>");
			sb.AppendLine("</body>");
			sb.AppendLine("</html>");
			return sb.ToString();
		}

		public static bool IsTestNameIllegalChar(char ch)
		{
			// True for the listed control characters, space, ASCII punctuation and the full-width
			// '！'; letters, digits, '_', '-', '+' and '=' are not in the list and return false.
			switch (ch)
			{
				case '\b':
				case '\t':
				case '\n':
				case '\r':
				case ' ':
				case '!':
				case '"':
				case '#':
				case '$':
				case '%':
				case '&':
				case '\'':
				case '(':
				case ')':
				case '*':
				case ',':
				case '.':
				case '/':
				case ':':
				case ';':
				case '<':
				case '>':
				case '?':
				case '@':
				case '[':
				case '\\':
				case ']':
				case '^':
				case '`':
				case '{':
				case '|':
				case '}':
				case '~':
				case '！':
					return true;
			}
			return false;
		}
		#endregion
	}
}
