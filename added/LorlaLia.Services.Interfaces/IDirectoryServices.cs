namespace LorlaLia.Services.Interfaces
{
    public interface IDirectoryServices
    {
        bool EnsureDirectoryExists(string path);
        bool EnsureFileParentDirectoryExists(string fileName);
        bool IsDirectoryWritable(string path);
    }
}
