// Stand-in for the phone platform layer, which is not part of this repository: files through System.IO.
using System.Composition;
using System.IO;
using Brimeto.Ems.Bsi.Files;

namespace Brimeto.Ems.Platform
{
    [Export(typeof(ICommonIOFile))]
    public class CommonIOFile : ICommonIOFile
    {
        public Stream FileOpen(string path, FileMode mode, FileAccess access, FileShare share)
        {
            return new FileStream(path, mode, access, share);
        }

        public bool FileExists(string path)
        {
            return File.Exists(path);
        }

        public string FileReadAllText(string path)
        {
            return File.ReadAllText(path);
        }
    }
}
