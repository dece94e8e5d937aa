namespace LorlaLia.Backup
{
    using LorlaLia.DateTime.Interfaces;
    using LorlaLia.FileSystem.Interfaces;
    using LorlaLia.Infrastructure.Interfaces;
    using LorlaLia.Services.Interfaces;

    /// <summary>
    /// Keeps a timestamped copy of the settings file in a "Previous" folder beside it.
    /// </summary>
    public class SettingsBackup : ISettingsBackup
    {
        private readonly IDirectoryServices directoryServices;

        private readonly ILorlaLiaFileSystem lorlaLiaFileSystem;

        private readonly ILorlaLiaEnvironment lorlaLiaEnvironment;

        private readonly ILorlaLiaDateTime lorlaLiaDateTime;

        public SettingsBackup(IDirectoryServices directoryServices, ILorlaLiaFileSystem lorlaLiaFileSystem, ILorlaLiaEnvironment lorlaLiaEnvironment, ILorlaLiaDateTime lorlaLiaDateTime)
        {
            this.directoryServices = directoryServices;
            this.lorlaLiaFileSystem = lorlaLiaFileSystem;
            this.lorlaLiaEnvironment = lorlaLiaEnvironment;
            this.lorlaLiaDateTime = lorlaLiaDateTime;
        }

        public void Execute()
        {
            var applicationSettingsDirectoryName = this.lorlaLiaFileSystem.GetDirectoryName(this.lorlaLiaEnvironment.ApplicationSettingsPath);
            var olderSettingsFolder = this.lorlaLiaFileSystem.CombinePath(applicationSettingsDirectoryName, @"Previous");
            // The folder must exist before copying into it; the returned flag is not checked.
            this.directoryServices.EnsureDirectoryExists(olderSettingsFolder);
            // Each run gets a new file name from the current timestamp; two runs with the same
            // stamp overwrite one another.
            var backupLocation = this.lorlaLiaFileSystem.CombinePath(olderSettingsFolder, this.lorlaLiaDateTime.GetDateTimeStampNow() + ".xml");
            this.lorlaLiaFileSystem.CopyFile(this.lorlaLiaEnvironment.ApplicationSettingsPath, backupLocation, true);
        }
    }
}
