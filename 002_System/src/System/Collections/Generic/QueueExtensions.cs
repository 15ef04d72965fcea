/*
 * Trims a queue in place by dequeuing its oldest items until at most len remain, then returns the
 * same queue.
 */
namespace System.Collections.Generic
{
    public static class QueueExtensions
    {
        public static Queue<T> Discard<T>(this Queue<T> queue, int len)
        {
            while(queue.Count > len)
                queue.Dequeue();

            return queue;
        }
    }
}
