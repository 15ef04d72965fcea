/*
 * Writes a patch list describing upgrade files and supplies file-system helpers: directory
 * creation, copying, deletion, path checks by pattern and free-space lookup. CreatePatchInfoFile
 * fills PatchList in a fixed order: master header, software entry, one numbered entry per upgrade
 * file, then the patch collection. It reads the software name and upgrade root from
 * UpdateInfoSys.Instance, so those must be set first. The copy helpers recurse through
 * CopyDirectory and CopyFile and stop at the first failure, leaving already copied files in place.
 */
using System;
using System.Collections.Generic;
using UpgradeCollector.DataStruct;
using UpgradeCollector.DataStruct.Patch;
using System.Windows.Forms;
using System.IO;
using System.Text.RegularExpressions;


namespace UpgradeCollector.Function
{
    public class GenFileProcess
    {
        /// <summary>
        /// A null list writes nothing; an empty list, or one with no UpgradeFile entries, still
        /// produces the header, the software entry and an empty patch collection.
        /// </summary>
        public static void CreatePatchInfoFile(string filepath, List<PatchInfo> patchInfos)
        {
            if (patchInfos == null)
            {
                return;
            }
            FileInfo packFile = new FileInfo(filepath);
            if (!Directory.Exists(packFile.Directory.ToString()))
            {
                Directory.CreateDirectory(packFile.Directory.ToString());
            }

            PatchList list = new PatchList(filepath);
            list.masterInfo.attribute["companyName"] = "Eltavel Com";
            list.masterInfo.attribute["creationTime"] = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
            list.AddBaseMasterInfo();
            list.AddElementInfo(list.header);

            list.wareInfo.value = UpdateInfoSys.Instance.CurwareName;
            list.AddSorftwareInfo();
            list.AddElementInfo(list.sorftware);


            if (patchInfos.Count > 0)
            {
                // Counts only entries of type UpgradeFile, so the numbers passed to
                // AddPatchFileInfo run 1, 2, 3 without gaps even when other file types are
                // skipped.
                int i = 0;
                foreach (PatchInfo patchInfo in patchInfos)
                {
                    if (patchInfo.FileType == UpgradeFileType.UpgradeFile)
                    {
                        list.InitPatchFileInfo();
                        list.patchInfo.value = patchInfo.FileName;
                        list.patchInfo.attribute["deviceVersion"] = patchInfo.Version;
                        list.patchInfo.attribute["deviceSN"] = patchInfo.SN;
                        list.patchInfo.attribute["fileSize"] = patchInfo.FileSize.ToString();
                        list.patchInfo.attribute["installPath"] = patchInfo.FilePath.Remove(0,UpdateInfoSys.Instance.UpgradeRootUrl.Length).Replace(@"\","/");
                        list.patchInfo.attribute["fileTime"] = patchInfo.ReleaseTime.ToString("yyyy-MM-dd HH:mm:ss");
                        list.patchInfo.attribute["sha1"] = patchInfo.SHA1;
                        list.patchNote.value = patchInfo.Note;

                        i++;

                        list.AddPatchFileInfo(i);

                        list.AddPatchFile((ParentNode)list.PatchFile.Clone());
                    }
                }
            }
            list.AddElementComponent(list.patchs);
        }

        /// <summary>
        /// Creates each missing level of a backslash-separated path in turn, so "C:\a\b" checks
        /// "C:\a" and then "C:\a\b". A path with no backslash creates nothing, and the return value
        /// reports whether dir exists afterwards.
        /// </summary>
        public static bool CreateDir(string dir)
        {
            if (!Directory.Exists(dir))
            {
                string[] dirList = dir.Split('\\');
                if (dirList.Length > 1)
                {
                    string path = dirList[0];
                    for (int i = 1; i < dirList.Length; i++)
                    {
                        path = path + @"\" + dirList[i];
                        if (!Directory.Exists(path))
                        {
                            Directory.CreateDirectory(path);
                        }
                    }
                }
            }
            return Directory.Exists(dir);
        }

        /// <summary>
        /// A directory lands in a subfolder named after the source, so "C:\src\pkg" copied into
        /// "D:\out" yields "D:\out\pkg". Anything else is treated as a single file and copied
        /// straight into destDir.
        /// </summary>
        public static bool CopyFilesToDirKeepSrcDirName(string srcPath, string destDir)
        {
            if (Directory.Exists(srcPath))
            {
                DirectoryInfo dir = new DirectoryInfo(srcPath);
                if (!CopyDirectory(srcPath, destDir + @"\" + dir.Name))
                {
                    return false;
                }
            }
            else
            {
                if (!CopyFile(srcPath, destDir))
                {
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Unlike the static variant, a source directory's contents go directly into destDir
        /// without an added subfolder.
        /// </summary>
        public bool CopyFilesToDir(string srcPath, string destDir)
        {
            if (Directory.Exists(srcPath))
            {
                if (!CopyDirectory(srcPath, destDir))
                {
                    return false;
                }
            }
            else
            {
                if (!CopyFile(srcPath, destDir))
                {
                    return false;
                }
            }
            return true;
        }

        public static bool CopyDirectory(string srcDir, string destDir)
        {
            DirectoryInfo srcInfo = new DirectoryInfo(srcDir);
            DirectoryInfo destInfo = new DirectoryInfo(destDir);
            // A destination inside the source is refused so the copy cannot recurse into its own
            // output; both paths end in a separator, so "C:\a" still allows "C:\ab".
            if ((destInfo.FullName.TrimEnd('\\', '/') + Path.DirectorySeparatorChar).StartsWith(srcInfo.FullName.TrimEnd('\\', '/') + Path.DirectorySeparatorChar, StringComparison.CurrentCultureIgnoreCase))
            {
                return false;
            }
            if (!srcInfo.Exists)
            {
                return false;
            }
            else
            {
                if (!destInfo.Exists)
                {
                    destInfo.Create();
                }
                // Files are copied before subdirectories. The first failure returns false at once,
                // so part of the tree may already be copied.
                FileInfo[] files = srcInfo.GetFiles();
                for(int i=0;i< files.Length;i++)
                {
                    if (!CopyFile(files[i].FullName, destInfo.FullName))
                    {
                        return false;
                    }
                }
                DirectoryInfo[] dirs = srcInfo.GetDirectories();
                for (int i = 0; i < dirs.Length; i++)
                {
                    if (!CopyDirectory(dirs[i].FullName, destInfo.FullName + @"\" + dirs[i].Name))
                    {
                        return false;
                    }
                }
            }
            return true;
        }

        /// <summary>
        /// Returns false only when the source file is missing. The destination folder is created on
        /// demand, and an existing file of the same name is overwritten.
        /// </summary>
        public static bool CopyFile(string srcFile, string destDir)
        {
            DirectoryInfo destInfo = new DirectoryInfo(destDir);
            string srcFileName = Path.GetFileName(srcFile);
            if (!File.Exists(srcFile))
            {
                return false;
            }
            if (!destInfo.Exists)
            {
                destInfo.Create();
            }
            File.Copy(srcFile, destInfo.FullName + @"\" + srcFileName, true);
            return true;
        }

        /// <summary>
        /// Deletes files and empties subfolders depth-first, so the non-recursive Directory.Delete
        /// finds the folder empty. Any I/O exception reaches the caller, and a missing folder
        /// counts as success.
        /// </summary>
        public static bool DeleteFolder(string dir)
        {
            if (Directory.Exists(dir)) 
            {
                foreach (string d in Directory.GetFileSystemEntries(dir))
                {
                    if (File.Exists(d))
                    {
                        File.Delete(d); 
                    }
                    else
                    {
                        if (!DeleteFolder(d))
                        {
                            return false;
                        }
                    }
                }
                Directory.Delete(dir); 
            }
            return true;
        }
        /// <summary>
        /// Walks the folder like DeleteFolder, but catches any exception and reports it as false,
        /// possibly after some entries were already removed.
        /// </summary>
        public static bool TryDeleteFolder(string dir)
        {
            try
            {
                if (Directory.Exists(dir)) //如果存在这个文件夹删除之 
                {
                    foreach (string d in Directory.GetFileSystemEntries(dir))
                    {
                        if (File.Exists(d))
                        {
                            File.Delete(d); //直接删除其中的文件 
                        }
                        else
                        {
                            if (!TryDeleteFolder(d))
                            {
                                return false;
                            }
                        }
                    }
                    Directory.Delete(dir, true); //删除已空文件夹 
                }

                return true;
            }
            catch (Exception err)
            {
                String strErr = err.Message;
                return false;
            }
        }

        //判断路径的合法性
        public static bool IsValidPath(string path)
        {
            // Accepts a drive letter, then one or more backslash segments without / : * ? < > |,
            // then a final extension without dots, as in "C:\dir\file.txt". Paths without an
            // extension fail.
            Regex r = new Regex(@"^([a-zA-Z]:)(\\[^\/\:\*\?\<\>\|]+)+(\.[^\/\:\*\?\<\>\|\.]+)$");//正则表达式，如果为false 则文件名不合法

            return r.Match(path).Success;//开始匹配正则表达式

        }

        //判断文件名是否有效
        public static bool IsValidFileName(string fileName)
        {
            // Has the same shape as IsValidPath, but requires a dot-free name part right before
            // the extension; "C:\a\b.txt" matches.
            Regex r = new Regex(@"^([a-zA-Z]:)(\\[^\/\:\*\?\<\>\|]+)([^\\\/\:\*\?\<\>\|\.]+)(\.[^\/\:\*\?\<\>\|\.]+)$");//正则表达式，如果为false 则文件名不合法

            return r.Match(fileName).Success;//开始匹配正则表达式
        }

        /// <summary>
        /// Takes a bare drive letter and appends ":\" to compare with DriveInfo.Name, so "D"
        /// matches "D:\"; the == comparison is case-sensitive. Returns 0 when no drive matches or
        /// any exception occurs, so 0 does not tell a full disk from a missing one.
        /// </summary>
        public static long GetHardDiskFreeSpace(string str_HardDiskName)
        {
            long freeSpace = 0;
            try
            {
                str_HardDiskName = str_HardDiskName + @":\";
                System.IO.DriveInfo[] drives = System.IO.DriveInfo.GetDrives();
                foreach (System.IO.DriveInfo drive in drives)
                {
                    if (drive.Name == str_HardDiskName)
                    {
                        freeSpace = drive.TotalFreeSpace;
                    }
                }
            }
            catch (Exception)
            {
                freeSpace = 0;
            }
            return freeSpace;
        }
    }
}
