/*
 * Keeps a list of uint ranges and converts it to and from text such as "1^3 ; 5^6", where each ';'
 * piece is parsed by CUIntScope. Lookups scan the list in order. Parsing keeps empty ranges (Total
 * 0), so callers can detect them with HasAnyInvalidScope and drop them with RemoveAllInvalidScopes
 * or CopyValidScopes.
 */
using System.Collections.Generic;
using System.Text;
using Velnorio.BelbeTec.VelnorioLibrarySolution.UtilityLibrary.INI;
using Velnorio.BelbeTec.VelnorioLibrarySolution.UtilityLibrary.INI.Interface;

namespace Velnorio.BelbeTec.VelnorioLibrarySolution.UtilityLibrary.Utility.Scope
{
	[System.Serializable]
	public class CUIntScopeArray : List<CUIntScope>, IINIFile
	{
		public CUIntScopeArray()
		{
		}

		//--------------------------------private------------------------------------

		int FindIdx(uint _value)
		{
			// This is a linear scan. Where ranges overlap, the earliest index wins, and -1 means
			// no range holds the value.
			for (int i = 0; i < Count; i++)
			{
				if (this[i].HasIdx(_value))
				{
					return i;
				}
			}
			return -1;
		}

		//--------------------------------public-----------------------------------
		public CUIntScopeArray(string _strText)
		{
			Parse(_strText);
		}

		public void CopyValidScopes(CUIntScopeArray other)
		{
			// The guard is needed because Clear below would empty the source before it is read.
			// Kept ranges are the same objects as in other, not copies.
			if ((object)this == (object)other)
				return;
			this.Clear();
			for (int i = 0; i < other.Count; ++i)
			{
				CUIntScope _scope = other[i];
				if (_scope.Total == 0)
					continue;
				this.Add(_scope);
			}
		}

		public bool HasAnyInvalidScope()
		{
			for (int i = 0; i < Count; i++)
			{
				if (this[i].Total == 0)
				{
					return true;
				}
			}

			return false;
		}

		public void RemoveAllInvalidScopes()
		{
			// Compacts in place and keeps order: j is the next write slot, so [1^2, empty, 4^5]
			// ends with j = 2.
			int j = 0;
			for (int i = 0; i < Count; i++)
			{
				if (this[i].Total != 0)
				{
					this[j] = this[i];
					j++;
				}
			}
			CUtil.SetListCount(this, j);
		}

		public struct ItemInfo
		{
			public uint value;
			public bool isFirst;
			public bool isLast;
			public int ScopeIdx;
			public CUIntScope scope;
		}

		/// <summary>
		/// 根据序号value,获取其额外信息ItemInfo
		/// </summary>
		public bool QueryItem(uint _value, out ItemInfo _info)
		{
			_info = new ItemInfo();
			_info.ScopeIdx = -1;
			// INVALID_VALUE is never inside a range, so it is rejected before the scan.
			if (_value == CUIntScope.INVALID_VALUE) return false;
			int index = FindIdx(_value);
			if (index == -1) return false;
			_info.ScopeIdx = index;
			_info.value = _value;
			_info.scope = this[index];
			_info.isFirst = (_info.scope.From == _value);
			_info.isLast = (_info.scope.To == _value);
			return true;
		}

		public bool HasScope(CUIntScope scope)
		{
			for (int i = 0; i < Count; ++i)
			{
				// Matches on From and To through the overloaded ==, not on reference.
				if (this[i] == scope)
					return true;
			}
			return false;
		}

		public void Parse(string _strText)
		{
			Clear();
			if (string.IsNullOrEmpty(_strText))
			{
				return;
			}

			var array = _strText.Split(';');
			foreach (var item in array)
			{
				// An unreadable piece still adds an empty range. The spaces that ToString writes
				// around ';' are accepted by uint.TryParse.
				Add(new CUIntScope(item));
			}
		}

		public override string ToString()
		{
			StringBuilder sb = new StringBuilder();
			bool isFirstAdd = false;
			for (int i = 0, j = Count; i < j; ++i)
			{
				if (isFirstAdd)
					sb.Append(" ; ");
				else isFirstAdd = true;

				sb.Append(this[i].ToString());
			}
			return sb.ToString();
		}

		//---------------------------------IINIFile----------------------
		public void DoINI(CINIParser _file, bool _isLoad, string _strSection = null, string _strKeyName = null)
		{
			if (string.IsNullOrEmpty(_strKeyName) || string.IsNullOrEmpty(_strSection))
				return;
			if (_isLoad)
			{
				Parse(_file.GetValue(_strKeyName, _strSection, ""));
			}
			else
			{
				_file.SetValue(_strKeyName, _strSection, this);
			}
		}
	}
}
