/*
 * Runs queued actions on a fixed set of worker threads that all read one BlockingCollection.
 * Enqueue adds an action, blocking while a bounded queue is full. PostStop or Dispose marks adding
 * complete, after which each thread finishes the remaining actions and exits. An exception thrown
 * by an action goes to ProcessTaskException, which does nothing unless overridden, so a failing
 * action does not end its thread.
 */
using System.Collections.Concurrent;
using System.Threading;

namespace Velnorio.BelbeTec.VelnorioLibrarySolution.UtilityLibrary.Collection
{
	public class CTaskProcessQueue : System.IDisposable
    {
        private const int MAX_THREAD_NUMBER = 10;

        protected BlockingCollection<System.Action> m_tasks;

        public int Count => m_tasks.Count;
        public bool IsCompleted => m_tasks.IsCompleted;

        protected bool m_disposed = false;

        public CTaskProcessQueue(int fixedThreadCount = 1, int maxElementSize = -1)
        {
            // A thread count below 1 throws and one above 10 is capped at 10; a maxElementSize of
            // zero or less gives an unbounded queue.
            if (fixedThreadCount <= 0) throw new System.ArgumentOutOfRangeException("fixedThreadCount");

            if (fixedThreadCount > MAX_THREAD_NUMBER)
            {
                fixedThreadCount = MAX_THREAD_NUMBER;
            }

            if (maxElementSize <= 0)
                m_tasks = new BlockingCollection<System.Action>();
            else
                m_tasks = new BlockingCollection<System.Action>(maxElementSize);

            for (int i = 0; i != fixedThreadCount; ++i)
            {
                // These are foreground threads by default, so they keep the process alive until
                // adding is completed and the queue has drained.
                var thread = new Thread(ProcessTask);
                thread.Name = GetType().Name;
                thread.Start();
            }
        }

        public void Enqueue(System.Action task)
        {
            // After PostStop, BlockingCollection.Add throws InvalidOperationException.
            m_tasks.Add(task);
        }

        public void PostStop()
        {
            m_tasks.CompleteAdding();
        }

        protected void ProcessTask()
        {
            foreach (var task in m_tasks.GetConsumingEnumerable())
            {
                try
                {
                    task.Invoke();
                }
                catch (System.Exception e)
                {
                    ProcessTaskException(e);
                }
            }
        }

        public virtual void ProcessTaskException(System.Exception _ex)
        {
        }

        public void Dispose()
        {
            Dispose(disposing: true);
            System.GC.SuppressFinalize(this);
        }

        protected virtual void Dispose(bool disposing)
        {
            if (!m_disposed)
            {
                if (disposing)
                {
                    PostStop();
                }

                m_disposed = true;
            }
        }

        ~CTaskProcessQueue()
        {
            Dispose(disposing: false);
        }
    }
}
