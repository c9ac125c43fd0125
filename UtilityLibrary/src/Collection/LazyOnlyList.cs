/*
 * Read-only list of fixed length whose items are built on demand: the first read of a slot calls
 * the supplied constructor with that index and stores the result. Enumeration and CopyTo go
 * through the indexer, so they build every item they touch. Contains and IndexOf only look at the
 * backing array, so they see only items already built.
 */
namespace Velnorio.BelbeTec.VelnorioLibrarySolution.UtilityLibrary.Collection
{
    class LazyOnlyList<T>
	: System.Collections.Generic.IReadOnlyList<T> where T : class
	{
		private readonly System.Func<int, T> constructor;
		private readonly System.Collections.Generic.IList<T> list;

		public LazyOnlyList(int initialNumberOfItems, System.Func<int, T> constructor)
		{
			if (constructor == null) throw new System.ArgumentNullException("constructor");
            this.constructor = constructor;
            // Every slot starts null, and the array length fixes Count for the life of the list.
            list = new T[initialNumberOfItems];
		}

		public System.Collections.Generic.IEnumerator<T> GetEnumerator() 
		{
			return new Enumerator(this);
		}

		System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
		{
			return GetEnumerator();
		}

		public bool Contains(T item)
		{
			return list.Contains(item);
		}

		public void CopyTo(T[] array, int arrayIndex)
		{
			if (arrayIndex + list.Count > array.Length)
				throw new System.ArgumentOutOfRangeException("arrayIndex");

			for (int i = 0; i < list.Count; i++)
			{
				array[i + arrayIndex] = this[i];
			}
		}

		public int Count { get { return list.Count; } }
		public bool IsReadOnly { get { return true; } }
		public int IndexOf(T item)
		{
			return list.IndexOf(item);
		}

		public T this[int index]
		{
			get
			{
				var item = list[index];
				// A slot counts as unbuilt while it is null, so a constructor that returns null
				// for an index is called again on every read of that index.
				if (item == null)
				{
				 	list[index] = item = constructor.Invoke(index);  
				}
				return item;
			}

			set { throw new System.NotSupportedException(); }
		}

		class Enumerator
		: System.Collections.Generic.IEnumerator<T>
		{
			private readonly LazyOnlyList<T> baseList;
			private int index = -1;

			public Enumerator(LazyOnlyList<T> baseList)
			{
				this.baseList = baseList;
			}

			public bool MoveNext()
			{
				return ++index < baseList.Count;
			}

			public void Reset()
			{
				index = -1;
			}

			public T Current { get { return baseList[index]; } }
			object System.Collections.IEnumerator.Current { get { return Current; } }
			public void Dispose()
			{
			}
		}
	}
}
