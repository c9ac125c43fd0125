/*
 * Wraps each hidden Push, Pop, Peek, SizeZero and Discard of CCircleQueue<T> in a lock on the
 * queue instance. These members use new rather than override, so the lock applies only when the
 * object is called through a CCircleQueueLock<T> reference. Other base members such as
 * Push(CCircleQueue<T>), Pop(T[], int, int), Size and IsEmpty run without the lock.
 */
namespace Velnorio.BelbeTec.VelnorioLibrarySolution.UtilityLibrary.Collection.CircleQueue
{
    public class CCircleQueueLock<T> : CCircleQueue<T>
    {
        public CCircleQueueLock()
        {
        }

        public CCircleQueueLock(int _nSize = QUEUE_DEFAULT_SIZE) :
            base(_nSize)
        {
        }

        public new void Push(T _item)
        {
            lock (this)
            {
                base.Push(_item);
            }
        }

        public new void Push(T[] _arrItems)
        {
            lock (this)
            {
                base.Push(_arrItems);
            }
        }

        public new void Push(T[] _arrItems, int _nLength)
        {
            lock (this)
            {
                base.Push(_arrItems, _nLength);
            }
        }

        /// <summary>
        /// The emptiness check and the read happen inside one locked block, so another locked
        /// caller cannot empty the queue between them.
        /// </summary>
        public new T Pop()
        {
            lock (this)
            {
                return base.Pop();
            }
        }

        public new T[] Pop(int _nLength)
        {
            lock (this)
            {
                return base.Pop(_nLength);
            }
        }

        public new void Peek(byte[] _arrDest, int _nLength)
        {
            lock (this)
            {
                base.Peek(_arrDest, _nLength);
            }
        }

        public new void SizeZero()
        {
            lock (this)
            {
                base.SizeZero();
            }
        }

        public new void Discard(int _nLength)
        {
            lock (this)
            {
                base.Discard(_nLength);
            }
        }
    }
}
