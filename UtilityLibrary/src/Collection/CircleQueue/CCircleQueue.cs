/*
 * Fixed-capacity ring buffer over an array: items enter at m_nRear and leave at m_nFront. m_nSize
 * counts the stored items, so a full queue and an empty one are told apart by the count, not by
 * comparing the two indexes. Bulk pushes and pops use at most two copies, one up to the end of the
 * array and one from index 0, then advance the index modulo the array length. Capacity never
 * grows: pushes that do not fit are refused, and pops or peeks asking for more than Size throw.
 */
using System;

namespace Velnorio.BelbeTec.VelnorioLibrarySolution.UtilityLibrary.Collection.CircleQueue
{
    public class CCircleQueue<T>
    {
        /// <summary>
        /// Default capacity of 2,628,000 elements.
        /// </summary>
        protected const int QUEUE_DEFAULT_SIZE = 262800 * 10;

        protected int m_nFront;
        protected int m_nRear;
        protected int m_nSize = 0;

        protected T[] m_Queue;

        public CCircleQueue() : this(QUEUE_DEFAULT_SIZE)
        {
        }

        public CCircleQueue(int _nQueueSize = QUEUE_DEFAULT_SIZE)
        {
            // Sizes below 1 throw; a requested size of exactly 1 is raised to 8.
            if (_nQueueSize < 1)
            {
                throw new IndexOutOfRangeException("Queue Size < 1");
            }

            if (_nQueueSize == 1)
            {
                _nQueueSize = 8;
            }

            m_Queue = new T[_nQueueSize];

            Init();
        }


        public int Size
        {
            get => m_nSize;
        }

        public int QueueLength
        {
            get => m_Queue.Length;
        }

        /// <summary>
        /// Exposes the live backing array, so together with Front a caller can read stored items in
        /// place without popping them.
        /// </summary>
        public T[] Data
        {
            get => m_Queue;
        }

        public int Front
        {
            get => m_nFront;
        }

        private void Init()
        {
            m_nSize = 0;
            m_nFront = 0;
            m_nRear = 0;
        }


        public void Push(T _item)
        {
            // When the queue is full the item is dropped with no signal to the caller.
            if (IsFull())
            {
            }
            else
            {
                m_Queue[m_nRear] = _item;
                m_nSize++;

                m_nRear = (m_nRear + 1) % QueueLength;
            }
        }

        public bool Push(T[] _arrItems)
        {
            return Push(_arrItems, _arrItems.Length);
        }

        public bool Push(T[] _arrItems, int _nLength)
        {
            // All or nothing: if the items do not all fit, nothing is copied and false is
            // returned.
            if (_nLength + m_nSize > QueueLength)
            {
                return false;
            }

            int nNewRightIndex = _nLength + m_nRear;
            // Example with QueueLength 8, m_nRear 6 and 4 items: nNewRightIndex is 10, so 2 items
            // go to slots 6 and 7, 2 go to slots 0 and 1, and m_nRear becomes 10 % 8 = 2. Ending
            // exactly at 8 takes the single-copy branch, and m_nRear wraps to 0.
            if (nNewRightIndex > QueueLength)
            {
                int nDestAvailable = QueueLength - m_nRear;
                Array.Copy(_arrItems, 0, m_Queue, m_nRear, nDestAvailable);

                Array.Copy(_arrItems, nDestAvailable, m_Queue, 0, _nLength - nDestAvailable);
            }
            else
            {
                Array.Copy(_arrItems, 0, m_Queue, m_nRear, _nLength);
            }

            m_nSize += _nLength;
            m_nRear = nNewRightIndex % QueueLength;
            return true;
        }

        /// <summary>
        /// Moves the whole content of another queue to the end of this one by popping the source
        /// directly into this queue's array. On success the source ends up empty; when there is not
        /// enough room, both queues are left untouched.
        /// </summary>
        public bool Push(CCircleQueue<T> _queue)
        {
            int nLength = _queue.Size;
            if (nLength == 0) return true;

            if (nLength + m_nSize > QueueLength)
            {
                return false;
            }

            int nNewRightIndex = nLength + m_nRear;
            if (nNewRightIndex > QueueLength)
            {
                int nDestAvailable = QueueLength - m_nRear;
                _queue.Pop(m_Queue, m_nRear, nDestAvailable);
                _queue.Pop(m_Queue, 0, nLength - nDestAvailable);
            }
            else
            {
                _queue.Pop(m_Queue, m_nRear, nLength);
            }

            m_nSize += nLength;
            m_nRear = nNewRightIndex % QueueLength;
            return true;
        }

        public T Pop()
        {
            if (IsEmpty())
            {
                throw new ArgumentOutOfRangeException("Queue is empty.");
            }

            T item = m_Queue[m_nFront];
            m_nFront++;
            if (m_nFront >= QueueLength) m_nFront = 0;
            m_nSize--;
            return item;
        }

        public T[] Pop(int _nLength)
        {
            if (IsEmpty())
            {
                throw new ArgumentOutOfRangeException("Queue is empty.");
            }

            if (_nLength > m_nSize)
            {
                throw new ArgumentOutOfRangeException("Queue is not enough.");
            }

            T[] arr_data = new T[_nLength];

            int nNewLeftIndex = m_nFront + _nLength;
            // Uses < where Push uses >, so a run that ends exactly at the array end takes the
            // second branch, whose second copy has length 0.
            if (nNewLeftIndex < QueueLength)
            {
                Array.Copy(m_Queue, m_nFront, arr_data, 0, _nLength);
            }
            else
            {
                int nDestAvailable = QueueLength - m_nFront;
                Array.Copy(m_Queue, m_nFront, arr_data, 0, nDestAvailable);

                Array.Copy(m_Queue, 0, arr_data, nDestAvailable, _nLength - nDestAvailable);
            }

            m_nFront = nNewLeftIndex % QueueLength;
            m_nSize -= _nLength;

            return arr_data;
        }

        /// <summary>
        ///     Optimized version of Pop()
        /// </summary>
        /// <param name="_arr"></param>
        /// <param name="_nOffset">Destination offset</param>
        /// <param name="_nLength"></param>
        public bool Pop(T[] _arr, int _nOffset, int _nLength)
        {
            // Returns false instead of throwing, and also refuses when the destination span would
            // run past the end of _arr.
            if (IsEmpty()) return false;
            if (_nLength > m_nSize) return false;
            if (_nOffset + _nLength > _arr.Length) return false;

            int nNewLeftIndex = m_nFront + _nLength;
            if (nNewLeftIndex < QueueLength)
            {
                Array.Copy(m_Queue, m_nFront, _arr, _nOffset, _nLength);
            }
            else
            {
                int nDestAvailable = QueueLength - m_nFront;
                Array.Copy(m_Queue, m_nFront, _arr, _nOffset, nDestAvailable);
                Array.Copy(m_Queue, 0, _arr, _nOffset + nDestAvailable, _nLength - nDestAvailable);
            }

            m_nFront = nNewLeftIndex % QueueLength;
            m_nSize -= _nLength;
            return true;
        }

        /// <summary>
        /// Instead of copying, hands the callback (array, start index, count, destination offset)
        /// for each contiguous piece. With QueueLength 8, m_nFront 6 and 5 items, the callback
        /// receives (m_Queue, 6, 2, 0) and then (m_Queue, 0, 3, 2). It gets the queue's own array,
        /// so it must copy what it needs, because later pushes overwrite those slots.
        /// </summary>
        public void Pop(int _nLength, Action<T[], int, int, int> _action)
        {
            if (IsEmpty())
            {
                throw new ArgumentOutOfRangeException("Queue is empty.");
            }

            if (_nLength > m_nSize)
            {
                throw new ArgumentOutOfRangeException("Queue is not enough.");
            }

            int nNextFront = m_nFront + _nLength;
            if (nNextFront < QueueLength)
            {
                _action(m_Queue, m_nFront, _nLength, 0);
            }
            else
            {
                int nDestAvailable = QueueLength - m_nFront;
                _action(m_Queue, m_nFront, nDestAvailable, 0);
                _action(m_Queue, 0, _nLength - nDestAvailable, nDestAvailable);
            }

            m_nFront = nNextFront % QueueLength;
            m_nSize -= _nLength;
        }

        /// <summary>
        /// True when the next _nLength items lie in one run starting at m_nFront, so they can be
        /// read through Data without wrapping; throws if fewer items are stored.
        /// </summary>
        public bool CanToBottom(int _nLength)
        {
            if (_nLength > m_nSize)
            {
                throw new ArgumentOutOfRangeException("Queue is not enough.");
            }

            int nNewLeftIndex = m_nFront + _nLength;
            return nNewLeftIndex < QueueLength;
        }

        /// <summary>
        /// Copies the same way Pop(int) does but leaves m_nFront and m_nSize unchanged, so the next
        /// pop returns the same items.
        /// </summary>
        public void Peek(byte[] _arrByteDest, int _nLength)
        {
            if (IsEmpty())
            {
                throw new ArgumentOutOfRangeException("Queue is empty.");
            }

            if (_nLength > m_nSize)
            {
                throw new ArgumentOutOfRangeException("Queue is not enough.");
            }

            int nNewLeftIndex = m_nFront + _nLength;
            if (nNewLeftIndex < QueueLength)
            {
                Array.Copy(m_Queue, m_nFront, _arrByteDest, 0, _nLength);
            }
            else
            {
                int nDestAvailable = QueueLength - m_nFront;
                Array.Copy(m_Queue, m_nFront, _arrByteDest, 0, nDestAvailable);
                Array.Copy(m_Queue, 0, _arrByteDest, nDestAvailable, _nLength - nDestAvailable);
            }
        }

        /// <summary>
        /// Empties the queue by resetting the indexes and the count; array slots keep their old
        /// values.
        /// </summary>
        public void SizeZero()
        {
            Init();
        }

        /// <summary>
        /// Asking for more than Size discards everything. Emptying the queue also resets both
        /// indexes to 0, so the next push starts at slot 0.
        /// </summary>
        public void Discard(int _nLength)
        {
            if (IsEmpty())
            {
                return;
            }

            if (_nLength > m_nSize)
            {
                _nLength = m_nSize;
            }

            m_nSize -= _nLength;
            if (m_nSize == 0)
            {
                m_nRear = 0;
                m_nFront = 0;
            }
            else
            {
                m_nFront = (m_nFront + _nLength) % QueueLength;
            }
        }


        public bool IsFull()
        {
            return m_nSize >= QueueLength;
        }

        public bool IsEmpty()
        {
            return m_nSize == 0;
        }
    }
}
