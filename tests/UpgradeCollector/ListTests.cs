/*
 * Round-trips the collector's XML list classes through files. InformList, Packages and PatchList
 * are built node by node, written, and then read back by a fresh instance whose FilePath points at
 * the same file. Building follows one order: fill masterInfo and call AddBaseMasterInfo, then
 * AddElementInfo for the header. For each entry, call the Init method, fill its sub nodes, name it
 * by index with the Add…Info(i) call and append it; AddElementComponent then writes the whole
 * group. The server-side tests instead write XML by hand and pass its parent nodes to InfoArrange,
 * which turns them into InformInfo and PackInfo records, sorts notices and chooses usable
 * packages.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using UpgradeCollector.Controls.Component;
using UpgradeCollector.DataStruct;
using UpgradeCollector.DataStruct.Inform;
using UpgradeCollector.DataStruct.Pack;
using UpgradeCollector.DataStruct.Patch;
using UpgradeCollector.Function;
using Xunit;

namespace UpgradeCollector.Tests
{
    public class ListTests
    {
        [Fact]
        public void NoticeList_IsWrittenWithItsHeaderAndNotices_AndReadsBack()
        {
            using (TempDir dir = new TempDir())
            {
                // The file takes the name UPDATE_FILES[2], one of the names IsUpdateFile accepts.
                string file = System.IO.Path.Combine(dir.Path, UpdateCommFile.UPDATE_FILES[2]);
                InformList list = new InformList(file);
                list.masterInfo.attribute["title"] = "upgrade";
                // masterInfo's attributes are filled before AddBaseMasterInfo. The read-back then
                // finds them on the header's single UpdaterURL node.
                list.AddBaseMasterInfo();
                Assert.True(list.AddElementInfo(list.header));
                for (int i = 1; i <= 3; i++)
                {
                    // Each pass starts a fresh notice, so AddNoticeInfo(i) names them Notice1 to
                    // Notice3 and AddNotice appends each one to the informs group.
                    list.InitNoticeInfo();
                    list.noticeTitle.value = "Title " + i;
                    list.noticeContent.value = "Content " + i;
                    list.AddNoticeInfo(i);
                    list.AddNotice(list.Notices);
                }
                Assert.True(list.AddElementComponent(list.informs));

                // The paths the list built find its nodes again.
                SubNode title = list.Notices.subNodes[0];
                // list.Notices still holds the last notice built, Notice3, so its title is the one
                // that changes.
                title.value = "Title 3, changed";
                list.Notices.subNodes[0] = title;
                Assert.True(list.ModifyBaseNodeInfo(list.header));
                Assert.True(list.ModifyComptNodeInfo(list.informs));
                // Deleting the first parent node removes Notice1, which leaves Notice2 and Notice3
                // for the read-back below.
                Assert.True(list.DeleteElementInfo(list.informs.parentNodes[0]));

                // This instance has only FilePath set, so everything it finds comes from the file
                // the first list wrote.
                InformList read = new InformList();
                read.FilePath = file;
                SubNode url = read.FindBaseNodesInfo("Header").subNodes.Single();
                Assert.Equal("UpdaterURL", url.name);
                Assert.Equal("upgrade", url.attribute["title"]);
                List<ParentNode> notices = read.FindInformNodeInfo("Informs").parentNodes;
                Assert.Equal(new[] { "Notice2", "Notice3" }, notices.Select(n => n.name));
                Assert.Equal(new[] { "Title 3, changed", "Content 3" }, notices[1].subNodes.Select(s => s.value));
            }
        }

        [Fact]
        public void ServerNotices_BecomeInformInfos_SortedOldestFirst_AndStyled()
        {
            using (TempDir dir = new TempDir())
            {
                // Notice1 is newer than Notice2 but comes first, so the sort must reorder them.
                // Notice3 has no title and exercises the newable filter. Times are written in the
                // form yyyyMMdd HH:mm:ss.
                string file = dir.File("notices.xml",
                    "<UpgdInfo><Informs>" +
                    "<Notice1><title time=\"20240302 14:00:00\">Newer</title><content>first line\r\nsecond line</content></Notice1>" +
                    "<Notice2><title time=\"20240101 08:30:00\">Older</title><content>one line</content></Notice2>" +
                    "<Notice3><content>no title, not newable</content></Notice3>" +
                    "</Informs></UpgdInfo>");
                InformList list = new InformList();
                list.FilePath = file;
                List<ParentNode> nodes = list.FindInformNodeInfo("Informs").parentNodes;
                Assert.Equal(3, nodes.Count);

                // Only the two titled notices pass JudgeNewableInfo. The list goes on the
                // UpdateInfoSys singleton because SortNoticeByDate takes no argument and sorts
                // that shared list.
                UpdateInfoSys.Instance.InformInfos = nodes.Where(InfoArrange.JudgeNewableInfo).Select(InfoArrange.GetInformInfoByParentNode).ToList();
                InfoArrange.SortNoticeByDate();
                List<InformInfo> infos = UpdateInfoSys.Instance.InformInfos;
                // Oldest first: 20240101 comes before 20240302.
                Assert.Equal(new[] { "Older", "Newer" }, infos.Select(i => i.Title));
                Assert.Equal(new DateTime(2024, 3, 2, 14, 0, 0), infos[1].ReleaseDate);

                TextRichBox box = new TextRichBox();
                // SetInformContentStyle writes the title, the time in Chinese year-month-day form
                // and the content split at CRLF. Blank lines between the parts are filtered out
                // before comparing.
                InfoArrange.SetInformContentStyle(infos[1], ref box);
                Assert.Equal(new[] { "Newer", "2024年03月02日 14时00分00秒", "first line", "second line" },
                    box.Lines.Where(l => l != ""));
                // The same box is reused, and only the second notice's lines remain, so each call
                // replaces the earlier text instead of adding to it.
                InfoArrange.SetInformContentStyle(infos[0], ref box);
                Assert.Equal(new[] { "Older", "2024年01月01日 08时30分00秒", "one line" }, box.Lines.Where(l => l != ""));
            }
        }

        [Fact]
        public void ServerNotice_WithABadTime_GivesTheDefaultInformInfo()
        {
            // The time here is in a form GetInformInfoByParentNode cannot parse. The node still
            // counts as newable, but the conversion gives a default InformInfo whose Title is
            // null.
            ParentNode node = new ParentNode
            {
                subNodes = new List<SubNode>
                {
                    new SubNode { name = "title", value = "T", attribute = new Dictionary<string, string> { { "time", "2024-03-02 14:00" } } }
                }
            };
            Assert.True(InfoArrange.JudgeNewableInfo(node));
            Assert.Null(InfoArrange.GetInformInfoByParentNode(node).Title);
        }

        [Fact]
        public void PackageList_IsWrittenAndReadsBack()
        {
            using (TempDir dir = new TempDir())
            {
                // The file takes the name UPDATE_FILES[1].
                string file = System.IO.Path.Combine(dir.Path, UpdateCommFile.UPDATE_FILES[1]);
                Packages packages = new Packages(file);
                packages.masterInfo.attribute["version"] = "2.3.15";
                packages.AddBaseMasterInfo();
                Assert.True(packages.AddElementInfo(packages.header));
                // wareInfo, like masterInfo, is filled before AddSorftwareInfo builds the
                // sorftware group from it.
                packages.wareInfo.value = "iFlow";
                packages.AddSorftwareInfo();
                Assert.True(packages.AddElementInfo(packages.sorftware));
                for (int i = 1; i <= 4; i++)
                {
                    packages.InitPatchFileInfo();
                    packages.packInfo.value = "pack" + i + ".zip";
                    // Size is stored as an attribute string, and pack i gets 100*i, so pack2 reads
                    // back as "200".
                    packages.packInfo.attribute["size"] = (100 * i).ToString();
                    packages.sketch.value = "sketch " + i;
                    packages.AddPatchFileInfo(i);
                    packages.AddPatchFile(packages.PackFile);
                }
                Assert.True(packages.AddElementComponent(packages.packs));

                Packages read = new Packages();
                read.FilePath = file;
                // Packages names its groups in lower case (header, sorftware, packs), while
                // InformList used Header and Informs.
                Assert.Equal("2.3.15", read.FindBaseNodesInfo("header").subNodes.Single().attribute["version"]);
                Assert.Equal("iFlow", read.FindBaseNodesInfo("sorftware").subNodes.Single().value);
                List<ParentNode> packs = read.FindPatchNodeInfo("packs").parentNodes;
                Assert.Equal(new[] { "patchFile1", "patchFile2", "patchFile3", "patchFile4" }, packs.Select(p => p.name));
                // Each pack holds three sub nodes in this order. Index 0 is the file, with its
                // size attribute, and index 2 is the sketch.
                Assert.Equal(new[] { "path", "noteFile", "Sketch" }, packs[1].subNodes.Select(s => s.name));
                Assert.Equal("pack2.zip", packs[1].subNodes[0].value);
                Assert.Equal("200", packs[1].subNodes[0].attribute["size"]);
                Assert.Equal("sketch 2", packs[1].subNodes[2].value);

                // The changed sub node is stored back into the group, and the whole group goes to
                // ModifyComptNodeInfo. FindSubNodesInfo then reaches it by a slash path of group,
                // pack and sub node names.
                MasterNode packsNode = read.FindPatchNodeInfo("packs");
                SubNode sketch = packsNode.parentNodes[3].subNodes[2];
                sketch.value = "sketch 4, changed";
                packsNode.parentNodes[3].subNodes[2] = sketch;
                Assert.True(read.ModifyComptNodeInfo(packsNode));
                Assert.Equal("sketch 4, changed", read.FindSubNodesInfo("packs/patchFile4/Sketch").value);
            }
        }

        [Fact]
        public void PatchList_FindsAndModifiesItsNodesByTheirPaths()
        {
            using (TempDir dir = new TempDir())
            {
                // The file takes the name UPDATE_FILES[0].
                string file = System.IO.Path.Combine(dir.Path, UpdateCommFile.UPDATE_FILES[0]);
                PatchList list = new PatchList(file);
                list.AddBaseMasterInfo();
                Assert.True(list.AddElementInfo(list.header));
                list.wareInfo.value = "iFlow";
                list.AddSorftwareInfo();
                Assert.True(list.AddElementInfo(list.sorftware));
                for (int i = 1; i <= 3; i++)
                {
                    list.InitPatchFileInfo();
                    list.patchInfo.value = "p" + i + ".zip";
                    list.AddPatchFileInfo(i);
                    list.AddPatchFile((ParentNode)list.PatchFile.Clone());
                }
                Assert.True(list.AddElementComponent(list.patchs));
                // wareInfo.nodePath holds the path that AddSorftwareInfo gave the node, so the
                // node can be found without spelling that path out.
                Assert.Equal("iFlow", list.FindSubNodesInfo(list.wareInfo.nodePath).value);
                list.masterInfo.attribute["id"] = "7";
                // The fresh list below finds id 7 through its own masterInfo.nodePath, so both
                // instances hold the same master path.
                Assert.True(list.ModifyAttributeInfo(list.masterInfo));

                PatchList read = new PatchList();
                read.FilePath = file;
                Assert.Equal("7", read.FindSubNodesInfo(read.masterInfo.nodePath).attribute["id"]);
                MasterNode patchs = read.FindPatchNodeInfo("Patchs");
                // parentNodes[2] is PatchFile3 and sub node 1 is its PatchNote, as the path check
                // below confirms.
                SubNode note = patchs.parentNodes[2].subNodes[1];
                note.value = "third";
                patchs.parentNodes[2].subNodes[1] = note;
                Assert.True(read.ModifyComptNodeInfo(patchs));
                Assert.Equal("third", read.FindSubNodesInfo("Patchs/PatchFile3/PatchNote").value);
            }
        }

        /// <summary>
        /// Writes five pack entries out of version order, wrapped as pack0 to pack4, and reads them
        /// back as PackInfo records in file order. Entries 3 and 4 are trials and have no desc or
        /// content. Entry 2 has no trial attribute and a .zip name.
        /// </summary>
        private static List<PackInfo> ServerPackages(TempDir dir)
        {
            string[] entries =
            {
                "<file ver=\"2.3.15\" vornum=\"20315\" sn=\"1\" size=\"100\" url=\"u1\" time=\"20240101 10:00:00\" trial=\"false\" sha1=\"a\">setup-2.3.15.exe</file><desc url=\"n1\" /><content>old</content>",
                "<file ver=\"2.4.0\" vornum=\"20400\" sn=\"3\" size=\"300\" url=\"u3\" time=\"20240301 10:00:00\" trial=\"false\" sha1=\"c\">setup-2.4.0.exe</file><desc url=\"n3\" /><content>newest</content>",
                "<file ver=\"2.3.16\" vornum=\"20316\" sn=\"2\" size=\"200\" url=\"u2\" time=\"20240201 10:00:00\" sha1=\"b\">setup-2.3.16.zip</file><desc url=\"n2\" /><content>middle</content>",
                "<file ver=\"2.5.0\" vornum=\"20500\" sn=\"5\" size=\"500\" url=\"u5\" time=\"20240501 10:00:00\" trial=\"true\" sha1=\"e\">trial-2.5.0.exe</file>",
                "<file ver=\"2.1.0\" vornum=\"20100\" sn=\"4\" size=\"400\" url=\"u4\" time=\"20231201 10:00:00\" trial=\"true\" sha1=\"d\">trial-2.1.0.exe</file>",
            };
            string file = dir.File("packs.xml", "<package><packs>" +
                string.Concat(entries.Select((e, i) => "<pack" + i + ">" + e + "</pack" + i + ">")) + "</packs></package>");
            Packages packages = new Packages();
            packages.FilePath = file;
            return packages.FindPatchNodeInfo("packs").parentNodes.Select(InfoArrange.GetPackageByParentNode).ToList();
        }

        [Fact]
        public void ServerPackages_AreReadIntoPackInfos()
        {
            using (TempDir dir = new TempDir())
            {
                // Index 1 is the 2.4.0 entry, and its .exe name makes it an ExecuteFile. The .zip
                // at index 2 gives OtherFile, just as GetFileType does for '.zip'.
                PackInfo pack = ServerPackages(dir)[1];
                Assert.Equal("setup-2.4.0.exe", pack.FileName);
                Assert.Equal("2.4.0", pack.Ver);
                Assert.Equal(20400, pack.VNUM);
                Assert.Equal(300, pack.FileSize);
                Assert.Equal("u3", pack.PackUrl);
                Assert.Equal("n3", pack.NoteUrl);
                Assert.Equal("newest", pack.Sketch);
                Assert.Equal(new DateTime(2024, 3, 1, 10, 0, 0), pack.ReleaseTime);
                Assert.Equal(UpgradeFileType.ExecuteFile, pack.FileType);
                Assert.False(pack.Trial);
                Assert.Equal(UpgradeFileType.OtherFile, ServerPackages(dir)[2].FileType);
            }
        }

        [Fact]
        public void ArrangeUsablePackage_KeepsTheTwoNewestReleasesAndTrialsApart()
        {
            using (TempDir dir = new TempDir())
            {
                List<PackInfo> packs = ServerPackages(dir);
                // With 2.3.15 installed, only the newer releases are kept, newest first: 2.4.0,
                // then 2.3.16. The trials follow as a separate group, 2.5.0 then 2.1.0, and 2.1.0
                // stays even though it is older than the installed version.
                InfoArrange.ArrangeUsablePackage(ref packs, "2.3.15");
                Assert.Equal(new[] { "2.4.0", "2.3.16", "2.5.0", "2.1.0" }, packs.Select(p => p.Ver));
            }
        }

        [Fact]
        public void ArrangeUsablePackage_KeepsNothingWhenTheInstalledVersionIsNewer()
        {
            using (TempDir dir = new TempDir())
            {
                List<PackInfo> packs = ServerPackages(dir);
                // With a newer version installed, nothing is kept, not even the trials.
                InfoArrange.ArrangeUsablePackage(ref packs, "3.0.0");
                Assert.Empty(packs);
            }
        }

        [Fact]
        public void GetPackageByParentNode_WithABadSizeGivesTheDefaultPackInfo()
        {
            // A size that is not a number turns the whole record into the default PackInfo, whose
            // FileName is null.
            ParentNode node = new ParentNode
            {
                subNodes = new List<SubNode>
                {
                    new SubNode { name = "file", value = "a.exe", attribute = new Dictionary<string, string> { { "size", "big" } } }
                }
            };
            Assert.Null(InfoArrange.GetPackageByParentNode(node).FileName);
        }
    }
}
