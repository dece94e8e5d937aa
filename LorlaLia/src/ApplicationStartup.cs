using LorlaLia.Interfaces;
using LorlaLia.Interfaces.Services;
using LorlaLia.Settings.Interfaces;
using LorlaLia.Settings.Interfaces.Entity;

namespace LorlaLia
{
    /// <summary>
    /// The start-up steps before the main window: the settings are read (from a blank file made on
    /// the first start) and the program's folders logged, the first start asks for the user's
    /// settings and makes the default materials, invalid settings are asked for again, and the job's
    /// data is loaded. Stored settings and materials of an older version are brought up to date once
    /// the materials are loaded.
    /// </summary>
    public class ApplicationStartup : IApplicationStartup
    {
        private readonly ISettingsLocationRepositoryReader _settingsLocationRepositoryReader;
        private readonly ISettingsFileExistenceChecker _settingsFileExistenceChecker;
        private readonly ISettingsFileCreator _settingsFileCreator;
        private readonly ISettingsRepositoryReader _settingsRepositoryReader;
        private readonly ISettingsUpgrader _settingsUpgrader;
        private readonly ISettingsMiscWrapper _settingsMiscWrapper;
        private readonly IStartupFirstTime _startupFirstTime;
        private readonly IPromptIfNotValidatedStartupService _promptIfNotValidatedStartupService;
        private readonly IStartupService _startupService;
        private readonly IUpgradeVersionSettingsService _upgradeVersionSettingsService;
        private readonly AppEnviromentLogger _appEnviromentLogger;

        public ApplicationStartup(ISettingsLocationRepositoryReader settingsLocationRepositoryReader,
            ISettingsFileExistenceChecker settingsFileExistenceChecker, ISettingsFileCreator settingsFileCreator,
            ISettingsRepositoryReader settingsRepositoryReader, ISettingsUpgrader settingsUpgrader,
            ISettingsMiscWrapper settingsMiscWrapper, IStartupFirstTime startupFirstTime,
            IPromptIfNotValidatedStartupService promptIfNotValidatedStartupService, IStartupService startupService,
            IUpgradeVersionSettingsService upgradeVersionSettingsService, AppEnviromentLogger appEnviromentLogger)
        {
            _settingsLocationRepositoryReader = settingsLocationRepositoryReader;
            _settingsFileExistenceChecker = settingsFileExistenceChecker;
            _settingsFileCreator = settingsFileCreator;
            _settingsRepositoryReader = settingsRepositoryReader;
            _settingsUpgrader = settingsUpgrader;
            _settingsMiscWrapper = settingsMiscWrapper;
            _startupFirstTime = startupFirstTime;
            _promptIfNotValidatedStartupService = promptIfNotValidatedStartupService;
            _startupService = startupService;
            _upgradeVersionSettingsService = upgradeVersionSettingsService;
            _appEnviromentLogger = appEnviromentLogger;
        }

        public void Execute()
        {
            _settingsLocationRepositoryReader.Load();
            if (!_settingsFileExistenceChecker.Exists())
                _settingsFileCreator.CreateBlank();
            _settingsRepositoryReader.Load();
            _appEnviromentLogger.Log();
            _settingsUpgrader.EnsureLatestVersion();

            if (_settingsMiscWrapper.FirstTimeRun)
                _startupFirstTime.FirstTimeStartupGetSettings();
            _promptIfNotValidatedStartupService.Validate();

            _startupService.StartUpSettings();
            _upgradeVersionSettingsService.UpgradeStoredSettingsForNewVersion();
            _startupService.FinalizeStartUpSettings();
        }
    }
}
