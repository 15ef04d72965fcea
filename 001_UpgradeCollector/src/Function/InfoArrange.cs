/*
 * Turns installed executables and parsed upgrade-server nodes into the shared state and display
 * text an upgrade tool works from. CheckCurrentSoftwareInfo scans the start folder, matches file
 * names against a fixed set of executable names and writes the product name, description, type,
 * upgrade URL and split version into the UpdateInfoSys.Instance singleton. The ParentNode readers
 * convert server nodes into InformInfo, PatchInfo and PackInfo records. The Judge methods decide
 * from the same nodes whether a notice or patch applies, using the version parts that
 * GetMajorVersion and GetSecondVersion cut from a four-part version string. The remaining helpers
 * rank and filter packages, pick the newest patch version, order patch files by serial number, and
 * format sizes and notes for display; every method is static, and the node readers and judges
 * catch exceptions and fall back to false, an empty string or a default record.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using UpgradeCollector.Controls.Component;
using UpgradeCollector.DataStruct;
using UpgradeCollector.DataStruct.Patch;
using UpgradeCollector.Properties;

namespace UpgradeCollector.Function
{
    /// <summary>
    /// Stateless helper class; the only shared state it touches is the UpdateInfoSys.Instance
    /// singleton, which CheckCurrentSoftwareInfo, SortNoticeByDate and the version fields read by
    /// the Judge methods depend on.
    /// </summary>
    public class InfoArrange
    {
        /// <summary>
        /// Returns true when the folder exists and holds at least one .EXE file, even if no file
        /// name matches a known product, so a true result does not mean the product fields were
        /// set. Returns false for a null, empty or missing path, for a folder with no executables,
        /// and when any step throws.
        /// </summary>
        public static bool CheckCurrentSoftwareInfo(string appStartPath)
        {
            bool result = false;
            try
            {
                // The empty-string and existence checks keep Directory and FileInfo calls from
                // running on an unusable path; any later failure is caught below and turned into
                // false.
                if (appStartPath != null 
                    && appStartPath != "" 
                    && Directory.Exists(appStartPath))
                {
                    // GetFilesBySuffix may return null or an empty array, and both lead to a false
                    // result because result is only set inside the non-empty branch.
                    string[] fileNames = InfoDetection.GetFilesBySuffix(appStartPath, ".EXE");
                    if (fileNames != null && fileNames.Length > 0)
                    {
                        for (int i = 0; i < fileNames.Length; i++)
                        {
                            FileInfo fileInfo = new FileInfo(fileNames[i]);
                            FileVersionInfo fileVersion = FileVersionInfo.GetVersionInfo(fileNames[i]);
                            // Position of the extension, found case-insensitively, used below to
                            // cut the process name; for a name such as "Tool.exe" it is 4, so
                            // Substring(0, 4) yields "Tool".
                            int index = fileInfo.Name.ToUpper().IndexOf(".EXE");
                            // Matching is exact and case-sensitive on the full file name, so an
                            // executable renamed with different casing falls to the default branch
                            // and leaves the singleton untouched. Each known case fills the same
                            // set of fields; only the resource strings, the type value and the URL
                            // folder differ between them.
                            switch (fileInfo.Name)
                            {
                                case "iFlow.exe":
                                    UpdateInfoSys.Instance.CurwareName = Resources.iFlow_NameStr;
                                    UpdateInfoSys.Instance.WareDescription = Resources.iFlow_DescStr;
                                    UpdateInfoSys.Instance.CurStatus.WareType = SorftwareType.iFlow;
                                    // Appends the product-specific folder to whatever
                                    // UpgradeRootUrl already holds, so the base URL must be set on
                                    // the singleton before this method is called.
                                    UpdateInfoSys.Instance.UpgradeRootUrl = UpdateInfoSys.Instance.UpgradeRootUrl + "iFlowUpgradeControl/";
                                    UpdateInfoSys.Instance.CurStatus.MajorVersion = GetMajorVersion(fileVersion.ProductVersion);
                                    UpdateInfoSys.Instance.CurStatus.SecondVersion = GetSecondVersion(fileVersion.ProductVersion);
                                    UpdateInfoSys.Instance.CurStatus.ReleaseTime = fileInfo.LastWriteTime;
                                    // Process name is the file name without its extension, e.g.
                                    // "Tool.exe" becomes "Tool".
                                    UpdateInfoSys.Instance.CurStatus.ProcessName = fileInfo.Name.Substring(0, index);
                                    break;
                                case "iFlowH.exe":
                                    UpdateInfoSys.Instance.CurwareName = Resources.iFlowH_NameStr;
                                    UpdateInfoSys.Instance.WareDescription = Resources.iFlowH_DescStr;
                                    UpdateInfoSys.Instance.CurStatus.WareType = SorftwareType.iFlowH;
                                    UpdateInfoSys.Instance.UpgradeRootUrl = UpdateInfoSys.Instance.UpgradeRootUrl + "iFlowHUpgradeControl/";
                                    UpdateInfoSys.Instance.CurStatus.MajorVersion = GetMajorVersion(fileVersion.ProductVersion);
                                    UpdateInfoSys.Instance.CurStatus.SecondVersion = GetSecondVersion(fileVersion.ProductVersion);
                                    UpdateInfoSys.Instance.CurStatus.ReleaseTime = fileInfo.LastWriteTime;
                                    UpdateInfoSys.Instance.CurStatus.ProcessName = fileInfo.Name.Substring(0, index);
                                    break;
                                case "iPost_Processing.exe":
                                    UpdateInfoSys.Instance.CurwareName = Resources.iP_Processing_NameStr;
                                    UpdateInfoSys.Instance.WareDescription = Resources.IP_Processing_DescStr;
                                    UpdateInfoSys.Instance.CurStatus.WareType = SorftwareType.iPost_Processing;
                                    UpdateInfoSys.Instance.UpgradeRootUrl = UpdateInfoSys.Instance.UpgradeRootUrl + "iPost_ProcessingUpgradeControl/";
                                    UpdateInfoSys.Instance.CurStatus.MajorVersion = GetMajorVersion(fileVersion.ProductVersion);
                                    UpdateInfoSys.Instance.CurStatus.SecondVersion = GetSecondVersion(fileVersion.ProductVersion);
                                    UpdateInfoSys.Instance.CurStatus.ReleaseTime = fileInfo.LastWriteTime;
                                    UpdateInfoSys.Instance.CurStatus.ProcessName = fileInfo.Name.Substring(0, index);
                                    break;
                                case "HiMAX_Sounder.exe":
                                    UpdateInfoSys.Instance.CurwareName = Resources.HiMAX_Sounder_NameStr;
                                    UpdateInfoSys.Instance.WareDescription = Resources.HiMAX_Sounder_DescStr;
                                    UpdateInfoSys.Instance.CurStatus.WareType = SorftwareType.HiMAX_Sounder;
                                    UpdateInfoSys.Instance.UpgradeRootUrl = UpdateInfoSys.Instance.UpgradeRootUrl + "HiMAX_SounderUpgradeControl/";
                                    UpdateInfoSys.Instance.CurStatus.MajorVersion = GetMajorVersion(fileVersion.ProductVersion);
                                    UpdateInfoSys.Instance.CurStatus.SecondVersion = GetSecondVersion(fileVersion.ProductVersion);
                                    UpdateInfoSys.Instance.CurStatus.ReleaseTime = fileInfo.LastWriteTime;
                                    UpdateInfoSys.Instance.CurStatus.ProcessName = fileInfo.Name.Substring(0, index);
                                    break;
                                case "HiMAX_SingleSurvey.exe":
                                    UpdateInfoSys.Instance.CurwareName = Resources.HiMAX_SingleSurvey_NameStr;
                                    UpdateInfoSys.Instance.WareDescription = Resources.HiMAX_SingleSurvey_DescStr;
                                    UpdateInfoSys.Instance.CurStatus.WareType = SorftwareType.HiMAX_SingleSurvey;
                                    UpdateInfoSys.Instance.UpgradeRootUrl = UpdateInfoSys.Instance.UpgradeRootUrl + "HiMAX_SingleSurveyUpgradeControl/";
                                    UpdateInfoSys.Instance.CurStatus.MajorVersion = GetMajorVersion(fileVersion.ProductVersion);
                                    UpdateInfoSys.Instance.CurStatus.SecondVersion = GetSecondVersion(fileVersion.ProductVersion);
                                    UpdateInfoSys.Instance.CurStatus.ReleaseTime = fileInfo.LastWriteTime;
                                    UpdateInfoSys.Instance.CurStatus.ProcessName = fileInfo.Name.Substring(0, index);
                                    break;
                                case "HiMAX_Multibeam.exe":
                                    UpdateInfoSys.Instance.CurwareName = Resources.HiMAX_Multibeam_NameStr;
                                    UpdateInfoSys.Instance.WareDescription = Resources.HiMAX_Multibeam_DescStr;
                                    UpdateInfoSys.Instance.CurStatus.WareType = SorftwareType.HiMAX_Multibeam;
                                    UpdateInfoSys.Instance.UpgradeRootUrl = UpdateInfoSys.Instance.UpgradeRootUrl + "HiMAX_MultibeamUpgradeControl/";
                                    UpdateInfoSys.Instance.CurStatus.MajorVersion = GetMajorVersion(fileVersion.ProductVersion);
                                    UpdateInfoSys.Instance.CurStatus.SecondVersion = GetSecondVersion(fileVersion.ProductVersion);
                                    UpdateInfoSys.Instance.CurStatus.ReleaseTime = fileInfo.LastWriteTime;
                                    UpdateInfoSys.Instance.CurStatus.ProcessName = fileInfo.Name.Substring(0, index);
                                    break;
                                case "HiMAX_UnderPosition.exe":
                                    UpdateInfoSys.Instance.CurwareName = Resources.HiMAX_UnderPosition_NameStr;
                                    UpdateInfoSys.Instance.WareDescription = Resources.HiMAX_UnderPosition_DescStr;
                                    UpdateInfoSys.Instance.CurStatus.WareType = SorftwareType.HiMAX_UnderPosition;
                                    UpdateInfoSys.Instance.UpgradeRootUrl = UpdateInfoSys.Instance.UpgradeRootUrl + "HiMAX_UnderPositionUpgradeControl/";
                                    UpdateInfoSys.Instance.CurStatus.MajorVersion = GetMajorVersion(fileVersion.ProductVersion);
                                    UpdateInfoSys.Instance.CurStatus.SecondVersion = GetSecondVersion(fileVersion.ProductVersion);
                                    UpdateInfoSys.Instance.CurStatus.ReleaseTime = fileInfo.LastWriteTime;
                                    UpdateInfoSys.Instance.CurStatus.ProcessName = fileInfo.Name.Substring(0, index);
                                    break;
                                case "HiMAX_Construction.exe":
                                    UpdateInfoSys.Instance.CurwareName = Resources.HiMAX_Construction_NameStr;
                                    UpdateInfoSys.Instance.WareDescription = Resources.HiMAX_Construction_DescStr;
                                    UpdateInfoSys.Instance.CurStatus.WareType = SorftwareType.HiMAX_Construction;
                                    UpdateInfoSys.Instance.UpgradeRootUrl = UpdateInfoSys.Instance.UpgradeRootUrl + "HiMAX_ConstructionUpgradeControl/";
                                    UpdateInfoSys.Instance.CurStatus.MajorVersion = GetMajorVersion(fileVersion.ProductVersion);
                                    UpdateInfoSys.Instance.CurStatus.SecondVersion = GetSecondVersion(fileVersion.ProductVersion);
                                    UpdateInfoSys.Instance.CurStatus.ReleaseTime = fileInfo.LastWriteTime;
                                    UpdateInfoSys.Instance.CurStatus.ProcessName = fileInfo.Name.Substring(0, index);
                                    break;
                                case "HiMAX_iBeam.exe":
                                    UpdateInfoSys.Instance.CurwareName = Resources.HiMAX_iBeam_NameStr;
                                    UpdateInfoSys.Instance.WareDescription = Resources.HiMAX_iBeam_DescStr;
                                    UpdateInfoSys.Instance.CurStatus.WareType = SorftwareType.HiMAX_iBeam;
                                    UpdateInfoSys.Instance.UpgradeRootUrl = UpdateInfoSys.Instance.UpgradeRootUrl + "HiMAX_iBeamUpgradeControl/";
                                    UpdateInfoSys.Instance.CurStatus.MajorVersion = GetMajorVersion(fileVersion.ProductVersion);
                                    UpdateInfoSys.Instance.CurStatus.SecondVersion = GetSecondVersion(fileVersion.ProductVersion);
                                    UpdateInfoSys.Instance.CurStatus.ReleaseTime = fileInfo.LastWriteTime;
                                    UpdateInfoSys.Instance.CurStatus.ProcessName = fileInfo.Name.Substring(0, index);
                                    break;
                                // Executables with other names are ignored; the loop goes on to
                                // the next file.
                                default:
                                    break;
                            }
                        }
                        // Set once every file has been visited, regardless of how many of them
                        // matched a known name.
                        result =  true;
                    }
                }
            }
            catch (Exception ex)
            {
                string error = ex.Message;
                result = false;
            }
            return result;
        }

        /// <summary>
        /// Reorders the shared notice list so the oldest release date comes first; an empty list is
        /// left as it is.
        /// </summary>
        public static void SortNoticeByDate()
        {
            if (UpdateInfoSys.Instance.InformInfos.Count > 0)
            {
                // OrderBy is stable, so notices with equal dates keep their original relative
                // order. ToList builds a new list, and the singleton property is then pointed at
                // it, so any caller still holding the old list reference keeps the old order.
                List<InformInfo> informInfos = UpdateInfoSys.Instance.InformInfos.OrderBy(a => a.ReleaseDate).ToList();
                UpdateInfoSys.Instance.InformInfos = informInfos;
            }
        }

        /// <summary>
        /// Renders one notice into the rich text box as three styled blocks: a bold 10-point
        /// centered title, an 8-point centered release date, and 9-point left-aligned content. Each
        /// block is styled by recording the text length before appending, appending, and then
        /// selecting exactly the appended range before setting font, alignment and colour.
        /// </summary>
        public static void SetInformContentStyle(InformInfo info, ref TextRichBox richTextBox)
        {
            // Clearing first makes the first recorded start offset zero, so the title selection
            // begins at the very start of the box.
            richTextBox.Clear();
            int selectTextLength = richTextBox.Text.Length;
            Font fontT = new Font("微软雅黑", 10, FontStyle.Bold);
            string title = info.Title + Environment.NewLine;
            richTextBox.AppendText(title);
            richTextBox.Select(selectTextLength, title.Length);
            richTextBox.SelectionFont = fontT;
            richTextBox.SelectionAlignment = HorizontalAlignment.Center;
            richTextBox.SelectionColor = Color.FromKnownColor(KnownColor.DarkSlateGray);

            // Formats the date with literal character markers between the fields, e.g. a date with
            // year, month, day, hour, minute and second is written in that order with two-digit
            // month, day and time fields.
            string releaseDateStr = info.ReleaseDate.ToString("yyyy年MM月dd日 HH时mm分ss秒");
            selectTextLength = richTextBox.Text.Length;
            richTextBox.AppendText(releaseDateStr);
            richTextBox.Select(selectTextLength, releaseDateStr.Length);
            Font fontD = new Font("微软雅黑", 8, FontStyle.Regular);
            richTextBox.SelectionFont = fontD;
            richTextBox.SelectionAlignment = HorizontalAlignment.Center;
            richTextBox.SelectionColor = Color.FromKnownColor(KnownColor.Black);

            string contentStr = info.Content;
            // This newline ends the date line; each content block below adds one more, so the
            // content starts after a blank line.
            richTextBox.AppendText(Environment.NewLine);
            // Only content containing a carriage-return/line-feed pair takes the per-line path;
            // text that uses bare line feeds is appended as a single block by the code after the
            // loop.
            if (contentStr.Contains("\r\n"))
            {
                // Splitting on both characters separately leaves an empty string between every
                // carriage return and its line feed, e.g. "a\r\nb" gives "a", "", "b".
                string[] contents = contentStr.Split(new char[] { '\r', '\n' });
                foreach (string line in contents)
                {
                    // Skips those empty pieces, which also drops any genuinely blank lines in the
                    // content, so paragraphs are never separated by empty lines.
                    if (line == "")
                    {
                        continue;
                    }
                    // The newline is appended before the start offset is captured, so the
                    // selection below covers only the line text and not the line break.
                    richTextBox.AppendText(Environment.NewLine);
                    selectTextLength = richTextBox.Text.Length;
                    richTextBox.AppendText(line);
                    richTextBox.Select(selectTextLength, line.Length);
                    Font fontL = new Font("微软雅黑", 9, FontStyle.Regular);
                    richTextBox.SelectionFont = fontL;
                    richTextBox.SelectionAlignment = HorizontalAlignment.Left;
                    richTextBox.SelectionColor = Color.FromKnownColor(KnownColor.Black);
                }
                // Returning here keeps the single-block path below from appending the whole
                // content a second time.
                return;
            }
            richTextBox.AppendText(Environment.NewLine);
            selectTextLength = richTextBox.Text.Length;
            richTextBox.AppendText(contentStr);
            richTextBox.Select(selectTextLength, contentStr.Length);
            Font fontC = new Font("微软雅黑", 9, FontStyle.Regular);
            richTextBox.SelectionFont = fontC;
            richTextBox.SelectionAlignment = HorizontalAlignment.Left;
            richTextBox.SelectionColor = Color.FromKnownColor(KnownColor.Black);
        }

        /// <summary>
        /// Returns true when at least one "title" sub-node carries a "time" attribute, i.e. when
        /// the node can yield a dated notice through GetInformInfoByParentNode. The attribute value
        /// is not parsed here, so a badly formatted time still passes this check and only fails
        /// later in the reader.
        /// </summary>
        public static bool JudgeNewableInfo(ParentNode node)
        {
            bool result = false;
            try
            {
                if (node.subNodes != null && node.subNodes.Count > 0)
                {
                    foreach (SubNode subNode in node.subNodes)
                    {
                        // Sub-node names are compared case-sensitively, so "Title" does not count.
                        if (subNode.name.Equals("title"))
                        {
                            if (subNode.attribute.ContainsKey("time"))
                            {
                                result = true;
                            }
                        }
                    }
                }
                return result;
            }
            catch (Exception ex)
            {
                string error = ex.Message;
                return result;
            }
        }

        /// <summary>
        /// Builds an InformInfo from a node's "title" and "content" sub-nodes; if several of either
        /// exist, the last one read wins. Any exception, including a time value that does not
        /// parse, discards the partly built record and returns one made with the parameterless
        /// constructor instead of the InformInfo(true) used on success.
        /// </summary>
        public static InformInfo GetInformInfoByParentNode(ParentNode node)
        {
            try
            {
                InformInfo result = new InformInfo(true);
                if (node.subNodes != null && node.subNodes.Count > 0)
                {
                    foreach (SubNode subNode in node.subNodes)
                    {
                        if (subNode.name.Equals("title"))
                        {
                            result.Title = subNode.value;
                            if (subNode.attribute.ContainsKey("time"))
                            {
                                // The time must match "yyyyMMdd HH:mm:ss" exactly: eight date
                                // digits, one space, then hours, minutes and seconds separated by
                                // colons; anything else throws and sends control to the catch
                                // block.
                                result.ReleaseDate = DateTime.ParseExact(subNode.attribute["time"], "yyyyMMdd HH:mm:ss", CultureInfo.CurrentCulture);
                            }
                        }
                        if (subNode.name.Equals("content"))
                        {
                            result.Content = subNode.value;
                        }
                    }
                }
                return result;
            }
            catch (Exception ex)
            {
                string error = ex.Message;
                return new InformInfo();
            }
        }

        public static string GetMajorVersion(string version)
        {
            string resultStr = "";
            if (version.Contains("."))
            {
                string[] infos = version.Split(new char[] { '.' });
                // Split never returns null, so only the length test decides between the two
                // branches.
                if (infos != null && infos.Length == 4)
                {
                    resultStr = infos[0] + "." + infos[1] + "." + infos[2];
                }
                else
                {
                    resultStr = version;
                }
            }
            return resultStr;
        }

        public static string GetSecondVersion(string version)
        {
            string resultStr = "";
            if (version.Contains("."))
            {
                string[] infos = version.Split(new char[] { '.' });
                if (infos != null && infos.Length == 4)
                {
                    resultStr =  infos[3];
                }
                else
                {
                    // "0" lets callers still parse a number for versions that are not four-part,
                    // so any four-part server entry with a positive fourth part compares as newer.
                    resultStr = "0";
                }
            }
            return resultStr;
        }

        public static bool JudgeUsablePatch(ParentNode node, string majorVersion, string secondVersion)
        {
            bool result = false;
            try
            {
                if (node.subNodes != null && node.subNodes.Count > 0)
                {
                    foreach (SubNode subNode in node.subNodes)
                    {
                        if (subNode.name.Equals("file"))
                        {
                            if (subNode.attribute.ContainsKey("ver"))
                            {
                                string ver = subNode.attribute["ver"];
                                // An empty major or second version, as produced by GetMajorVersion
                                // for an input without dots, rejects every file entry.
                                if (majorVersion != "" && secondVersion != "" && ver.StartsWith(majorVersion))
                                {
                                    // The same splitting rule is applied to the server value, so a
                                    // server ver that is not four-part yields "0" and never beats
                                    // a positive local second version.
                                    string curVer = InfoArrange.GetSecondVersion(ver);
                                    int j = 0;
                                    int i = 0;
                                    // Both sides must parse as int; a non-numeric part on either
                                    // side skips that entry rather than failing the whole check.
                                    if (int.TryParse(curVer, out j) && int.TryParse(secondVersion, out i))
                                    {
                                        if (j > i)
                                        {
                                            result = true;
                                        }
                                    }
                                }
                            }

                        }
                    }
                }
                return result;
            }
            catch (Exception ex)
            {
                string error = ex.Message;
                return result;
            }
        }

        /// <summary>
        /// Same test as JudgeUsablePatch except that newness is decided by the "sn" attribute
        /// instead of the fourth version part: a file qualifies when its ver begins with the major
        /// version and its sn, read as a long, exceeds the given serial number. Example: local
        /// serial "1002" and a server sn of "1005" give true; entries lacking either "ver" or "sn"
        /// are skipped.
        /// </summary>
        public static bool JudgeUsablePatchBySN(ParentNode node, string majorVersion, string serialNumber)
        {
            bool result = false;
            try
            {
                if (node.subNodes != null && node.subNodes.Count > 0)
                {
                    foreach (SubNode subNode in node.subNodes)
                    {
                        if (subNode.name.Equals("file"))
                        {
                            if (subNode.attribute.ContainsKey("ver") && subNode.attribute.ContainsKey("sn"))
                            {
                                string ver = subNode.attribute["ver"];
                                if (majorVersion != "" && serialNumber != "" && ver.StartsWith(majorVersion))
                                {
                                    string localSn = subNode.attribute["sn"];
                                    long j = 0;
                                    long i = 0;
                                    // Longs are used so large serial numbers parse; a value that
                                    // does not parse on either side simply leaves that entry out.
                                    if (long.TryParse(localSn, out j) && long.TryParse(serialNumber, out i))
                                    {
                                        if (j > i)
                                        {
                                            result = true;
                                        }
                                    }
                                }
                            }

                        }
                    }
                }
                return result;
            }
            catch (Exception ex)
            {
                string error = ex.Message;
                return result;
            }
        }

        /// <summary>
        /// Replaces the contents of packs with at most two regular and at most two trial packages
        /// that are offered against the current version. Packages are split by their Trial flag,
        /// each group is sorted by VNUM ascending, and when the highest VNUM reaches the current
        /// version's number, the highest and next-highest are kept. The list is cleared before
        /// filling, so when the current version cannot be turned into a positive number the caller
        /// ends up with an empty list.
        /// </summary>
        public static void ArrangeUsablePackage(ref List<PackInfo> packs,string curVersion)
        {
            try
            {
                if (packs.Count > 0)
                {
                    // The current version is collapsed into one number with weights 10000, 100 and
                    // 1 for the first three parts; "2.5.13" becomes 20000 + 500 + 13 = 20513. A
                    // fourth part is ignored, non-numeric parts add nothing, and a version without
                    // a dot leaves the value at 0.
                    float curVer = 0F;
                    if (curVersion != string.Empty && curVersion.Contains("."))
                    {
                        string[] verStr = curVersion.Split(new char[] { '.' });
                        if (verStr.Length > 0)
                        {
                            for (int i = 0; i < verStr.Length; i++)
                            {
                                int j = 0;
                                if (int.TryParse(verStr[i], out j))
                                {
                                    if (i == 0)
                                    {
                                        curVer = curVer + 10000 * j;
                                    }
                                    else if (i == 1)
                                    {
                                        curVer = curVer + 100 * j;
                                    }
                                    else if (i == 2)
                                    {
                                        curVer = curVer + j;
                                    }
                                }
                            }
                        }
                    }
                    // Regular and trial packages are ranked separately so a trial release never
                    // displaces a regular one in the result.
                    List<PackInfo> sourceP = new List<PackInfo>();
                    List<PackInfo> trialP = new List<PackInfo>();
                    foreach (PackInfo info in packs)
                    {
                        if (info.Trial == false)
                        {
                            sourceP.Add(info);
                        }
                        else
                        {
                            trialP.Add(info);
                        }
                    }

                    // Clearing the caller's list here means anything thrown after this point
                    // leaves it empty or partly filled, since the catch block does not restore it.
                    packs.Clear();
                    int num = sourceP.Count;
                    // With two or more packages the list is sorted first so that index num - 1
                    // holds the highest VNUM and num - 2 the next one.
                    if (num > 1)
                    {
                        SortPackagesByVersion(ref sourceP);
                        if (curVer > 0)
                        {
                            // Only the highest VNUM is compared; when it passes, the second
                            // package is added even if its own VNUM is below the current version.
                            if (sourceP[num - 1].VNUM >= curVer)
                            {
                                packs.Add(sourceP[num - 1]);
                                packs.Add(sourceP[num - 2]);
                            }
                        }
                    }
                    else if (num == 1 && curVer > 0)
                    {
                        if (sourceP[0].VNUM >= curVer)
                        {
                            packs.Add(sourceP[0]);
                        }
                    }

                    // The trial group follows the same rules, appended after any regular packages
                    // already placed in packs.
                    num = trialP.Count;
                    if (num > 1)
                    {
                        SortPackagesByVersion(ref trialP);
                        if (curVer > 0)
                        {
                            if (trialP[num - 1].VNUM >= curVer)
                            {
                                packs.Add(trialP[num - 1]);
                                packs.Add(trialP[num - 2]);
                            }
                        }
                    }
                    else if (num == 1 && curVer > 0)
                    {
                        // A single trial package must be strictly newer than the current version,
                        // whereas a single regular package above is kept when it is equal as well.
                        if (trialP[0].VNUM > curVer)
                        {
                            packs.Add(trialP[0]);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                string error = ex.Message;
            }
        }

        /// <summary>
        /// Builds a PatchInfo from a node's "file" and "desc" sub-nodes, copying each attribute
        /// only when present so absent ones keep the constructor's values. If several "file"
        /// sub-nodes exist, the last one read overwrites the earlier values.
        /// </summary>
        public static PatchInfo GetPatchInfoByParentNode(ParentNode node)
        {
            try
            {
                PatchInfo result = new PatchInfo(true);
                if (node.subNodes != null && node.subNodes.Count > 0)
                {
                    foreach (SubNode subNode in node.subNodes)
                    {
                        if (subNode.name.Equals("file"))
                        {
                            result.FileName = subNode.value;
                            if (subNode.attribute.ContainsKey("ver"))
                            {
                                result.Version = subNode.attribute["ver"];
                            }
                            if (subNode.attribute.ContainsKey("sn"))
                            {
                                result.SN = subNode.attribute["sn"];
                            }
                            if (subNode.attribute.ContainsKey("size"))
                            {
                                // long.Parse throws on a non-numeric size, which discards the
                                // whole record and returns a PatchInfo from the parameterless
                                // constructor.
                                result.FileSize = long.Parse(subNode.attribute["size"]);
                            }
                            if (subNode.attribute.ContainsKey("url"))
                            {
                                result.Url = subNode.attribute["url"];
                            }
                            if (subNode.attribute.ContainsKey("time"))
                            {
                                result.ReleaseTime = DateTime.ParseExact(subNode.attribute["time"], "yyyyMMdd HH:mm:ss", CultureInfo.CurrentCulture);
                            }
                            if (subNode.attribute.ContainsKey("sha1"))
                            {
                                result.SHA1 = subNode.attribute["sha1"];
                            }
                            // Only a file name ending in .ZIP, compared case-insensitively, is
                            // marked as an upgrade file; any other name keeps the file type chosen
                            // by the constructor.
                            if (result.FileName != null && result.FileName.ToUpper().EndsWith(".ZIP"))
                            {
                                result.FileType = UpgradeFileType.UpgradeFile;
                            }
                        }
                        if (subNode.name.Equals("desc"))
                        {
                            result.Note = subNode.value;
                        }
                    }
                }
                return result;
            }
            catch (Exception ex)
            {
                string error = ex.Message;
                return new PatchInfo();
            }
        }

        /// <summary>
        /// Builds a PackInfo from a node's "file", "desc" and "content" sub-nodes. The "vornum"
        /// attribute is copied into VNum, the same record's version number that
        /// ArrangeUsablePackage and SortPackagesByVersion rank on. As in the patch reader, a
        /// malformed size or time discards the record and returns a PackInfo from the parameterless
        /// constructor.
        /// </summary>
        public static PackInfo GetPackageByParentNode(ParentNode node)
        {
            try
            {
                PackInfo result = new PackInfo(true);
                if (node.subNodes != null && node.subNodes.Count > 0)
                {
                    foreach (SubNode subNode in node.subNodes)
                    {
                        if (subNode.name.Equals("file"))
                        {
                            result.FileName = subNode.value;
                            if (subNode.attribute.ContainsKey("ver"))
                            {
                                result.Ver = subNode.attribute["ver"];
                            }
                            if (subNode.attribute.ContainsKey("vornum"))
                            {
                                result.VNum = subNode.attribute["vornum"];
                            }
                            if (subNode.attribute.ContainsKey("sn"))
                            {
                                result.SN = subNode.attribute["sn"];
                            }
                            if (subNode.attribute.ContainsKey("size"))
                            {
                                result.FileSize = long.Parse(subNode.attribute["size"]);
                            }
                            if (subNode.attribute.ContainsKey("url"))
                            {
                                result.PackUrl = subNode.attribute["url"];
                            }
                            if (subNode.attribute.ContainsKey("time"))
                            {
                                result.ReleaseTime = DateTime.ParseExact(subNode.attribute["time"], "yyyyMMdd HH:mm:ss", CultureInfo.CurrentCulture);
                            }
                            if (subNode.attribute.ContainsKey("trial"))
                            {
                                // The comparison is exact and case-sensitive, so only the
                                // lowercase value "true" marks a trial package; "True" or "1"
                                // leave it as a regular one.
                                result.Trial = subNode.attribute["trial"].Equals("true");
                            }
                            if (subNode.attribute.ContainsKey("sha1"))
                            {
                                result.SHA1 = subNode.attribute["sha1"];
                            }
                            // A file name ending in .EXE, in any case, is marked as an executable;
                            // other names keep the constructor's file type.
                            if (result.FileName != null && result.FileName.ToUpper().EndsWith(".EXE"))
                            {
                                result.FileType = UpgradeFileType.ExecuteFile;
                            }
                           
                        }
                        // From the "desc" sub-node only the url attribute is used, while the note
                        // text itself comes from the "content" sub-node read below.
                        if (subNode.name.Equals("desc"))
                        {
                            if(subNode.attribute.ContainsKey("url"))
                            {
                                result.NoteUrl = subNode.attribute["url"];
                            }
                        }
                        if (subNode.name.Equals("content"))
                        {
                            result.Sketch = subNode.value;
                        }
                    }
                }
                return result;
            }
            catch (Exception ex)
            {
                string error = ex.Message;
                return new PackInfo();
            }
        }

        public static string  GetLastVersionInfo(List<PatchInfo> patches)
        {
            try
            {
                string result = "";
                if (patches != null && patches.Count > 0)
                {
                    for (int i = 0; i < patches.Count; i++)
                    {
                        if (i == 0)
                        {
                            result = patches[i].Version;
                        }
                        else
                        {
                            int currentSecond = 0;
                            int candidateSecond = 0;
                            string candidateSecondStr = "";
                            string majorStr = "";
                            majorStr = InfoArrange.GetMajorVersion(result);
                            // The major part is recomputed from the current result on each pass,
                            // so the filter follows whichever version is currently leading.
                            if (patches[i].Version.StartsWith(majorStr))
                            {
                                string curVer = InfoArrange.GetSecondVersion(result);
                                candidateSecondStr = InfoArrange.GetSecondVersion(patches[i].Version);
                                // Both fourth parts must parse as integers; a patch whose part
                                // does not parse is skipped rather than ending the loop.
                                if (int.TryParse(curVer, out currentSecond) && int.TryParse(candidateSecondStr, out candidateSecond))
                                {
                                    if (candidateSecond > currentSecond)
                                    {
                                        result = patches[i].Version;
                                    }
                                }
                            }
                        }
                    }
                }
                return result;
            }
            catch (Exception ex)
            {
                string error = ex.Message;
                return "";
            }
        }

        /// <summary>
        /// Flattens every patch's note into one array, splitting notes on semicolons so each piece
        /// becomes its own line. Split keeps empty pieces, so "a;;b" or a trailing semicolon adds
        /// empty strings. Null or empty notes are skipped; any exception returns null, not an empty
        /// array.
        /// </summary>
        public static string[] GetUpgradeNoteInfos(List<PatchInfo> patches)
        {
            try
            {
                List<string> result = new List<string>();
                if (patches != null && patches.Count > 0)
                {
                    foreach (PatchInfo info in patches)
                    {
                        if (info.Note != null && info.Note != "")
                        {
                            // Notes without a semicolon are added whole instead of being split,
                            // which gives the same result as a one-element split.
                            if (info.Note.Contains(";"))
                            {
                                string[] notes = info.Note.Split(new char[] { ';' });
                                if (notes != null && notes.Length > 0)
                                {
                                    result.AddRange(notes);
                                }
                            }
                            else
                            {
                                result.Add(info.Note);
                            }
                        }
                    }
                }
                return result.ToArray();
            }
            catch (Exception ex)
            {
                string error = ex.Message;
                return null;
            }
        }

        /// <summary>
        /// Total of all patches' FileSize values in bytes; a null or empty list gives 0.
        /// </summary>
        public static long GetUpgradeFileSummarySize(List<PatchInfo> patches)
        {
            long SUM = 0;
            if(patches != null && patches.Count >0)
            {
                foreach(PatchInfo info in patches)
                {
                    SUM = SUM + info.FileSize;
                }
            }
            return SUM;
        }

        /// <summary>
        /// Builds the multi-line update summary: a first line joining major and second version plus
        /// the newest available version, a size line, and the update notes. Every line ends with a
        /// carriage return and line feed. The size is scaled with the same thresholds as
        /// GetFileSizeString.
        /// </summary>
        public static string GetArrangeUpdateInfo(string majorVersion, string secondVersion,string newwareVersion, long upgradePackSize, string[] upgradeNotes)
        {
            string resultInfo = "";
            string br = "\r\n";
            resultInfo = resultInfo + "最新升级包版本号为:" + majorVersion + "." + secondVersion + "(目前该升级包最新版本号为:" + newwareVersion + br;
            float upSize = 0F;
            // 1073741824 is 1024 cubed, so sizes from one gibibyte upward are shown in GB with two
            // decimals; e.g. 3221225472 bytes gives "3.00GB".
            if (upgradePackSize >= 1073741824)
            {
                upSize = upgradePackSize / 1024F / 1024F / 1024F;
                resultInfo = resultInfo + Resources.infoSummarizeUpdatePack_LengthStr + " " + upSize.ToString("0.00") + "GB" + br;
            }
            else if (upgradePackSize < 1073741824 && upgradePackSize >= 1048576)
            {
                upSize = upgradePackSize / 1024F / 1024F;
                resultInfo = resultInfo + Resources.infoSummarizeUpdatePack_LengthStr + " " + upSize.ToString("0.00") + "MB" + br;
            }
            else if (upgradePackSize < 1048576 && upgradePackSize >= 1024)
            {
                upSize = upgradePackSize / 1024F;
                resultInfo = resultInfo + Resources.infoSummarizeUpdatePack_LengthStr + " " + upSize.ToString("0.00") + "KB" + br;
            }
            else
            {
                upSize = upgradePackSize;
                resultInfo = resultInfo + Resources.infoSummarizeUpdatePack_LengthStr + " " + upSize.ToString("0") + "B" + br;
            }
            // Notes are omitted entirely when null or empty.
            if (upgradeNotes != null && upgradeNotes.Length > 0)
            {
                // A single note is written on the same line as the notes label; two or more start
                // on their own lines below the label.
                if (upgradeNotes.Length == 1)
                {
                    resultInfo = resultInfo + Resources.UPDATE_NOTE + upgradeNotes[0] + br;
                }
                else
                {
                    resultInfo = resultInfo + Resources.UPDATE_NOTE + br;
                    foreach (string statement in upgradeNotes)
                    {
                        resultInfo = resultInfo + statement + br;
                    }
                }
            }
            return resultInfo;
        }

        /// <summary>
        /// Formats a byte count with binary thresholds: at or above 1024 cubed in GB, at or above
        /// 1024 squared in MB, at or above 1024 in KB, each with two decimals, and smaller values
        /// as whole bytes. Example: 1536 gives 1536 / 1024 = 1.5, written as "1.50KB"; 512 gives
        /// "512B". Negative values fall through to the byte branch.
        /// </summary>
        public static string GetFileSizeString(long size)
        {
            string resultInfo = string.Empty;
            float upSize = 0F;
            if (size >= 1073741824)
            {
                upSize = size / 1024F / 1024F / 1024F;
                resultInfo = upSize.ToString("0.00") + "GB";
            }
            else if (size < 1073741824 && size >= 1048576)
            {
                upSize = size / 1024F / 1024F;
                resultInfo = upSize.ToString("0.00") + "MB";
            }
            else if (size < 1048576 && size >= 1024)
            {
                upSize = size / 1024F; 
                resultInfo = upSize.ToString("0.00") + "KB";
            }
            else
            {
                upSize = size;
                resultInfo = upSize.ToString("0") + "B";
            }
            return resultInfo;
        }

        /// <summary>
        /// Returns the patch file names sorted by their serial numbers ascending, so patches can be
        /// applied in serial order. A patch whose SN is null or not a whole number is left out, and
        /// so is a later patch repeating an SN already seen, since Dictionary.Add throws on a
        /// duplicate key before the number reaches patchList. Example: SNs "12", "3", "7" give the
        /// files in order 3, 7, 12.
        /// </summary>
        public static string[] GetPatchOrderList(PatchInfo[] patches )
        {
            List<string> patchFiles = new List<string>();
            List<long> patchList = new List<long>();
            if (patches != null && patches.Length > 0)
            {
                Dictionary<long, string> patchFileName = new Dictionary<long, string>();
                // 整理出升级文件顺序
                foreach (PatchInfo patch in patches)
                {
                    try
                    {
                        long num = long.Parse(patch.SN);
                        // The dictionary maps each serial number back to its file name, because
                        // only the numbers are sorted below.
                        patchFileName.Add(num, patch.FileName);
                        patchList.Add(num);
                    }
                    catch (Exception ex)
                    {
                        string error = ex.Message;
                    }
                }

                // Sorting the numbers as longs gives numeric order, so "10" comes after "9", which
                // a string sort would reverse.
                patchList.Sort();
                if (patchList.Count > 0)
                {
                    for (int i = 0; i < patchList.Count; i++)
                    {
                        // Every number in patchList was added together with its dictionary entry,
                        // so this lookup always finds a key.
                        patchFiles.Add(patchFileName[patchList[i]]);
                    }
                }
            }
            return patchFiles.ToArray();
        }

        /// <summary>
        /// Returns a run of "=" characters of the given length; zero or a negative length gives an
        /// empty string.
        /// </summary>
        public static string  GetSplitLine(int length)
        {
            string result = "";
            if (length > 0)
            {
                for (int i = 0; i < length; i++)
                {
                    result = result + "=";
                }
            }
            return result;
        }

        /// <summary>
        /// Returns a run of spaces of the given length; zero or a negative length gives an empty
        /// string.
        /// </summary>
        public static string GetSpace(int length)
        {
            string result = "";
            if (length > 0)
            {
                for (int i = 0; i < length; i++)
                {
                    result = result + " ";
                }
            }
            return result;
        }

        /// <summary>
        /// Returns true when the path ends with any suffix listed in UpdateCommFile.UPDATE_FILES,
        /// compared case-insensitively; an empty path is always false.
        /// </summary>
        public static bool IsUpdateFile(string filePath)
        {
            if (filePath != "")
            {
                foreach (string str in UpdateCommFile.UPDATE_FILES)
                {
                    // Both sides are lowercased, so a path ending in "SETUP.DLL" matches a listed
                    // "setup.dll".
                    if (filePath.ToLower().EndsWith(str.ToLower()))
                    {
                        return true;
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// Sorts packages by VNUM ascending in place: the sorted copy is written back into the same
        /// list object, so the caller's reference stays valid, and ArrangeUsablePackage relies on
        /// this order to find the highest VNUM at the last index.
        /// </summary>
        public static void SortPackagesByVersion(ref List<PackInfo> packs)
        {
            // OrderBy is stable, so packages with equal VNUM keep their original relative order.
            List<PackInfo> infos = packs.OrderBy(a => a.VNUM).ToList();
            packs.Clear();
            packs.AddRange(infos);
        }
    }
}
