/*
 * Entry point of a small Windows Forms tool that identifies the installed software, shows it in a
 * panel, and on request collects upgrade packages into a patch list. Start must run first: it
 * fills the shared UpdateInfoSys instance that Main's window and Collect both read. Collect
 * rescans the upgrade root, stores the result back into that instance, writes the list file there
 * and returns a text summary.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using UpgradeCollector.Controls.Component;
using UpgradeCollector.DataStruct;
using UpgradeCollector.Function;

namespace UpgradeCollector
{
    static class Program
    {
        /// <summary>
        /// 程序入口：参数1为软件安装目录，参数2为升级根目录(默认均为程序所在目录)
        /// </summary>
        [STAThread]
        static void Main(string[] args)
        {
            // With no arguments both folders are the program's own; with one, the upgrade root
            // defaults to the software folder.
            string appPath = args.Length > 0 ? args[0] : Application.StartupPath;
            string rootPath = args.Length > 1 ? args[1] : appPath;
            if (!Start(appPath, rootPath))
            {
                MessageBox.Show("未在目录中找到软件(.exe): " + appPath);
                return;
            }

            Application.EnableVisualStyles();
            WareStatus status = UpdateInfoSys.Instance.CurStatus;
            WareTitle wareTitle = new WareTitle();
            wareTitle.SetTitle(UpdateInfoSys.Instance.CurwareName);
            wareTitle.Location = new Point(10, 10);

            Icon[] icons = InfoDetection.GetExeFileImage(Path.Combine(appPath, status.ProcessName + ".exe"));
            WarePanel warePanel = new WarePanel();
            warePanel.Location = new Point(10, 40);
            warePanel.setWareInfo(UpdateInfoSys.Instance.CurwareName, status.MajorVersion + "." + status.SecondVersion,
                UpdateInfoSys.Instance.WareDescription, icons != null && icons.Length > 0 ? icons[0].ToBitmap() : null, status.ProcessName);
            // The id passed by the panel is ignored; each click rescans the root and rewrites the
            // list.
            warePanel.showWareDownLoadPnl = id => MessageBox.Show(Collect());

            ContainerPanel containerPanel = new ContainerPanel();
            containerPanel.Dock = DockStyle.Fill;
            containerPanel.Controls.Add(wareTitle);
            containerPanel.Controls.Add(warePanel);

            Form form = new Form();
            form.Text = "UpgradeCollector";
            form.ClientSize = new Size(500, 160);
            form.Controls.Add(containerPanel);
            Application.Run(form);
        }

        /// <summary>
        /// 设置升级根目录并识别安装目录中的软件
        /// </summary>
        internal static bool Start(string appPath, string rootPath)
        {
            // Exactly one trailing separator is kept because Collect appends the list file name by
            // plain concatenation; a path with or without a final separator ends with exactly one.
            UpdateInfoSys.Instance.UpgradeRootUrl = Path.GetFullPath(rootPath).TrimEnd(Path.DirectorySeparatorChar) + Path.DirectorySeparatorChar;
            return InfoArrange.CheckCurrentSoftwareInfo(appPath);
        }

        /// <summary>
        /// 收集升级包，写补丁列表，返回汇总信息
        /// </summary>
        internal static string Collect()
        {
            string rootUrl = UpdateInfoSys.Instance.UpgradeRootUrl;
            // PatchInfos is replaced, not merged, so the summary reflects only the current scan.
            UpdateInfoSys.Instance.PatchInfos = InfoDetection.GetCurPathFileInfo(rootUrl);
            List<PatchInfo> patches = UpdateInfoSys.Instance.PatchInfos;
            GenFileProcess.CreatePatchInfoFile(rootUrl + UpdateCommFile.UPDATE_FILES[0], patches);
            WareStatus status = UpdateInfoSys.Instance.CurStatus;
            return InfoArrange.GetArrangeUpdateInfo(status.MajorVersion, status.SecondVersion, InfoArrange.GetLastVersionInfo(patches),
                InfoArrange.GetUpgradeFileSummarySize(patches), InfoArrange.GetUpgradeNoteInfos(patches));
        }
    }
}
