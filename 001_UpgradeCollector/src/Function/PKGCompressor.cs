using ICSharpCode.SharpZipLib.Core;
using ICSharpCode.SharpZipLib.Zip;
using ICSharpCode.SharpZipLib.Zip.Compression.Streams;
using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.CompilerServices;
using System.Text;
using System.Threading;

namespace UpgradeCollector.Function
{
	/// <summary>
	/// Lazily created singleton that holds the zip compression level. Creation is not locked, so it
	/// is not thread-safe.
	/// </summary>
	public class PKGCompressor
	{
		private static PKGCompressor _instance;

		private int _compressLevel;

		public static PKGCompressor Instance
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				bool flag = PKGCompressor._instance == null;
				if (flag)
				{
					PKGCompressor._instance = new PKGCompressor();
				}
				return PKGCompressor._instance;
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private PKGCompressor()
		{
			// Default level is 6 on SharpZipLib's scale of 0 to 9.
			this._compressLevel = 6;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static void SetCompressLevel(int level)
		{
			PKGCompressor.Instance._compressLevel = level;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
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
					using (FileStream fileStream2 = File.OpenRead(fileToZip))
					{
						StreamUtils.Copy(fileStream2, zipOutputStream, buffer);
					}
					zipOutputStream.CloseEntry();
					// Turning off stream ownership keeps Close from closing fileStream. The outer
					// using block disposes it instead.
					zipOutputStream.IsStreamOwner = false;
					zipOutputStream.Finish();
					zipOutputStream.Close();
				}
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static void GenerateZipFileFromFolder(string folderToZip, string zipedFilename)
		{
			try
			{
				using (FileStream fileStream = File.Create(zipedFilename))
				{
					using (ZipOutputStream zipOutputStream = new ZipOutputStream(fileStream))
					{
						zipOutputStream.SetLevel(PKGCompressor.Instance._compressLevel);
						// The file list uses backslashes, so folderToZip is normalised the same
						// way below, letting GetRelativePath match by prefix.
						List<string> allFilenamesFromFolder = PKGCompressor.GetAllFilenamesFromFolder(folderToZip);
						int count = allFilenamesFromFolder.Count;
						for (int i = 0; i < count; i++)
						{
							string text = allFilenamesFromFolder[i];
							// Skips the output archive itself when it lies inside the folder being
							// zipped. This only works when both paths are written the same way,
							// since the comparison is an exact string match.
							bool flag = !text.Equals(zipedFilename);
							if (flag)
							{
								FileInfo fileInfo = new FileInfo(text);
								folderToZip = PKGCompressor.TranslateBackSlash(folderToZip);
								// The entry name is the path below folderToZip and keeps its
								// leading separator. For example, root C:\a and file C:\a\b\c.txt
								// give \b\c.txt.
								ZipEntry entry = new ZipEntry(PKGCompressor.GetRelativePath(folderToZip, text))
								{
									DateTime = fileInfo.LastWriteTime,
									Size = fileInfo.Length
								};
								zipOutputStream.PutNextEntry(entry);
								using (FileStream fileStream2 = File.OpenRead(text))
								{
									byte[] buffer = new byte[4096];
									StreamUtils.Copy(fileStream2, zipOutputStream, buffer);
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
			catch (Exception ex)
			{
				string message = ex.Message;
				throw;
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private static void addDirectoryToFile(ZipFile zf, string basicpath, string dir)
		{
			// Entry names are taken relative to basicpath, so entries include the top folder's own
			// name.
			string text = dir.Substring(basicpath.Length);
			bool flag = text.Length > 0;
			if (flag)
			{
				zf.AddDirectory(text);
			}
			string[] files = Directory.GetFiles(dir);
			foreach (string text2 in files)
			{
				text = text2.Substring(basicpath.Length);
				zf.Add(text2, text);
			}
			string[] directories = Directory.GetDirectories(dir);
			foreach (string text3 in directories)
			{
				PKGCompressor.addDirectoryToFile(zf, basicpath, text3);
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static bool GenerateZipFileFromFolder1(string folderToZip, string zipedFilename)
		{
			try
			{
				using (ZipFile zipFile = ZipFile.Create(zipedFilename))
				{
					zipFile.BeginUpdate();
					// The base is the parent of folderToZip, so the archive's root entry is the folder
					// itself. folderToZip must contain a backslash, otherwise Substring(0, -1) throws
					// and the method returns false.
					PKGCompressor.addDirectoryToFile(zipFile, folderToZip.Substring(0, folderToZip.LastIndexOf('\\')), folderToZip);
					zipFile.CommitUpdate();
					zipFile.Close();
				}
			}
			catch (Exception ex)
			{
				Console.WriteLine(ex.ToString());
				return false;
			}
			return true;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static string GetRelativePath(string rootFolder, string filename)
		{
			// Both checks are case-sensitive and ordinal-culture prefix tests. A path that differs
			// only in case or slash style is rejected.
			bool flag = filename.Length < rootFolder.Length;
			if (flag)
			{
				throw new Exception(string.Format("文件名[{0}]包含的路径[{1}]超出根目录下的路径", filename, rootFolder));
			}
			bool flag2 = !filename.StartsWith(rootFolder);
			if (flag2)
			{
				throw new Exception(string.Format("文件名[{0}]不包含根目录路径[{1}]", filename, rootFolder));
			}
			return filename.Remove(0, rootFolder.Length);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static string TranslateBackSlash(string originalPath)
		{
			originalPath = originalPath.Replace("/", "\\");
			return originalPath;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static List<string> GetAllFilenamesFromFolder(string rootFolder)
		{
			bool flag = !Directory.Exists(rootFolder);
			if (flag)
			{
				throw new DirectoryNotFoundException(string.Format("Directory not found : [{0}]", rootFolder));
			}
			return PKGCompressor.GetAllFilenamesFromFolder(new DirectoryInfo(rootFolder));
		}

		/// <summary>
		/// Recursion goes depth first: files in subfolders are listed before the files of root.
		/// Returned paths use backslashes.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static List<string> GetAllFilenamesFromFolder(DirectoryInfo root)
		{
			List<string> list = new List<string>();
			DirectoryInfo[] directories = root.GetDirectories();
			int num = directories.Length;
			bool flag = num != 0;
			if (flag)
			{
				int num2 = 0;
				while (true)
				{
					int num3 = num2;
					int num4 = num;
					bool flag2 = num3 >= num4;
					if (flag2)
					{
						break;
					}
					DirectoryInfo directoryInfo = directories[num2];
					list.AddRange(PKGCompressor.GetAllFilenamesFromFolder(directoryInfo));
					num2++;
				}
			}
			FileInfo[] files = root.GetFiles();
			num = files.Length;
			bool flag3 = num != 0;
			if (flag3)
			{
				int num5 = 0;
				while (true)
				{
					int num6 = num5;
					int num7 = num;
					bool flag4 = num6 >= num7;
					if (flag4)
					{
						break;
					}
					FileInfo fileInfo = files[num5];
					list.Add(PKGCompressor.TranslateBackSlash(fileInfo.FullName));
					num5++;
				}
			}
			return list;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static long GetFolderSize(string folderPath)
		{
			bool flag = !Directory.Exists(folderPath);
			if (flag)
			{
				throw new DirectoryNotFoundException(string.Format("Directory not found : [{0}]", folderPath));
			}
			long num = 0L;
			DirectoryInfo directoryInfo = new DirectoryInfo(folderPath);
			DirectoryInfo[] directories = directoryInfo.GetDirectories();
			int num2 = directories.Length;
			bool flag2 = num2 != 0;
			if (flag2)
			{
				int num3 = 0;
				while (true)
				{
					int num4 = num3;
					int num5 = num2;
					bool flag3 = num4 >= num5;
					if (flag3)
					{
						break;
					}
					string fullName = directories[num3].FullName;
					num += PKGCompressor.GetFolderSize(fullName);
					num3++;
				}
			}
			FileInfo[] files = directoryInfo.GetFiles();
			num2 = files.Length;
			bool flag4 = num2 != 0;
			if (flag4)
			{
				int num6 = 0;
				while (true)
				{
					int num7 = num6;
					int num8 = num2;
					bool flag5 = num7 >= num8;
					if (flag5)
					{
						break;
					}
					FileInfo fileInfo = files[num6];
					num += fileInfo.Length;
					num6++;
				}
			}
			return num;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static void UnzipFile(string zipFile, string savePath)
		{
			try
			{
				// Files are written into the parent folder of savePath, not into savePath itself.
				string directoryName = Path.GetDirectoryName(savePath);
				bool flag = !Directory.Exists(directoryName);
				if (flag)
				{
					Directory.CreateDirectory(directoryName);
				}
				bool flag2 = !directoryName.EndsWith("\\");
				if (flag2)
				{
					directoryName += "\\";
				}
				using (ZipInputStream zipInputStream = new ZipInputStream(File.OpenRead(zipFile)))
				{
					ZipEntry nextEntry;
					while ((nextEntry = zipInputStream.GetNextEntry()) != null)
					{
						string empty = string.Empty;
						string name = nextEntry.Name;
						bool flag3 = !string.IsNullOrEmpty(name);
						if (flag3)
						{
							// Because name is non-empty here, a root-level entry gives "\\". The
							// doubled separator still resolves inside directoryName.
							empty = Path.GetDirectoryName(name) + "\\";
						}
						string fileName = Path.GetFileName(name);
						// Entries whose resolved path would leave the destination folder, for
						// example through "..", are skipped.
						if (!PKGCompressor.IsInsideFolder(directoryName, directoryName + empty + fileName))
						{
							continue;
						}
						bool flag4 = !Directory.Exists(directoryName + empty);
						if (flag4)
						{
							Directory.CreateDirectory(directoryName + empty);
						}
						bool flag5 = !string.IsNullOrEmpty(fileName);
						if (flag5)
						{
							bool flag6 = File.Exists(directoryName + empty + fileName);
							if (flag6)
							{
								File.Delete(directoryName + empty + fileName);
							}
							using (FileStream fileStream = File.Create(directoryName + empty + fileName))
							{
								int num = 2048;
								byte[] array = new byte[2048];
								while (true)
								{
									num = zipInputStream.Read(array, 0, array.Length);
									bool flag7 = num <= 0;
									if (flag7)
									{
										break;
									}
									fileStream.Write(array, 0, num);
								}
								fileStream.Close();
							}
						}
					}
					zipInputStream.Close();
				}
			}
			catch (Exception ex)
			{
				string message = ex.Message;
				throw;
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static void UnzipFile(string path)
		{
			int num = 0;
			int num2 = 1;
			// This changes the default code page for all later SharpZipLib use in the process, not
			// just for this archive.
			ZipConstants.DefaultCodePage = Encoding.UTF8.CodePage;
			// The output folder is the part before the last '/'. A path that uses only backslashes
			// makes LastIndexOf return -1, and Substring then throws.
			string text = path.Substring(0, path.LastIndexOf('/'));
			ZipEntry zipEntry = null;
			using (ZipInputStream zipInputStream = new ZipInputStream(File.OpenRead(path)))
			{
				while ((zipEntry = zipInputStream.GetNextEntry()) != null)
				{
					PKGCompressor.unzipFile(zipEntry, zipInputStream, text);
					num++;
					// With num2 set to 1, the method sleeps 20 ms after every entry.
					bool flag = num % num2 == 0;
					if (flag)
					{
						Thread.Sleep(20);
					}
				}
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private static void unzipFile(ZipEntry theEntry, ZipInputStream zipStream, string outputPath)
		{
			try
			{
				bool flag = !string.IsNullOrEmpty(theEntry.Name);
				if (flag)
				{
					string text = outputPath;
					text = text + "\\" + theEntry.Name;
					if (!PKGCompressor.IsInsideFolder(outputPath, text))
					{
						return;
					}
					// Zip directory entries end with '/'. They are created as folders and carry no
					// data to copy.
					bool flag2 = PKGCompressor.IsDirectoy(text);
					if (flag2)
					{
						bool flag3 = !Directory.Exists(text);
						if (flag3)
						{
							Directory.CreateDirectory(text);
						}
					}
					else
					{
						FileStream fileStream = null;
						bool flag4 = File.Exists(text);
						if (flag4)
						{
							File.Delete(text);
						}
						string directoryName = Path.GetDirectoryName(text);
						bool flag5 = !Directory.Exists(directoryName);
						if (flag5)
						{
							Directory.CreateDirectory(directoryName);
						}
						using (fileStream = File.Create(text))
						{
							int num = 2048;
							byte[] array = new byte[2048];
							while (true)
							{
								num = zipStream.Read(array, 0, array.Length);
								bool flag6 = num <= 0;
								if (flag6)
								{
									break;
								}
								fileStream.Write(array, 0, num);
							}
							fileStream.Close();
						}
					}
				}
			}
			catch (Exception ex)
			{
				string message = ex.Message;
				throw;
			}
		}

		/// <summary>
		/// Resolves both paths and checks that target is under baseFolder. The trailing separator
		/// stops a sibling like C:\out2 from matching C:\out. Unresolvable paths count as outside.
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

		[MethodImpl(MethodImplOptions.NoInlining)]
		private static bool IsDirectoy(string tmpPath)
		{
			bool flag = tmpPath[tmpPath.Length - 1] == '/';
			return flag;
		}
	}
}
