namespace LorlaLia.FileLockDetection.Interfaces
{
    public interface IFileLockedDetectorNotifier
    {
        bool IsFileLocked(string file);
        void EnsureFileIsNotLocked(string file, string context);
    }
}
