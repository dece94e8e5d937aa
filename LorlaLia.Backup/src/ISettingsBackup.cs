namespace LorlaLia.Backup
{
    public interface ISettingsBackup
    {
        void Execute();
    }
}
