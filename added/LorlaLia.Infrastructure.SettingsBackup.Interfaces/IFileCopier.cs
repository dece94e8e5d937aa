namespace LorlaLia.Infrastructure.SettingsBackup.Interfaces
{
    public interface IFileCopier
    {
        void CopyFiles(string source, string destination);
    }
}
