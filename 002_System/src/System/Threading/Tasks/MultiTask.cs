/*
 * Splits objects into threadCount groups with Balance, runs each group in order on its own task,
 * and blocks until all tasks finish. Groups run concurrently with each other.
 */
using System.Collections.Generic;

namespace System.Threading.Tasks
{
    public class MultiTask
    {
        public static void Run<T>(IEnumerable<T> objects, int threadCount, Action<T> handler)
        {
            var tasks = new List<Task>();

            foreach (var group in objects.Balance(threadCount))
            {
                tasks.Add(Task.Factory.StartNew(() =>
                {
                    foreach (var item in group)
                        handler?.Invoke(item);
                }));
            }

            Task.WaitAll(tasks.ToArray());
        }
    }
}
