namespace LorlaLia.Infrastructure.SettingsBackup.Interfaces
{
    public interface IBackupFolderNameGenerator
    {
        string Generate();
        string GetMostRecentlyGeneratedName();
        void SaveBackedupNameToFile(string directoryName);
    }
}
