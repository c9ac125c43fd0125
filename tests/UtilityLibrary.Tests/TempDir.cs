using System;
using System.IO;
using Xunit;

// Some tests change the current folder or the process-wide log4net setup: run them one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace UtilityLibrary.Tests
{
    /// <summary>A fresh folder under the temp path, deleted on Dispose.</summary>
    public sealed class TempDir : IDisposable
    {
        public string Path { get; } = System.IO.Path.Combine(System.IO.Path.GetTempPath(), "utillib-" + Guid.NewGuid().ToString("N"));

        public TempDir() { Directory.CreateDirectory(Path); }

        public string File(string name) => System.IO.Path.Combine(Path, name);

        public void Dispose()
        {
            try { Directory.Delete(Path, true); } catch (IOException) { }
        }
    }
}
