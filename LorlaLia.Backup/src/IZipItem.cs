namespace LorlaLia.Backup
{
    public interface IZipItem
    {
        string FileOrDirectoryName { get; }

        string DirectoryPathInArchive { get; }
    }
}
