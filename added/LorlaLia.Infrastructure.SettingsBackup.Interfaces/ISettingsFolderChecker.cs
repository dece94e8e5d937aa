namespace LorlaLia.Infrastructure.SettingsBackup.Interfaces
{
    public interface ISettingsFolderChecker
    {
        bool SettingsFolderExist();
    }
}
