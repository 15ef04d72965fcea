/*
 * Sequence helpers for chunking, concatenation and prefix tests. Slice fixes the block size and
 * derives the count, while Balance fixes the count and derives the size. Both copy each block to
 * an array and re-walk data with Skip for every block, so cost grows with the number of blocks.
 */
using System.Linq;

namespace System.Collections.Generic
{
    public static class IEnumerableExtensions
    {
        public static List<IEnumerable<T>> Slice<T>(this IEnumerable<T> data, int blockSize)
        {
            List<IEnumerable<T>> blocks = new List<IEnumerable<T>>();

            // The block count rounds up: 10 items in blocks of 3 give 4 blocks, sized 3, 3, 3 and
            // 1.
            int page = 0, pageMaxIndex = (data.Count() / blockSize) + (data.Count() % blockSize > 0 ? 1 : 0);

            while (page < pageMaxIndex)
            {
                blocks.Add(data.Skip(page * blockSize).Take(blockSize).ToArray());

                page++;
            }

            return blocks;
        }

        public static List<IEnumerable<T>> Balance<T>(this IEnumerable<T> data, int blockCount)
        {
            List<IEnumerable<T>> splits = new List<IEnumerable<T>>();

            int page = 0, pageMaxIndex = blockCount;

            // The size rounds up and exactly blockCount blocks come back, so the later ones may be
            // short or empty: 10 items over 4 give 3, 3, 3, 1, and 2 items over 4 give 1, 1, 0, 0.
            int blockSize = (data.Count() / blockCount) + (data.Count() % blockCount > 0 ? 1 : 0);

            while (page < pageMaxIndex)
            {
                splits.Add(data.Skip(page * blockSize).Take(blockSize).ToArray());

                page++;
            }

            return splits;
        }

        /// <summary>
        /// 在数据尾部追加一个新的数据
        /// </summary>
        /// <typeparam name="T">数据类型</typeparam>
        /// <param name="data">主数据</param>
        /// <param name="append">参数序列</param>
        /// <returns></returns>
        public static List<T> Merge<T>(this IEnumerable<T> data, params IEnumerable<T>[] append)
        {
            if (data == null) throw new ArgumentNullException("data");
            if (append == null) throw new ArgumentNullException("append");

            List<T> list = new List<T>();

            if (data != null && data.Count() > 0)
            {
                list.AddRange(data);
            }

            // The append sequences are added in the order given, after all of data.
            foreach (var item in append)
            {
                list.AddRange(item);
            }

            return list;
        }


        public static bool StartWith<T>(this IEnumerable<T> source, IEnumerable<T> bytes)
        {
            int sourceCount = source.Count();
            int targetCount = bytes.Count();

            // A prefix longer than source fails early; an empty prefix always matches.
            if (sourceCount < targetCount)
                return false;

            return source.Take(targetCount).SequenceEqual(bytes);
        }

    }
}
