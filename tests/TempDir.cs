/*
 * Gives each test its own uniquely named folder under the system temp path, created on
 * construction and deleted recursively on dispose; File writes text at a relative path, creating
 * any missing subfolders, and returns the full path.
 */
using System;
using System.IO;

namespace UpgradeCollector.Tests
{
    /// <summary>A temporary folder that is deleted with the test.</summary>
    public sealed class TempDir : IDisposable
    {
        public string Path { get; } = System.IO.Path.Combine(System.IO.Path.GetTempPath(), "uc-" + Guid.NewGuid().ToString("N"));

        public TempDir()
        {
            Directory.CreateDirectory(Path);
        }

        public string File(string relative, string text = "")
        {
            string file = System.IO.Path.Combine(Path, relative);
            Directory.CreateDirectory(System.IO.Path.GetDirectoryName(file));
            System.IO.File.WriteAllText(file, text);
            return file;
        }

        public void Dispose()
        {
            if (Directory.Exists(Path))
            {
                Directory.Delete(Path, true);
            }
        }
    }
}
