using System;
using System.IO;
using Xunit;

// PlatBase is static and the framework's files are relative to the working directory, so the
// tests run one after another.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Brimeto.Ems.Tests
{
    /// <summary>
    /// An empty working directory of its own for a test, with the framework reset before and after.
    /// </summary>
    internal sealed class FrameworkFolder : IDisposable
    {
        private readonly string previous = Directory.GetCurrentDirectory();

        public FrameworkFolder(bool start = true)
        {
            PlatBase.Reset();
            Path = Directory.CreateTempSubdirectory("brimeto-ems-").FullName;
            Directory.SetCurrentDirectory(Path);
            if (start)
            {
                PlatBase.StartWithAssemblies(new[] { "Brimeto.Ems" });
            }
        }

        public string Path { get; private set; }

        public void Dispose()
        {
            PlatBase.Reset();
            Directory.SetCurrentDirectory(previous);
            Directory.Delete(Path, true);
        }
    }
}
