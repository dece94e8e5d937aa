namespace LorlaLia.Core.Interfaces
{
    /// <summary>
    /// Zips the program's data, with the settings file, into an archive the user picks.
    /// </summary>
    public interface IBackupService
    {
        bool BackupData();
    }
}
