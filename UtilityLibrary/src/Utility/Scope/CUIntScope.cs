/*
 * Models an inclusive range of uint numbers stored as From and To, with Total counting its
 * members. Every Set path ends in CalcTotal, which puts the ends in order and makes Total 0 when
 * either end is uint.MaxValue. The other methods treat Total 0 as an empty range. The text form
 * "from^to" is shared by ToString, Set(string) and DoINI, and equality compares both ends.
 */
using System;
using Velnorio.BelbeTec.VelnorioLibrarySolution.UtilityLibrary.INI;
using Velnorio.BelbeTec.VelnorioLibrarySolution.UtilityLibrary.INI.Interface;

namespace Velnorio.BelbeTec.VelnorioLibrarySolution.UtilityLibrary.Utility.Scope
{
	[System.Serializable]
	public class CUIntScope : IEquatable<CUIntScope>, IComparable<CUIntScope>, IINIFile
	{
		public const uint INVALID_VALUE = uint.MaxValue;
		public uint From { get; set; }
		public uint To { get; set; }
		public uint Total { get; set; }

		/// <summary>
		/// With the default _to this gives an empty range: new CUIntScope(5) has Total 0.
		/// </summary>
		public CUIntScope(uint _from, uint _to = INVALID_VALUE)
		{
			Set(_from, _to);
		}

		public CUIntScope()
		{
			Reset();
		}

		public CUIntScope(string _strValue)
		{
			Set(_strValue);
		}

		public CUIntScope(CUIntScope _value) : this(_value.From, _value.To)
		{
		}

		void Reset()
		{
			Set(INVALID_VALUE, INVALID_VALUE);
		}

		public static CUIntScope Parse(string _strValue)
		{
			CUIntScope _parseValue = new CUIntScope();
			_parseValue.Set(_strValue);
			return _parseValue;
		}

		public static bool operator ==(CUIntScope _a, CUIntScope _b)
		{
			if ((object)_a == null)
				return (object)_b == null;
			return _a.Equals(_b);
		}

		public static bool operator !=(CUIntScope _a, CUIntScope _b)
		{
			return !(_a == _b);
		}

		public void Set(string _strValue)
		{
			if (string.IsNullOrEmpty(_strValue))
			{
				Reset();
				return;
			}
			// Only the first two '^' pieces are read, so "1^2^3" gives 1..2. A missing or
			// non-numeric piece resets the range to empty.
			string[] _strArray = _strValue.Split('^');
			if (_strArray.Length < 2)
			{
				Reset();
				return;
			}
			uint _from, _to;
			if (!uint.TryParse(_strArray[0], out _from))
			{
				Reset();
				return;
			}
			if (!uint.TryParse(_strArray[1], out _to))
			{
				Reset();
				return;
			}
			Set(_from, _to);
		}

		public void Set(uint _from, uint _to)
		{
			From = _from;
			To = _to;
			CalcTotal();
		}

		public uint CalcTotal()
		{
			if (From == INVALID_VALUE || To == INVALID_VALUE)
			{
				Total = 0;
			}
			else
			{
				// The swap keeps From <= To, so Set(7, 3) stores 3..7 with Total 5. To is below
				// uint.MaxValue here, so To - From + 1 cannot overflow.
				if (From > To)
				{
					uint _temp = From;
					From = To;
					To = _temp;
				}
				Total = To - From + 1;
			}
			return Total;
		}

		public bool IsEmpty()
		{
			return Total == 0;
		}

		public bool HasInvalidIdx()
		{
			return (Total == 0);
		}

		public bool IsValid()
		{
			return !HasInvalidIdx();
		}

		public bool IsHalfInvalid()
		{
			if (From == INVALID_VALUE)
				return To != INVALID_VALUE;
			else if (To == INVALID_VALUE)
				return From != INVALID_VALUE;
			return false;
		}

		public bool IsFullInvalid()
		{
			return From == INVALID_VALUE && To == INVALID_VALUE;
		}

		/// <summary>
		/// 判断2个区段是否有交集
		/// </summary>
		public bool IfOverlapWith(CUIntScope _Other)
		{
			if (HasInvalidIdx() || _Other.HasInvalidIdx())
				return false;
			// Ends are inclusive, so 1^5 and 5^9 overlap.
			return To >= _Other.From && _Other.To >= From;
		}

		/// <summary>
		/// 判断两个区段是否相邻
		/// </summary>
		public bool IfAdjacentTo(CUIntScope _Other)
		{
			if (HasInvalidIdx() || _Other.HasInvalidIdx())
				return false;
			// Means touching without sharing a number, as with 1^4 and 5^9. A valid To is below
			// uint.MaxValue, so To + 1 does not wrap.
			return (To + 1) == _Other.From || (_Other.To + 1) == From;
		}

		public bool HasIdx(uint _value)
		{
			if (Total == 0) return false;
			return From <= _value && _value <= To;
		}

		public void SetNum(uint _uNum)
		{
			// Builds a range of _uNum numbers starting at 0: SetNum(3) gives 0..2.
			if (_uNum == 0)
				Reset();
			else
			{
				Set(0, _uNum - 1);
			}
		}

		public void Shift(uint _iShiftNum)
		{
			if (_iShiftNum == 0)
				return;
			// An empty range is not moved; instead it becomes 0..n-1, the same as SetNum.
			if (HasInvalidIdx())
			{
				SetNum(_iShiftNum);
			}
			else
			{
				From += _iShiftNum;
				To += _iShiftNum;
			}
			// Needed because From and To were changed directly rather than through Set.
			CalcTotal();
		}

		public override int GetHashCode()
		{
			return From.GetHashCode() * 31234 * To.GetHashCode();
		}

		public override string ToString()
		{
			return string.Format("{0}^{1}", From, To);
		}

		public override bool Equals(Object _obj)
		{
			if (_obj == null)
				return false;
			CUIntScope _other = _obj as CUIntScope;
			// Casting to object keeps the null test away from the overloaded ==, which calls
			// Equals on its left operand.
			if ((object)_other != null)
				return Equals(_other);
			return false;
		}

		public bool Equals(CUIntScope _other)
		{
			if ((object)_other == null)
				return false;
			return From == _other.From && To == _other.To;
		}

		public int CompareTo(CUIntScope _other)
		{
			// Returns 1 if either range is empty; otherwise ordering is by From, then by To.
			if (HasInvalidIdx() || _other.HasInvalidIdx())
				return 1;
			if (From == _other.From && To == _other.To)
				return 0;
			if (From > _other.From)
				return 1;
			if (From == _other.From && To > _other.To)
				return 1;
			return -1;
		}

		//---------------------------------IINIFile----------------------
		public void DoINI(CINIParser _file, bool _isLoad, string _strSection = null, string _strKeyName = null)
		{
			// Nothing is read or written unless both a section and a key are given. On load, "" is
			// passed as GetValue's default, and Set turns it into an empty range.
			if (string.IsNullOrEmpty(_strKeyName) || string.IsNullOrEmpty(_strSection))
				return;
			if (_isLoad)
			{
				Set(_file.GetValue(_strKeyName, _strSection, ""));
			}
			else
			{
				_file.SetValue(_strKeyName, _strSection, this);
			}
		}
	}
}
