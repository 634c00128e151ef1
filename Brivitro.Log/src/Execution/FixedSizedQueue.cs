/*
 * Keeps only the newest items up to a limit: each enqueue adds to a concurrent queue, then drops
 * the oldest items under a lock until the count fits.
 */
using System.Collections.Concurrent;

namespace Brivitro.Log.Execution
{
    public class FixedSizedQueue<T>
    {
        private readonly object lockObject = new object();
        public readonly ConcurrentQueue<T> queue = new ConcurrentQueue<T>();
        private readonly int limit;
        public FixedSizedQueue(int limit)
        {
            if (limit < 1)
            {
                limit = 1;
            }
            this.limit = limit;
        }

        public void Enqueue(T obj)
        {
            queue.Enqueue(obj);
            lock (lockObject)
            {
                T overflow;
                while (queue.Count > limit && queue.TryDequeue(out overflow)) ;
            }
        }
    }
}
