/*
 * File access through an interface: open a stream, test whether a file exists, read a whole text
 * file.
 */
using System.IO;

namespace Brimeto.Ems.Bsi.Files
{
    public interface ICommonIOFile
    {
        Stream FileOpen(string path, FileMode mode, FileAccess access, FileShare share);

        bool FileExists(string path);

        string FileReadAllText(string path);
    }
}
