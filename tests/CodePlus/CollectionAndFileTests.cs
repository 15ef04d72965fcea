/*
 * Checks the collection, dictionary, queue, parallel-run and file extensions against small literal
 * cases plus the edges they must keep: empty prefixes, null values as missing keys, zero block
 * counts and files around the 10 MiB size.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Security.Cryptography;
using System.Threading;
using System.Threading.Tasks;
using UpgradeCollector.Tests;
using Xunit;

namespace RenreVex.CodePlus.Tests
{
    public class CollectionAndFileTests
    {
        [Fact]
        public void SliceAndBalance_SplitIntoBlocks()
        {
            int[] ten = Enumerable.Range(1, 10).ToArray();
            // Slice(3) fills blocks of three in order and leaves the remainder, here just 10, in a
            // last short block.
            Assert.Equal(new[] { 3, 3, 3, 1 }, ten.Slice(3).Select(b => b.Count()));
            Assert.Equal(new[] { 10 }, ten.Slice(3).Last());
            // Balance(4) returns four blocks even for five items, spreading them 2, 2, 1, 0 with
            // the extras first and one block empty.
            Assert.Equal(new[] { 2, 2, 1, 0 }, ten.Take(5).Balance(4).Select(b => b.Count()));
            Assert.Equal(ten, ten.Balance(3).SelectMany(b => b));
            Assert.Throws<DivideByZeroException>(() => ten.Balance(0));
        }

        [Fact]
        public void MergeAndStartWith()
        {
            Assert.Equal(new[] { 1, 2, 3, 4 }, new[] { 1 }.Merge(new[] { 2, 3 }, new[] { 4 }));
            Assert.Throws<ArgumentNullException>(() => ((int[])null).Merge(new[] { 1 }));
            Assert.True(new[] { 1, 2, 3 }.StartWith(new[] { 1, 2 }));
            Assert.True(new[] { 1, 2, 3 }.StartWith(new int[0]));
            Assert.False(new[] { 1, 2, 3 }.StartWith(new[] { 2 }));
            Assert.False(new[] { 1 }.StartWith(new[] { 1, 2 }));
        }

        [Fact]
        public void DictionaryHelpers_TreatNullAsMissing()
        {
            IDictionary dict = new Hashtable { { "a", 1 }, { "b", null }, { "c", 3 }, { "d", 4 } };
            Assert.True(dict.ContainsKeyAndValueNotNull("a"));
            Assert.False(dict.ContainsKeyAndValueNotNull("b"));
            Assert.False(dict.ContainsKeyAndValueNotNull(null));
            Assert.Equal(1, dict.GetValue("a", 9));
            Assert.Equal(9, dict.GetValue("b", 9));
            // Reading b again gives 9, so GetValue stores the default in place of a null value.
            Assert.Equal(9, dict["b"]);

            dict.RemoveFromKeys(new[] { "a", "missing" });
            Assert.False(dict.Contains("a"));
            // Only the listed keys survive, while RemoveFromKeys above ignores listed keys that
            // are absent.
            dict.RemoveOutsideKeys(new[] { "c" });
            Assert.Equal(new object[] { "c" }, dict.Keys.Cast<object>());
        }

        [Fact]
        public void Discard_KeepsTheNewestItems()
        {
            Queue<int> queue = new Queue<int>(new[] { 1, 2, 3, 4, 5 });
            // Discard keeps the newest n items in place and returns the same queue; asking to keep
            // more than it holds changes nothing.
            Assert.Same(queue, queue.Discard(2));
            Assert.Equal(new[] { 4, 5 }, queue);
            Assert.Equal(new[] { 4, 5 }, queue.Discard(3));
        }

        [Fact]
        public void MultiTaskRun_HandlesEveryItemOnce()
        {
            int[] seen = new int[101];
            // Interlocked keeps concurrent increments from being lost, so any count other than 1
            // means an item was skipped or run twice.
            MultiTask.Run(Enumerable.Range(0, 101), 4, i => Interlocked.Increment(ref seen[i]));
            Assert.All(seen, count => Assert.Equal(1, count));
        }

        [Fact]
        public void GetMD5_HashesFilesOnBothSidesOf10MiB()
        {
            using (TempDir dir = new TempDir())
            {
                // One byte over 10 MiB, filled from a fixed seed so each run hashes the same data;
                // the three-byte file covers the small side.
                byte[] large = new byte[10 * 1024 * 1024 + 1];
                new Random(1).NextBytes(large);
                string largeFile = Path.Combine(dir.Path, "large.bin");
                File.WriteAllBytes(largeFile, large);
                string smallFile = dir.File("small.txt", "abc");
                using (MD5 md5 = MD5.Create())
                {
                    Assert.Equal(md5.ComputeHash(large), new FileInfo(largeFile).GetMD5());
                    // Another reader that lets no one write does not stop the hash.
                    using (new FileStream(largeFile, FileMode.Open, FileAccess.Read, FileShare.Read))
                    {
                        Assert.Equal(md5.ComputeHash(large), new FileInfo(largeFile).GetMD5());
                    }
                }
                // GetMD5 returns raw hash bytes; formatted as lower-case hex they give the known
                // MD5 of abc.
                Assert.Equal("900150983cd24fb0d6963f7d28e17f72", new FileInfo(smallFile).GetMD5().ToHexString("{0:x2}"));
            }
        }

        [Fact]
        public void MakeDirectories_CreatesTheParentFolder()
        {
            using (TempDir dir = new TempDir())
            {
                FileInfo file = new FileInfo(Path.Combine(dir.Path, "a", "b", "c.txt"));
                // MakeDirectories returns the same FileInfo, so it can be chained, and creates
                // both missing levels a and b.
                Assert.Same(file, file.MakeDirectories());
                Assert.True(Directory.Exists(Path.Combine(dir.Path, "a", "b")));
            }
        }
    }
}
