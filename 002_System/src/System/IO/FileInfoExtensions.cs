/*
 * Computes MD5 hashes of files and ensures a file's parent directory exists. GetMD5 streams files
 * larger than 10 MiB (10,485,760 bytes) and reads smaller ones whole; both paths return the same
 * 16-byte hash.
 */
using System.IO;
using System.Security.Cryptography;

namespace System.IO
{
    public static class FileInfoExtensions
    {
        public static byte[] GetMD5ForLargeFile(this FileInfo fi)
        {
            // Streams the file rather than loading it whole, with read access only, so read-only
            // and write-locked files can be hashed.
            using (MD5 md5 = new MD5CryptoServiceProvider())
            using (FileStream fs = new FileStream(fi.FullName, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
            {
                return md5.ComputeHash(fs);
            }
        }

        public static byte[] GetMD5ForSmallFile(this FileInfo fi)
        {
            using (MD5CryptoServiceProvider provider = new MD5CryptoServiceProvider())
                return provider.ComputeHash(File.ReadAllBytes(fi.FullName));
        }

        public static byte[] GetMD5(this FileInfo fi)
        {
            // fi.Length is cached by FileInfo from its first read or last Refresh, and it throws
            // FileNotFoundException when the file does not exist.
            if (fi.Length > 10 * 1024 * 1024)
                return fi.GetMD5ForLargeFile();
            else
                return fi.GetMD5ForSmallFile();
        }

        public static FileInfo MakeDirectories(this FileInfo fi)
        {
            // DirectoryInfo.Create also makes any missing intermediate directories, and returning
            // fi lets calls chain straight into creating the file.
            if (!fi.Directory.Exists)
                fi.Directory.Create();
            return fi;
        }
    }
}
