/*
 * Runs Start and Collect end to end on temporary folders and reads the written patch list back.
 * Each test places an executable in an app folder and packages under the product's UpgradeControl
 * folder, then checks the list's header, software name and per-file entries against the files on
 * disk, and the size total in the summary.
 */
using System;
using System.IO;
using System.Linq;
using System.Security.Cryptography;
using UpgradeCollector.DataStruct;
using UpgradeCollector.DataStruct.Patch;
using Xunit;

namespace UpgradeCollector.Tests
{
    public class CollectTests
    {
        private static void InstallProduct(TempDir dir, string exeName)
        {
            Directory.CreateDirectory(Path.Combine(dir.Path, "app"));
            // The test assembly itself is copied in, giving the app folder a real executable under
            // the chosen name.
            File.Copy(typeof(Program).Assembly.Location, Path.Combine(dir.Path, "app", exeName));
        }

        private static PatchList ReadPatchList(string file)
        {
            PatchList list = new PatchList();
            list.FilePath = file;
            return list;
        }

        [Fact]
        public void Collect_WritesThePatchListOfThePackagesUnderTheProductsFolder()
        {
            using (TempDir dir = new TempDir())
            {
                InstallProduct(dir, "iFlow.exe");
                string first = dir.File("root/iFlowUpgradeControl/first.zip", "first package");
                string second = dir.File("root/iFlowUpgradeControl/sub/second.zip", "second package, longer");
                // Not a zip, so it must not appear among the patch entries.
                dir.File("root/iFlowUpgradeControl/readme.txt", "not a package");
                DateTime afternoon = new DateTime(2024, 5, 6, 15, 5, 0);
                // A fixed write time lets fileTime be compared exactly in its yyyy-MM-dd HH:mm:ss
                // form.
                File.SetLastWriteTime(second, afternoon);

                Assert.True(Program.Start(Path.Combine(dir.Path, "app"), Path.Combine(dir.Path, "root")));
                Assert.Equal("iFlow", UpdateInfoSys.Instance.CurStatus.ProcessName);
                // After Start the root points into the product's own UpgradeControl folder, which
                // is where the list is written.
                Assert.EndsWith("iFlowUpgradeControl/", UpdateInfoSys.Instance.UpgradeRootUrl);
                string summary = Program.Collect();

                PatchList list = ReadPatchList(Path.Combine(dir.Path, "root", "iFlowUpgradeControl", UpdateCommFile.UPDATE_FILES[0]));
                SubNode master = list.FindBaseNodesInfo("Header").subNodes.Single();
                Assert.Equal("Master", master.name);
                Assert.Equal("Eltavel Com", master.attribute["companyName"]);
                DateTime created = DateTime.ParseExact(master.attribute["creationTime"], "yyyy-MM-dd HH:mm:ss", null);
                // creationTime is the time of writing, so it is only checked to be within five
                // minutes.
                Assert.True(Math.Abs((DateTime.Now - created).TotalMinutes) < 5);
                Assert.Equal("iFlow", list.FindBaseNodesInfo("Sorftware").subNodes.Single().value);

                // Sorted by installPath because scan order is not fixed; paths are relative with /
                // and include subfolders, while the value is the bare file name.
                var infos = list.FindPatchNodeInfo("Patchs").parentNodes
                    .Select(p => p.subNodes.Single(s => s.name == "PatchInfo"))
                    .OrderBy(s => s.attribute["installPath"]).ToList();
                Assert.Equal(new[] { "first.zip", "sub/second.zip" }, infos.Select(s => s.attribute["installPath"]));
                Assert.Equal(new[] { "first.zip", "second.zip" }, infos.Select(s => s.value));
                Assert.Equal(new FileInfo(second).Length.ToString(), infos[1].attribute["fileSize"]);
                Assert.Equal(Sha1(first), infos[0].attribute["sha1"]);
                Assert.Equal("2024-05-06 15:05:00", infos[1].attribute["fileTime"]);

                long total = new FileInfo(first).Length + new FileInfo(second).Length;
                // The summary reports the total in bytes with a B suffix: 13 + 22 bytes of text
                // give 35B.
                Assert.Contains(total + "B", summary);
            }
        }

        [Fact]
        public void Start_RefusesAFolderWithoutAnExe()
        {
            using (TempDir dir = new TempDir())
            {
                dir.File("app/iFlow.txt", "no program here");
                Assert.False(Program.Start(Path.Combine(dir.Path, "app"), dir.Path));
                // A folder holding only non-exe files and a missing folder are both refused.
                Assert.False(Program.Start(Path.Combine(dir.Path, "missing"), dir.Path));
            }
        }

        [Fact]
        public void Collect_WithNoPackagesWritesAListWithoutPatchFiles()
        {
            using (TempDir dir = new TempDir())
            {
                InstallProduct(dir, "HiMAX_Sounder.exe");
                dir.File("root/HiMAX_SounderUpgradeControl/notes.txt", "no package");

                Assert.True(Program.Start(Path.Combine(dir.Path, "app"), Path.Combine(dir.Path, "root")));
                Assert.Contains("0B", Program.Collect());

                PatchList list = ReadPatchList(Path.Combine(dir.Path, "root", "HiMAX_SounderUpgradeControl", UpdateCommFile.UPDATE_FILES[0]));
                // The underscore in the process name appears as a space in the software name.
                Assert.Equal("HiMAX Sounder", list.FindBaseNodesInfo("Sorftware").subNodes.Single().value);
                Assert.Empty(list.FindPatchNodeInfo("Patchs").parentNodes);
            }
        }

        private static string Sha1(string file)
        {
            using (SHA1 sha1 = SHA1.Create())
            {
                // Lower-case hex, the form the sha1 attribute is compared in.
                return string.Concat(sha1.ComputeHash(File.ReadAllBytes(file)).Select(b => b.ToString("x2")));
            }
        }
    }
}
