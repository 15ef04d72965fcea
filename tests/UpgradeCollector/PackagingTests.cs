/*
 * Runs PKGCompressor on real files: zipping a file, a folder, or a folder under its own name,
 * unzipping through both overloads, and measuring folder size. Results are judged by comparing the
 * unzipped bytes with the sources. The compression level is set through a static call, so each
 * test sets it before zipping, and it carries into the calls that follow.
 */
using System;
using System.IO;
using UpgradeCollector.Function;
using Xunit;

namespace UpgradeCollector.Tests
{
    public class PackagingTests
    {
        private static void AssertSameBytes(string expected, string actual)
        {
            // The path is passed as the message, so a missing output names itself in the failure.
            Assert.True(File.Exists(actual), actual);
            Assert.Equal(File.ReadAllBytes(expected), File.ReadAllBytes(actual));
        }

        [Fact]
        public void FileAndFolderZips_UnzipByBothFormsToTheSameBytes()
        {
            using (TempDir dir = new TempDir())
            {
                string a = dir.File("src/a.txt", "alpha");
                string b = dir.File("src/sub/b.txt", "beta, a little longer");
                string src = Path.Combine(dir.Path, "src");
                // The level is static on PKGCompressor and stays in force for the zips written
                // after it.
                PKGCompressor.SetCompressLevel(9);
                PKGCompressor.GenerateZipFile(a, Path.Combine(dir.Path, "one.zip"));
                PKGCompressor.GenerateZipFileFromFolder(src, Path.Combine(dir.Path, "folder.zip"));
                // This form is given a backslash path, so the forward slashes of dir.Path are
                // converted first.
                Assert.True(PKGCompressor.GenerateZipFileFromFolderKeepSrcDirName(src.Replace('/', '\\'), Path.Combine(dir.Path, "folder1.zip")));

                // UnzipFile(zip, savePath) writes into savePath's parent folder.
                PKGCompressor.UnzipFile(Path.Combine(dir.Path, "one.zip"), Path.Combine(dir.Path, "out-one", "x"));
                AssertSameBytes(a, Path.Combine(dir.Path, "out-one", "a.txt"));
                PKGCompressor.UnzipFile(Path.Combine(dir.Path, "folder.zip"), Path.Combine(dir.Path, "out-folder", "x"));
                AssertSameBytes(a, Path.Combine(dir.Path, "out-folder", "a.txt"));
                AssertSameBytes(b, Path.Combine(dir.Path, "out-folder", "sub", "b.txt"));

                // UnzipFile(path) writes beside the zip; the folder1 form keeps the folder's own name.
                Directory.CreateDirectory(Path.Combine(dir.Path, "beside"));
                // The zip is moved into a folder of its own, so what it writes beside itself is
                // kept apart from the other outputs.
                File.Move(Path.Combine(dir.Path, "folder1.zip"), Path.Combine(dir.Path, "beside", "folder1.zip"));
                PKGCompressor.UnzipFile(Path.Combine(dir.Path, "beside", "folder1.zip"));
                AssertSameBytes(a, Path.Combine(dir.Path, "beside", "src", "a.txt"));
                AssertSameBytes(b, Path.Combine(dir.Path, "beside", "src", "sub", "b.txt"));
            }
        }

        [Fact]
        public void ZipAndUnzipFailures_ReachTheCaller()
        {
            using (TempDir dir = new TempDir())
            {
                string zip = Path.Combine(dir.Path, "out.zip");
                // Nothing catches these failures inside PKGCompressor: a missing folder or zip
                // reaches the test as the standard exception type.
                Assert.Throws<DirectoryNotFoundException>(() => PKGCompressor.GenerateZipFileFromFolder(Path.Combine(dir.Path, "missing"), zip));
                Assert.Throws<FileNotFoundException>(() => PKGCompressor.UnzipFile(Path.Combine(dir.Path, "missing.zip"), Path.Combine(dir.Path, "out", "x")));

                // A folder stands where the entry's file would be written.
                PKGCompressor.GenerateZipFile(dir.File("src/text.txt", "text"), zip);
                // A folder named text.txt blocks extraction of that entry. The test requires only
                // that some exception is thrown, not a particular type.
                Directory.CreateDirectory(Path.Combine(dir.Path, "text.txt"));
                Assert.ThrowsAny<Exception>(() => PKGCompressor.UnzipFile(zip));
            }
        }

        [Fact]
        public void GetFolderSize_AddsTheFilesOfEverySubfolder()
        {
            using (TempDir dir = new TempDir())
            {
                dir.File("a.txt", "12345");
                dir.File("sub/deeper/b.txt", "123");
                // 5 bytes in a.txt plus 3 in sub/deeper/b.txt gives 8, so subfolders at any depth
                // are counted.
                Assert.Equal(8, PKGCompressor.GetFolderSize(dir.Path));
                Assert.Throws<DirectoryNotFoundException>(() => PKGCompressor.GetFolderSize(Path.Combine(dir.Path, "missing")));
            }
        }

        [Fact]
        public void SetCompressLevel_ChangesTheWrittenSize()
        {
            using (TempDir dir = new TempDir())
            {
                string text = dir.File("text.txt", new string('x', 20000));
                // Level 0 stores the 20000 bytes uncompressed, so the zip is larger than the
                // input. Level 9 shrinks the repeated character to under 1000 bytes.
                PKGCompressor.SetCompressLevel(0);
                PKGCompressor.GenerateZipFile(text, Path.Combine(dir.Path, "stored.zip"));
                PKGCompressor.SetCompressLevel(9);
                PKGCompressor.GenerateZipFile(text, Path.Combine(dir.Path, "deflated.zip"));
                Assert.True(new FileInfo(Path.Combine(dir.Path, "stored.zip")).Length > 20000);
                Assert.True(new FileInfo(Path.Combine(dir.Path, "deflated.zip")).Length < 1000);
            }
        }
    }
}
