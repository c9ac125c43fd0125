/*
 * Max-heap of integers kept in a caller-supplied array whose length is the capacity; Heap exposes
 * that same array. Push sifts the new value up and Pop sinks the moved last value down. Sort pops
 * repeatedly, writing each maximum at the back, so the former first Count slots end in ascending
 * order and Count becomes zero. Pop and Max expect a non-empty heap, while TryPop and TryGetMax
 * check first.
 */
namespace Velnorio.BelbeTec.VelnorioLibrarySolution.UtilityLibrary.Collection
{
    public class PriorityQueueIntMax
	{
		private int[] m_heap;
		private int m_currentCount;

		public int Count => m_currentCount;
		public int[] Heap => m_heap;

		public PriorityQueueIntMax(int[] heap)
		{
			if ((heap == null) || (heap.Length == 0))
                throw new System.ArgumentOutOfRangeException("heap.length need > 0");

            m_heap = heap;
		}

		public void Clear()
		{
            m_currentCount = 0;
		}

        public bool Empty()
        {
            return m_currentCount == 0;
        }

        public bool Full()
        {
            return m_currentCount == m_heap.Length;
        }

		/// <summary>
		/// When the heap is full, the value is not stored and no error is raised.
		/// </summary>
		public void Push(int value)
		{
			if (Empty())
			{
				m_heap[0] = value;
				++m_currentCount;
			}
            else if (!Full())
            {
                var i = m_currentCount++;
                // Parents smaller than the value move down one level until its slot is found; e.g.
                // pushing 9 onto [5,3] moves 5 to index 2 and puts 9 at the root, giving [9,3,5].
                for (; (i > 0 && m_heap[(i - 1) / 2] < value); i = (i - 1) / 2)
                    m_heap[i] = m_heap[(i - 1) / 2];
                m_heap[i] = value;    
            }
		}

		public bool TryGetMax(out int value)
		{
            if (Empty())
            {
                value = 0;
                return false;
            }
			
            value = m_heap[0];
            return true;
		}

        public int Max()
        {
            return m_heap[0];
        }

        public void Sort()
        {
            int i = m_currentCount - 1;
            for (; !Empty(); i--)
            {
                int max = Pop();
                m_heap[i] = max;
            }
        }

        public int Pop()
        {
            int ret = m_heap[0];
            int max = ret;

            // The last element moves to the root. While it sinks, ret serves as swap space and it
            // is swapped with its larger child at 2j+1 or 2j+2; the root value was already saved
            // in max.
            m_heap[0] = m_heap[--m_currentCount];

			int i = 1;
			int j = 0;

			while (i < m_currentCount) 
            {
				if (i+1 < m_currentCount && m_heap[i] < m_heap[i+1]) 
                    i++; 
				if (m_heap[i] > m_heap[j]) 
                    {
					ret = m_heap[i]; 
					m_heap[i] = m_heap[j]; 
					m_heap[j] = ret; 
					j = i; 
					i = (j * 2) + 1;
				} 
                else 
                    break;  
			} 

			return max;
        }

        public bool TryPop(out int value)
        {
            if (Empty())
            {
                value = 0;
                return false;
            }
			
            value = Pop();
            return true; 
        }
	}
}
