/*
 * Scans a directory tree, turns the ZIP files it finds into PatchInfo records, sorts file
 * extensions into UpgradeFileType categories, lists files by suffix and extracts icons from
 * executables. The recursive walker getAllFilesInDirectory appends to the static filesList.
 * GetCurPathFileInfo and GetFileList each clear that list before walking and read it afterwards,
 * so it holds only the most recent walk's results. GetCurPathFileInfo then classifies each path
 * with GetFileType and keeps only those classified as UpgradeFile.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Runtime.InteropServices;
using UpgradeCollector.DataStruct;

namespace UpgradeCollector.Function
{
	public class InfoDetection
	{
		/// <summary>
		/// Shared by every walk and created by the static constructor before any method runs, so
		/// the public methods never see it null.
		/// </summary>
		private static List<string> filesList;

		[DllImport("shell32.dll", EntryPoint = "ExtractIconEx")]
		private static extern int ExtractIconEx(string lpszFile, int nIconIndex, IntPtr[] phiconLarge, IntPtr[] phiconSmall, int nIcons);

		/// <summary>
		/// Returns one PatchInfo for each file under path whose extension, upper-cased, is .ZIP.
		/// Other files, and any file whose processing throws, are left out. A missing directory
		/// gives an empty list.
		/// </summary>
		public static List<PatchInfo> GetCurPathFileInfo(string path)
		{
			List<PatchInfo> result = new List<PatchInfo>();
			InfoDetection.filesList.Clear();
			InfoDetection.getAllFilesInDirectory(path);
			if (InfoDetection.filesList.Count > 0)
			{
				foreach (string fileName in InfoDetection.filesList)
				{
					try
					{
						FileInfo filesInfo = new FileInfo(fileName);
						// The extension is upper-cased because GetFileType matches only upper-case
						// suffixes: "pkg.zip" gives ".ZIP" and so UpgradeFile.
						UpgradeFileType fileType = InfoDetection.GetFileType(filesInfo.Extension.ToUpper());
						if (filesInfo != null && filesInfo.Exists && fileType == UpgradeFileType.UpgradeFile)
						{
							FileVersionInfo versionInfo = FileVersionInfo.GetVersionInfo(fileName);
							PatchInfo patchInfo = new PatchInfo(true);
							patchInfo.FileType = fileType;
							patchInfo.FileName = filesInfo.Name;
							patchInfo.FilePath = versionInfo.FileName;
							patchInfo.FileSize = filesInfo.Length;
							// SN and ReleaseTime both come from the last write time; SN is that
							// time as text, in year-month-day hour:minute:second form.
							patchInfo.SN = filesInfo.LastWriteTime.ToString("yyyy-MM-dd HH:mm:ss");
							patchInfo.Version = versionInfo.ProductVersion;
							patchInfo.Note = "";
							patchInfo.ReleaseTime = filesInfo.LastWriteTime;
							patchInfo.SHA1 = DataValidation.GetSHA1HashFromFile(versionInfo.FileName, true);
							result.Add(patchInfo);
						}
					}
					catch (Exception)
					{
					}
				}
				InfoDetection.filesList.Clear();
			}
			return result;
		}

		/// <summary>
		/// Walks depth-first, adding a subdirectory's files where that subdirectory appears in
		/// GetFileSystemInfos order; a path that is not an existing directory adds nothing.
		/// </summary>
		private static void getAllFilesInDirectory(string path)
		{
			if (Directory.Exists(path))
			{
				DirectoryInfo directoryInfo = new DirectoryInfo(path);
				FileSystemInfo[] fileSystemInfos = directoryInfo.GetFileSystemInfos();
				foreach (FileSystemInfo fileSystemInfo in fileSystemInfos)
				{
					if (fileSystemInfo is DirectoryInfo)
					{
						InfoDetection.getAllFilesInDirectory(fileSystemInfo.FullName);
					}
					else
					{
						InfoDetection.filesList.Add(fileSystemInfo.FullName);
					}
				}
			}
		}

		public static string[] GetFileList(string path)
		{
			InfoDetection.filesList.Clear();
			InfoDetection.getAllFilesInDirectory(path);
			return InfoDetection.filesList.ToArray();
		}

		/// <summary>
		/// Looks only at the top level of path, not at subdirectories. The suffix is compared
		/// exactly with the upper-cased extension, so ".ZIP" matches "a.zip" but ".zip" matches
		/// nothing.
		/// </summary>
		public static string[] GetFilesBySuffix(string path, string suffix)
		{
			List<string> list = new List<string>();
			if (Directory.Exists(path))
			{
				DirectoryInfo directoryInfo = new DirectoryInfo(path);
				FileSystemInfo[] fileSystemInfos = directoryInfo.GetFileSystemInfos();
				foreach (FileSystemInfo fileSystemInfo in fileSystemInfos)
				{
					if (!(fileSystemInfo is DirectoryInfo) && fileSystemInfo.Extension.ToUpper() == suffix)
					{
						list.Add(fileSystemInfo.FullName);
					}
				}
			}
			return list.ToArray();
		}

		/// <summary>
		/// Expects an upper-case extension with its leading dot; any suffix not listed, such as
		/// ".zip" in lower case, gives OtherFile.
		/// </summary>
		public static UpgradeFileType GetFileType(string suffix)
		{
			UpgradeFileType result = UpgradeFileType.ExecuteFile;
			switch (suffix)
			{
			case ".ALF":
			case ".ARX":
			case ".EXE":
			case ".BAT":
			case ".BMP":
			case ".CFG":
			case ".CUR":
				result = UpgradeFileType.ConfigFile;
				break;
			case ".DAT":
			case ".DB":
			case ".DBS":
			case ".DCU":
			case ".DLL":
			case ".DOC":
			case ".DOCX":
			case ".MIX":
				result = UpgradeFileType.DataFile;
				break;
			case ".DSFX":
			case "<document suffix>":
			case ".BIN":
			case ".JPG":
			case ".HTM":
			case ".HTML":
				result = UpgradeFileType.DocumentFile;
				break;
			case ".FCM":
				result = UpgradeFileType.LibraryFile;
				break;
			case ".LIB":
			case ".LNK":
				result = UpgradeFileType.ExecuteFile;
				break;
			case ".EXP":
				result = UpgradeFileType.DataFile;
				break;
			case ".ZIP":
				result = UpgradeFileType.UpgradeFile;
				break;
			default:
				result = UpgradeFileType.OtherFile;
				break;
			}
			return result;
		}

		/// <summary>
		/// Returns Icon objects wrapping the large native icon handles of appPath, or null if
		/// extraction throws.
		/// </summary>
		public static Icon[] GetExeFileImage(string appPath)
		{
			try
			{
				// With index -1 and null arrays, ExtractIconEx returns only the icon count, which
				// sizes the arrays for the second call, starting at index 0.
				int iconCount = InfoDetection.ExtractIconEx(appPath, -1, null, null, 0);
				IntPtr[] largeIcons = new IntPtr[iconCount];
				IntPtr[] smallIcons = new IntPtr[iconCount];
				InfoDetection.ExtractIconEx(appPath, 0, largeIcons, smallIcons, iconCount);
				List<Icon> list = new List<Icon>();
				for (int i = 0; i < iconCount; i++)
				{
					// Only the large icon handles are wrapped. The small handles in smallIcons are
					// extracted but not returned.
					list.Add(Icon.FromHandle(largeIcons[i]));
				}
				return list.ToArray();
			}
			catch (Exception ex)
			{
				string message = ex.Message;
			}
			return null;
		}

		static InfoDetection()
		{
			InfoDetection.filesList = new List<string>();
		}
	}
}
