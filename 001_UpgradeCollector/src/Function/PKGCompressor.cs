/*
 * Creates ZIP archives from a single file or a folder tree, extracts archives to disk and provides
 * path and folder-size helpers, using SharpZipLib. A lazily created singleton holds only the
 * compression level, which SetCompressLevel changes and the ZipOutputStream-based methods read.
 * Folder archiving walks the tree with GetAllFilenamesFromFolder and names each entry with
 * GetRelativePath. The KeepSrcDirName variant instead walks with addDirectoryToFile inside a
 * ZipFile update. Both extraction paths check each target with IsInsideFolder and skip entries
 * that would land outside the output folder.
 */
using ICSharpCode.SharpZipLib.Core;
using ICSharpCode.SharpZipLib.Zip;
using ICSharpCode.SharpZipLib.Zip.Compression.Streams;
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Threading;

namespace UpgradeCollector.Function
{
	public class PKGCompressor
	{
		/// <summary>
		/// Created on first access of Instance; it holds nothing but _compressLevel.
		/// </summary>
		private static PKGCompressor _instance;

		/// <summary>
		/// Deflate level passed to ZipOutputStream.SetLevel; it starts at 6, and SharpZipLib takes
		/// 0 (store only) to 9 (best).
		/// </summary>
		private int _compressLevel;

		public static PKGCompressor Instance
		{
			get
			{
				if (PKGCompressor._instance == null)
				{
					PKGCompressor._instance = new PKGCompressor();
				}
				return PKGCompressor._instance;
			}
		}

		private PKGCompressor()
		{
			this._compressLevel = 6;
		}

		/// <summary>
		/// Affects only archives created after the call by GenerateZipFile and
		/// GenerateZipFileFromFolder; the ZipFile path in GenerateZipFileFromFolderKeepSrcDirName
		/// does not read this level.
		/// </summary>
		public static void SetCompressLevel(int level)
		{
			PKGCompressor.Instance._compressLevel = level;
		}

		/// <summary>
		/// Writes a one-entry archive named by the bare file name, so no directories are stored;
		/// File.Create overwrites an existing zipedFilename.
		/// </summary>
		public static void GenerateZipFile(string fileToZip, string zipedFilename)
		{
			using (FileStream fileStream = File.Create(zipedFilename))
			{
				using (ZipOutputStream zipOutputStream = new ZipOutputStream(fileStream))
				{
					zipOutputStream.SetLevel(PKGCompressor.Instance._compressLevel);
					FileInfo fileInfo = new FileInfo(fileToZip);
					ZipEntry entry = new ZipEntry(Path.GetFileName(fileToZip))
					{
						DateTime = fileInfo.LastWriteTime,
						Size = fileInfo.Length
					};
					zipOutputStream.PutNextEntry(entry);
					byte[] buffer = new byte[4096];
					using (FileStream sourceStream = File.OpenRead(fileToZip))
					{
						StreamUtils.Copy(sourceStream, zipOutputStream, buffer);
					}
					zipOutputStream.CloseEntry();
					// Clearing IsStreamOwner keeps Close from closing fileStream, which the outer
					// using block disposes afterwards.
					zipOutputStream.IsStreamOwner = false;
					zipOutputStream.Finish();
					zipOutputStream.Close();
				}
			}
		}

		/// <summary>
		/// Entry names are file paths with folderToZip removed: folder "D:\pkg" and file
		/// "D:\pkg\bin\a.dll" give "\bin\a.dll". folderToZip must be a full path written the way
		/// FullName writes it, or GetRelativePath throws. zipedFilename is skipped only when its
		/// text equals a walked path exactly.
		/// </summary>
		public static void GenerateZipFileFromFolder(string folderToZip, string zipedFilename)
		{
			using (FileStream fileStream = File.Create(zipedFilename))
			{
				using (ZipOutputStream zipOutputStream = new ZipOutputStream(fileStream))
				{
					zipOutputStream.SetLevel(PKGCompressor.Instance._compressLevel);
					List<string> allFilenamesFromFolder = PKGCompressor.GetAllFilenamesFromFolder(folderToZip);
					int count = allFilenamesFromFolder.Count;
					for (int i = 0; i < count; i++)
					{
						string fileName = allFilenamesFromFolder[i];
						if (!fileName.Equals(zipedFilename))
						{
							FileInfo fileInfo = new FileInfo(fileName);
							// Converting slashes makes the folder text comparable with the walked
							// names, which GetAllFilenamesFromFolder converts the same way.
							folderToZip = PKGCompressor.TranslateBackSlash(folderToZip);
							ZipEntry entry = new ZipEntry(PKGCompressor.GetRelativePath(folderToZip, fileName))
							{
								DateTime = fileInfo.LastWriteTime,
								Size = fileInfo.Length
							};
							zipOutputStream.PutNextEntry(entry);
							using (FileStream sourceStream = File.OpenRead(fileName))
							{
								byte[] buffer = new byte[4096];
								StreamUtils.Copy(sourceStream, zipOutputStream, buffer);
							}
							zipOutputStream.CloseEntry();
						}
					}
					zipOutputStream.IsStreamOwner = false;
					zipOutputStream.Finish();
					zipOutputStream.Close();
				}
			}
		}

		/// <summary>
		/// Adds dir and everything beneath it, naming each entry by the text after basicpath. dir
		/// itself gets a directory entry only when that remainder is non-empty.
		/// </summary>
		private static void addDirectoryToFile(ZipFile zf, string basicpath, string dir)
		{
			string entryName = dir.Substring(basicpath.Length);
			if (entryName.Length > 0)
			{
				zf.AddDirectory(entryName);
			}
			string[] files = Directory.GetFiles(dir);
			foreach (string file in files)
			{
				entryName = file.Substring(basicpath.Length);
				zf.Add(file, entryName);
			}
			string[] directories = Directory.GetDirectories(dir);
			foreach (string subDir in directories)
			{
				PKGCompressor.addDirectoryToFile(zf, basicpath, subDir);
			}
		}

		public static bool GenerateZipFileFromFolderKeepSrcDirName(string folderToZip, string zipedFilename)
		{
			try
			{
				using (ZipFile zipFile = ZipFile.Create(zipedFilename))
				{
					// BeginUpdate must come before the adds; CommitUpdate writes them to the file,
					// and the using block then closes the archive.
					zipFile.BeginUpdate();
					// basicpath is folderToZip up to its last backslash, so entries keep the
					// folder's own name: "D:\out\pkg" gives basicpath "D:\out" and entry
					// "\pkg\a.txt". A path with no backslash makes Substring throw, and the method
					// returns false.
					PKGCompressor.addDirectoryToFile(zipFile, folderToZip.Substring(0, folderToZip.LastIndexOf('\\')), folderToZip);
					zipFile.CommitUpdate();
				}
			}
			catch (Exception ex)
			{
				Console.WriteLine(ex.ToString());
				return false;
			}
			return true;
		}

		/// <summary>
		/// Strips the root prefix using a case-sensitive text comparison. The result keeps the
		/// separator that follows the root: root "C:\a" and "C:\a\b.txt" give "\b.txt". Throws if
		/// filename is shorter than rootFolder or does not start with it.
		/// </summary>
		public static string GetRelativePath(string rootFolder, string filename)
		{
			if (filename.Length < rootFolder.Length)
			{
				throw new Exception(string.Format("文件名[{0}]包含的路径[{1}]超出根目录下的路径", filename, rootFolder));
			}
			if (!filename.StartsWith(rootFolder))
			{
				throw new Exception(string.Format("文件名[{0}]不包含根目录路径[{1}]", filename, rootFolder));
			}
			return filename.Remove(0, rootFolder.Length);
		}

		public static string TranslateBackSlash(string originalPath)
		{
			originalPath = originalPath.Replace("/", "\\");
			return originalPath;
		}

		/// <summary>
		/// Throws DirectoryNotFoundException for a missing folder rather than returning an empty
		/// list.
		/// </summary>
		public static List<string> GetAllFilenamesFromFolder(string rootFolder)
		{
			if (!Directory.Exists(rootFolder))
			{
				throw new DirectoryNotFoundException(string.Format("Directory not found : [{0}]", rootFolder));
			}
			return PKGCompressor.GetAllFilenamesFromFolder(new DirectoryInfo(rootFolder));
		}

		/// <summary>
		/// Depth-first: the files of every subdirectory come before root's own files. Each is a
		/// full path with forward slashes turned into backslashes.
		/// </summary>
		public static List<string> GetAllFilenamesFromFolder(DirectoryInfo root)
		{
			List<string> list = new List<string>();
			DirectoryInfo[] directories = root.GetDirectories();
			int count = directories.Length;
			if (count != 0)
			{
				int i = 0;
				while (true)
				{
					if (i >= count)
					{
						break;
					}
					DirectoryInfo directoryInfo = directories[i];
					list.AddRange(PKGCompressor.GetAllFilenamesFromFolder(directoryInfo));
					i++;
				}
			}
			FileInfo[] files = root.GetFiles();
			count = files.Length;
			if (count != 0)
			{
				int i = 0;
				while (true)
				{
					if (i >= count)
					{
						break;
					}
					FileInfo fileInfo = files[i];
					list.Add(PKGCompressor.TranslateBackSlash(fileInfo.FullName));
					i++;
				}
			}
			return list;
		}

		/// <summary>
		/// Sums the file lengths of the whole tree recursively; an empty tree gives 0. Throws for a
		/// missing folder.
		/// </summary>
		public static long GetFolderSize(string folderPath)
		{
			if (!Directory.Exists(folderPath))
			{
				throw new DirectoryNotFoundException(string.Format("Directory not found : [{0}]", folderPath));
			}
			long size = 0L;
			DirectoryInfo directoryInfo = new DirectoryInfo(folderPath);
			DirectoryInfo[] directories = directoryInfo.GetDirectories();
			int count = directories.Length;
			if (count != 0)
			{
				int i = 0;
				while (true)
				{
					if (i >= count)
					{
						break;
					}
					string fullName = directories[i].FullName;
					size += PKGCompressor.GetFolderSize(fullName);
					i++;
				}
			}
			FileInfo[] files = directoryInfo.GetFiles();
			count = files.Length;
			if (count != 0)
			{
				int i = 0;
				while (true)
				{
					if (i >= count)
					{
						break;
					}
					FileInfo fileInfo = files[i];
					size += fileInfo.Length;
					i++;
				}
			}
			return size;
		}

		/// <summary>
		/// Extracts into the directory part of savePath, not into savePath itself: "D:\out\x" and
		/// "D:\out\" both extract into "D:\out\". An existing file with an entry's name is deleted
		/// and rewritten.
		/// </summary>
		public static void UnzipFile(string zipFile, string savePath)
		{
			string directoryName = Path.GetDirectoryName(savePath);
			if (!Directory.Exists(directoryName))
			{
				Directory.CreateDirectory(directoryName);
			}
			if (!directoryName.EndsWith("\\"))
			{
				directoryName += "\\";
			}
			using (ZipInputStream zipInputStream = new ZipInputStream(File.OpenRead(zipFile)))
			{
				ZipEntry nextEntry;
				while ((nextEntry = zipInputStream.GetNextEntry()) != null)
				{
					string entryDir = string.Empty;
					string name = nextEntry.Name;
					if (!string.IsNullOrEmpty(name))
					{
						// Rebuilds the entry's subfolders under the output folder; an entry named
						// only "dir/" has an empty file name, so it just creates the folder.
						entryDir = Path.GetDirectoryName(name) + "\\";
					}
					string fileName = Path.GetFileName(name);
					// Entries whose resolved path leaves directoryName, such as names containing
					// "..", are skipped.
					if (!PKGCompressor.IsInsideFolder(directoryName, directoryName + entryDir + fileName))
					{
						continue;
					}
					if (!Directory.Exists(directoryName + entryDir))
					{
						Directory.CreateDirectory(directoryName + entryDir);
					}
					if (!string.IsNullOrEmpty(fileName))
					{
						if (File.Exists(directoryName + entryDir + fileName))
						{
							File.Delete(directoryName + entryDir + fileName);
						}
						using (FileStream fileStream = File.Create(directoryName + entryDir + fileName))
						{
							byte[] buffer = new byte[2048];
							// Copy reads only the current entry's data, because ZipInputStream
							// stops reading at the end of the entry chosen by GetNextEntry.
							StreamUtils.Copy(zipInputStream, fileStream, buffer);
							fileStream.Close();
						}
					}
				}
				zipInputStream.Close();
			}
		}

		/// <summary>
		/// Extracts next to the archive: the output folder is path up to its last forward slash, so
		/// path must use '/' or Substring throws. DefaultCodePage is static, so setting it to UTF-8
		/// also affects later zip work in the process.
		/// </summary>
		public static void UnzipFile(string path)
		{
			int entryCount = 0;
			int sleepInterval = 1;
			ZipConstants.DefaultCodePage = Encoding.UTF8.CodePage;
			string outputPath = path.Substring(0, path.LastIndexOf('/'));
			ZipEntry zipEntry = null;
			using (ZipInputStream zipInputStream = new ZipInputStream(File.OpenRead(path)))
			{
				while ((zipEntry = zipInputStream.GetNextEntry()) != null)
				{
					PKGCompressor.unzipEntry(zipEntry, zipInputStream, outputPath);
					entryCount++;
					// With sleepInterval set to 1, the method sleeps 20 ms after every entry.
					if (entryCount % sleepInterval == 0)
					{
						Thread.Sleep(20);
					}
				}
			}
		}

		/// <summary>
		/// Joins the entry name to outputPath with a backslash and ignores names that resolve
		/// outside outputPath. A name ending in '/' becomes a directory; any other name becomes a
		/// file, with its parent folders created as needed.
		/// </summary>
		private static void unzipEntry(ZipEntry theEntry, ZipInputStream zipStream, string outputPath)
		{
			if (!string.IsNullOrEmpty(theEntry.Name))
			{
				string entryPath = outputPath + "\\" + theEntry.Name;
				if (!PKGCompressor.IsInsideFolder(outputPath, entryPath))
				{
					return;
				}
				if (PKGCompressor.IsDirectory(entryPath))
				{
					if (!Directory.Exists(entryPath))
					{
						Directory.CreateDirectory(entryPath);
					}
				}
				else
				{
					if (File.Exists(entryPath))
					{
						File.Delete(entryPath);
					}
					string directoryName = Path.GetDirectoryName(entryPath);
					if (!Directory.Exists(directoryName))
					{
						Directory.CreateDirectory(directoryName);
					}
					using (FileStream fileStream = File.Create(entryPath))
					{
						byte[] buffer = new byte[2048];
						StreamUtils.Copy(zipStream, fileStream, buffer);
					}
				}
			}
		}

		/// <summary>
		/// The trailing backslash stops a sibling such as "D:\out2" from matching base "D:\out".
		/// GetFullPath resolves "..", so "D:\out\..\x.txt" becomes "D:\x.txt" and gives false. The
		/// comparison ignores case, and paths that GetFullPath rejects also give false.
		/// </summary>
		private static bool IsInsideFolder(string baseFolder, string target)
		{
			try
			{
				string basePath = Path.GetFullPath(baseFolder.EndsWith("\\") ? baseFolder : baseFolder + "\\");
				string fullPath = Path.GetFullPath(target);
				return fullPath.StartsWith(basePath, StringComparison.OrdinalIgnoreCase);
			}
			catch (Exception)
			{
				return false;
			}
		}

		/// <summary>
		/// Callers pass only non-empty paths; zip directory entries are named with a trailing '/'.
		/// </summary>
		private static bool IsDirectory(string tmpPath)
		{
			return tmpPath[tmpPath.Length - 1] == '/';
		}
	}
}
