/*
 * Checks the file helpers of the collector: hashing, folder creation, copying and deleting, path
 * and file name checks, file listing, suffix classification and spotting the update list names.
 * Each test that needs the disk makes a TempDir in a using block, writes its inputs through
 * dir.File and works only under dir.Path. The path, suffix and list name checks run on strings
 * alone.
 */
using System.IO;
using System.Linq;
using UpgradeCollector.DataStruct;
using UpgradeCollector.Function;
using Xunit;

namespace UpgradeCollector.Tests
{
    public class FileTests
    {
        [Fact]
        public void DataValidation_HashesAFile_InEitherCase()
        {
            using (TempDir dir = new TempDir())
            {
                string file = dir.File("abc.txt", "abc");
                // The bool picks the letter case. True gives lower-case hex and false gives the
                // same digest in upper case, and the SHA1 helper follows the same rule.
                Assert.Equal("900150983cd24fb0d6963f7d28e17f72", DataValidation.GetMD5HashFromFile(file, true));
                Assert.Equal("900150983CD24FB0D6963F7D28E17F72", DataValidation.GetMD5HashFromFile(file, false));
                Assert.Equal("a9993e364706816aba3e25717850c26c9cd0d89d", DataValidation.GetSHA1HashFromFile(file, true));
                Assert.Equal("A9993E364706816ABA3E25717850C26C9CD0D89D", DataValidation.GetSHA1HashFromFile(file, false));
            }
        }

        [Fact]
        public void DataValidation_MissingFile_GivesEmptyMD5AndThrowsForSHA1()
        {
            using (TempDir dir = new TempDir())
            {
                string missing = Path.Combine(dir.Path, "missing.txt");
                // The two hash helpers differ on a missing file. MD5 returns an empty string,
                // while SHA1 lets FileNotFoundException reach the caller.
                Assert.Equal("", DataValidation.GetMD5HashFromFile(missing, true));
                Assert.Throws<FileNotFoundException>(() => DataValidation.GetSHA1HashFromFile(missing, true));
            }
        }

        [Fact]
        public void CreateDir_MakesEachFolderOfABackslashPath()
        {
            using (TempDir dir = new TempDir())
            {
                // dir.Path may hold forward slashes, so they are turned into backslashes to hand
                // CreateDir a backslash path. The next line checks that both nested folders exist,
                // using the platform's own separators.
                Assert.True(GenFileProcess.CreateDir(dir.Path.Replace('/', '\\') + @"\a\b"));
                Assert.True(Directory.Exists(Path.Combine(dir.Path, "a", "b")));
            }
        }

        [Fact]
        public void CopyAndDelete_KeepTheSourceNameAndRefuseTheirOwnOutput()
        {
            using (TempDir dir = new TempDir())
            {
                dir.File("src/a.txt", "alpha");
                dir.File("src/sub/b.txt", "beta");
                string src = Path.Combine(dir.Path, "src");
                string dest = Path.Combine(dir.Path, "dest");

                // Copying a folder puts it under dest by its own name, so src/sub/b.txt lands at
                // dest/src/sub/b.txt. A single file lands directly in dest, and a missing source
                // returns false.
                Assert.True(GenFileProcess.CopyFilesToDirKeepSrcDirName(src, dest));
                Assert.Equal("beta", File.ReadAllText(Path.Combine(dest, "src", "sub", "b.txt")));
                Assert.True(GenFileProcess.CopyFilesToDirKeepSrcDirName(Path.Combine(src, "a.txt"), dest));
                Assert.Equal("alpha", File.ReadAllText(Path.Combine(dest, "a.txt")));
                Assert.False(GenFileProcess.CopyFilesToDirKeepSrcDirName(Path.Combine(src, "missing.txt"), dest));

                // Copying a folder into its own subfolder returns false and leaves that target
                // uncreated. A missing source folder also returns false.
                Assert.False(GenFileProcess.CopyDirectory(src, Path.Combine(src, "inner")));
                Assert.False(Directory.Exists(Path.Combine(src, "inner")));
                Assert.False(GenFileProcess.CopyDirectory(Path.Combine(dir.Path, "missing"), dest));

                // Deleting a folder that is already gone still returns true, so callers need not
                // check that it exists first.
                Assert.True(GenFileProcess.DeleteFolder(dest));
                Assert.False(Directory.Exists(dest));
                Assert.True(GenFileProcess.DeleteFolder(dest));
            }
        }

        [Fact]
        public void IsValidPathAndFileName_WantADriveAFolderAndAnExtension()
        {
            // A valid path needs a drive root, a folder and an extension: the relative path and
            // the one without an extension both fail. IsValidFileName also rejects a '*' and a
            // bare name with no drive or folder.
            Assert.True(GenFileProcess.IsValidPath(@"C:\data\a.txt"));
            Assert.False(GenFileProcess.IsValidPath(@"data\a.txt"));
            Assert.False(GenFileProcess.IsValidPath(@"C:\data\a"));
            Assert.True(GenFileProcess.IsValidFileName(@"C:\data\name.txt"));
            Assert.False(GenFileProcess.IsValidFileName(@"C:\data\na*me.txt"));
            Assert.False(GenFileProcess.IsValidFileName(@"name.txt"));
        }

        [Fact]
        public void InfoDetection_ListsFilesAndClassifiesThemBySuffix()
        {
            using (TempDir dir = new TempDir())
            {
                string top = dir.File("top.TXT");
                string lower = dir.File("lower.txt");
                string deep = dir.File("sub/deep.txt");
                // GetFileList reaches into sub. Both sides are sorted so the comparison does not
                // depend on the order the helper returns.
                Assert.Equal(new[] { deep, lower, top }.OrderBy(f => f), InfoDetection.GetFileList(dir.Path).OrderBy(f => f));
                // The suffix match ignores case, so '.TXT' finds both lower.txt and top.TXT. It
                // stays in the top folder and leaves out sub/deep.txt. A missing folder gives an
                // empty result rather than an exception.
                Assert.Equal(new[] { lower, top }.OrderBy(f => f), InfoDetection.GetFilesBySuffix(dir.Path, ".TXT").OrderBy(f => f));
                Assert.Empty(InfoDetection.GetFilesBySuffix(Path.Combine(dir.Path, "missing"), ".TXT"));
            }
            // GetFileType works on upper-case suffixes: '.ZIP' is an upgrade file, but '.zip'
            // falls to OtherFile.
            Assert.Equal(UpgradeFileType.UpgradeFile, InfoDetection.GetFileType(".ZIP"));
            Assert.Equal(UpgradeFileType.ConfigFile, InfoDetection.GetFileType(".CFG"));
            Assert.Equal(UpgradeFileType.DataFile, InfoDetection.GetFileType(".DLL"));
            Assert.Equal(UpgradeFileType.DocumentFile, InfoDetection.GetFileType(".HTML"));
            Assert.Equal(UpgradeFileType.LibraryFile, InfoDetection.GetFileType(".FCM"));
            Assert.Equal(UpgradeFileType.ExecuteFile, InfoDetection.GetFileType(".LNK"));
            Assert.Equal(UpgradeFileType.OtherFile, InfoDetection.GetFileType(".zip"));
        }

        [Fact]
        public void IsUpdateFile_MatchesTheHandedOverListsInAnyCase()
        {
            // The match ignores the folder part and the letter case, so a Windows path and a Unix
            // path both work against UpdateCommFile.UPDATE_FILES. An empty path gives false.
            Assert.True(InfoArrange.IsUpdateFile(@"C:\up\PATCHLIST.XML"));
            Assert.True(InfoArrange.IsUpdateFile("/up/" + UpdateCommFile.UPDATE_FILES[2]));
            Assert.False(InfoArrange.IsUpdateFile("/up/other.xml"));
            Assert.False(InfoArrange.IsUpdateFile(""));
        }
    }
}
