/*
 * Checks how InfoArrange picks and summarizes patches. It reads patch nodes into PatchInfo,
 * decides which patches suit an installed version, finds the latest version and orders patches by
 * serial number. It also builds the summary text, with sizes scaled in steps of 1024.
 * ServerPatches writes a small update.xml whose four entries each exercise one rule, and Patch
 * builds PatchInfo values directly for the list functions.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UpgradeCollector.DataStruct;
using UpgradeCollector.DataStruct.Patch;
using UpgradeCollector.Function;
using Xunit;

namespace UpgradeCollector.Tests
{
    public class PatchChoiceTests
    {
        private static List<ParentNode> ServerPatches(TempDir dir)
        {
            // p1 and p2 are ordinary 1.2.3 patches. p3 is on the 1.3.0 line, with a serial number
            // past int range and a .dat name. p4 has a serial and a size that are not numbers.
            string file = dir.File("update.xml", "<Root><Patchs>" +
                "<p1><file ver=\"1.2.3.5\" sn=\"10\" size=\"1536\" url=\"u1\" time=\"20240302 14:05:00\" sha1=\"s1\">p5.zip</file><desc>fix a;fix b</desc></p1>" +
                "<p2><file ver=\"1.2.3.12\" sn=\"9\" size=\"2048\" url=\"u2\" time=\"20240303 09:00:00\" sha1=\"s2\">p12.zip</file><desc>fix c</desc></p2>" +
                "<p3><file ver=\"1.3.0.99\" sn=\"3000000000\" size=\"10\" url=\"u3\" time=\"20240304 09:00:00\" sha1=\"s3\">p99.dat</file></p3>" +
                "<p4><file ver=\"1.2.3.7\" sn=\"x\" size=\"big\">bad.zip</file></p4>" +
                "</Patchs></Root>");
            PatchList list = new PatchList();
            list.FilePath = file;
            return list.FindPatchNodeInfo("Patchs").parentNodes;
        }

        [Fact]
        public void ServerPatches_AreReadAndChosen()
        {
            using (TempDir dir = new TempDir())
            {
                List<ParentNode> nodes = ServerPatches(dir);
                // Against 1.2.3 with fourth field 4, p1 (5), p2 (12) and p4 (7) pass, while p3
                // fails on its 1.3.0 line. p4 passes the choice even with its bad size, so
                // choosing and reading are separate steps.
                List<PatchInfo> usable = nodes.Where(n => InfoArrange.JudgeUsablePatch(n, "1.2.3", "4"))
                    .Select(InfoArrange.GetPatchInfoByParentNode).ToList();
                Assert.Equal(new[] { "p5.zip", "p12.zip", null }, usable.Select(p => p.FileName));
                PatchInfo first = usable[0];
                Assert.Equal("1.2.3.5", first.Version);
                Assert.Equal(1536, first.FileSize);
                Assert.Equal("u1", first.Url);
                Assert.Equal("s1", first.SHA1);
                Assert.Equal("fix a;fix b", first.Note);
                Assert.Equal(new DateTime(2024, 3, 2, 14, 5, 0), first.ReleaseTime);
                Assert.Equal(UpgradeFileType.UpgradeFile, first.FileType);
                Assert.Equal(UpgradeFileType.OtherFile, InfoArrange.GetPatchInfoByParentNode(nodes[2]).FileType);
                // A bad size makes the whole patch a default PatchInfo.
                Assert.Null(usable[2].FileName);

                // Fourth fields compare as numbers, so 12 beats 5 even though "12" sorts before
                // "5" as text.
                Assert.Equal("1.2.3.12", InfoArrange.GetLastVersionInfo(usable.Take(2).ToList()));
                // Sorted by serial number, p2 (sn 9) comes before p1 (sn 10).
                Assert.Equal(new[] { "p12.zip", "p5.zip" }, InfoArrange.GetPatchOrderList(usable.Take(2).ToArray()));
            }
        }

        [Fact]
        public void JudgeUsablePatch_WantsTheSameMajorAndANewerFourthField()
        {
            using (TempDir dir = new TempDir())
            {
                List<ParentNode> nodes = ServerPatches(dir);
                // The patch's fourth field must exceed the given one: 5 against 4 passes and 5
                // against 5 fails. A different version line, an empty installed version or an
                // empty node each give false.
                Assert.True(InfoArrange.JudgeUsablePatch(nodes[0], "1.2.3", "4"));
                Assert.False(InfoArrange.JudgeUsablePatch(nodes[0], "1.2.3", "5"));
                Assert.False(InfoArrange.JudgeUsablePatch(nodes[2], "1.2.3", "4"));
                Assert.False(InfoArrange.JudgeUsablePatch(nodes[0], "", "4"));
                Assert.False(InfoArrange.JudgeUsablePatch(new ParentNode(), "1.2.3", "4"));
            }
        }

        [Fact]
        public void JudgeUsablePatchBySN_ComparesSerialNumbersPastTheIntRange()
        {
            using (TempDir dir = new TempDir())
            {
                List<ParentNode> nodes = ServerPatches(dir);
                // Serial numbers compare as numbers past the int range: 3000000000 is greater than
                // 2999999999 but not greater than itself. The version must equal the patch's first
                // three fields, and a serial that is not a number gives false.
                Assert.True(InfoArrange.JudgeUsablePatchBySN(nodes[2], "1.3.0", "2999999999"));
                Assert.False(InfoArrange.JudgeUsablePatchBySN(nodes[2], "1.3.0", "3000000000"));
                Assert.True(InfoArrange.JudgeUsablePatchBySN(nodes[0], "1.2.3", "9"));
                Assert.False(InfoArrange.JudgeUsablePatchBySN(nodes[0], "1.2.4", "9"));
                Assert.False(InfoArrange.JudgeUsablePatchBySN(nodes[3], "1.2.3", "1"));
            }
        }

        private static PatchInfo Patch(string version, string sn, long size = 0, string note = "")
        {
            PatchInfo patch = new PatchInfo(true);
            // FileName is built from the serial number, so the ordering tests can tell patches
            // apart by name.
            patch.FileName = "p" + sn + ".zip";
            patch.Version = version;
            patch.SN = sn;
            patch.FileSize = size;
            patch.Note = note;
            return patch;
        }

        [Fact]
        public void GetLastVersionInfo_KeepsToTheFirstPatchsMajorLine()
        {
            List<PatchInfo> patches = new List<PatchInfo> { Patch("1.2.3.5", "1"), Patch("1.3.0.99", "2"), Patch("1.2.3.10", "3"), Patch("1.2.3.7", "4") };
            Assert.Equal("1.2.3.10", InfoArrange.GetLastVersionInfo(patches));
            Assert.Equal("", InfoArrange.GetLastVersionInfo(new List<PatchInfo>()));
            Assert.Equal("", InfoArrange.GetLastVersionInfo(null));
        }

        [Fact]
        public void GetPatchOrderList_SortsBySerialNumberAndSkipsBadOrRepeatedOnes()
        {
            PatchInfo[] patches = { Patch("", "10"), Patch("", "9"), Patch("", "x"), Patch("", "2") };
            PatchInfo repeated = Patch("", "9");
            repeated.FileName = "again.zip";
            // "x" is skipped because it is not a number, and the second 9 is dropped as a repeat.
            // The first 9 is kept, so again.zip never appears.
            Assert.Equal(new[] { "p2.zip", "p9.zip", "p10.zip" }, InfoArrange.GetPatchOrderList(patches.Concat(new[] { repeated }).ToArray()));
            Assert.Empty(InfoArrange.GetPatchOrderList(null));
        }

        [Fact]
        public void Summary_ListsVersionSizeAndNotes()
        {
            List<PatchInfo> patches = new List<PatchInfo> { Patch("1.2.3.5", "1", 1048576, "fix a;fix b"), Patch("1.2.3.6", "2", 524288, "fix c"), Patch("1.2.3.7", "3", 0, "") };
            // Notes split at ';' and an empty note adds nothing, giving three lines from three
            // patches. The sizes add up to 1048576 + 524288 + 0 = 1572864.
            string[] notes = InfoArrange.GetUpgradeNoteInfos(patches);
            Assert.Equal(new[] { "fix a", "fix b", "fix c" }, notes);
            Assert.Empty(InfoArrange.GetUpgradeNoteInfos(null));
            long size = InfoArrange.GetUpgradeFileSummarySize(patches);
            Assert.Equal(1572864, size);
            Assert.Equal(0, InfoArrange.GetUpgradeFileSummarySize(null));

            string text = InfoArrange.GetArrangeUpdateInfo("1.2.3", "4", "1.2.3.7", size, notes);
            Assert.Equal(new[]
            {
                "最新升级包版本号为:1.2.3.4(目前该升级包最新版本号为:1.2.3.7",
                "升级包大小: 1.50MB",
                "更新说明:",
                "fix a", "fix b", "fix c", ""
            }, text.Split(new[] { "\r\n" }, StringSplitOptions.None));
            // A single note follows the heading on the same line, while several notes each take
            // their own line. With a null or empty note array, the text ends right after the size
            // line.
            Assert.EndsWith("升级包大小: 3.00GB\r\n更新说明:only\r\n", InfoArrange.GetArrangeUpdateInfo("1", "0", "", 3221225472, new[] { "only" }));
            Assert.EndsWith("升级包大小: 2.00KB\r\n", InfoArrange.GetArrangeUpdateInfo("1", "0", "", 2048, null));
            Assert.EndsWith("升级包大小: 512B\r\n", InfoArrange.GetArrangeUpdateInfo("1", "0", "", 512, new string[0]));
        }

        [Fact]
        public void GetFileSizeString_ScalesBy1024Steps()
        {
            // Each step up divides by 1024 and shows two decimals, but bytes print as a whole
            // number. For example, 1536/1024 gives 1.50KB and 3221225472/1024³ gives 3.00GB.
            Assert.Equal("512B", InfoArrange.GetFileSizeString(512));
            Assert.Equal("1.50KB", InfoArrange.GetFileSizeString(1536));
            Assert.Equal("1.50MB", InfoArrange.GetFileSizeString(1572864));
            Assert.Equal("3.00GB", InfoArrange.GetFileSizeString(3221225472));
        }

        [Fact]
        public void SplitLineAndSpace_RepeatTheirCharacter()
        {
            Assert.Equal("===", InfoArrange.GetSplitLine(3));
            // A negative or zero count gives an empty string.
            Assert.Equal("", InfoArrange.GetSplitLine(-1));
            Assert.Equal("  ", InfoArrange.GetSpace(2));
            Assert.Equal("", InfoArrange.GetSpace(0));
        }
    }
}
