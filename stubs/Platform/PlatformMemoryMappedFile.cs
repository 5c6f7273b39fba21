// Stand-in for the phone platform layer, which is not part of this repository: a memory-mapped file
// on System.IO.MemoryMappedFiles.
using System.IO;
using System.IO.MemoryMappedFiles;
using Brimeto.Ems.Bsi.Platform;

namespace Brimeto.Ems.Platform
{
    /// <summary>
    /// Deletes its file on Dispose when it was made with a path to clean up.
    /// </summary>
    internal class PlatformMemoryMappedFile : IMemoryMappedFile
    {
        private readonly MemoryMappedFile file;
        private readonly MemoryMappedFileAccess access;
        private readonly string pathToClean;

        public PlatformMemoryMappedFile(MemoryMappedFile file, MemoryMappedFileAccess access, string pathToClean)
        {
            this.file = file;
            this.access = access;
            this.pathToClean = pathToClean;
        }

        public Stream CreateViewStream()
        {
            return file.CreateViewStream(0, 0, access);
        }

        public void Dispose()
        {
            file.Dispose();
            if (pathToClean != null)
            {
                File.Delete(pathToClean);
            }
        }
    }
}
