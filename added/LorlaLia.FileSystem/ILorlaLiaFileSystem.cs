using System.Collections.Generic;
using System.IO;

namespace LorlaLia.FileSystem.Interfaces
{
    public interface ILorlaLiaFileSystem
    {
        string CombinePath(string path1, string path2);
        void CopyFile(string sourceFileName, string destFileName, bool overwrite);
        void CreateDirectory(string path);
        Stream CreateFile(string path, int bufferSize, FileOptions options);
        bool DirectoryExists(string path);
        bool FileExists(string path);
        string GetDirectoryName(string path);
        Stream GetFileStream(string path, FileMode mode, FileAccess access, FileShare share);
        IEnumerable<string> GetFiles(string path);
        IEnumerable<string> GetFiles(string path, string searchPattern);
    }
}
