/*
 * Brings stored settings and materials in line with the running version at start-up.
 * UpgradeStoredSettingsForNewVersion reads the version saved with the settings and then runs a
 * chain of independent guarded steps. Each step compares that version with a fixed threshold, so
 * one call can run several steps, in source order. The steps change sheet sub-sheet quantities,
 * localization, the rotation mode, optimizer stages, material defaults and data paths through the
 * injected settings and repositories, and they may open a prompt or a defaults dialog. The
 * language check near the end has no version guard and runs on every call.
 */
using System;
using System.Linq;
using LorlaLia.Dialog.Interfaces;
using LorlaLia.Domain.Materials.Interfaces;
using LorlaLia.EventAggregation;
using LorlaLia.Interfaces;
using LorlaLia.Languages;
using LorlaLia.Optimize.Interfaces;
using LorlaLia.Presentation.Settings;
using LorlaLia.Languages.Properties;
using Microsoft.Practices.Prism.Events;

namespace LorlaLia.Services
{
    public class UpgradeVersionSettingsService : IUpgradeVersionSettingsService
    {
        private readonly LorlaLia.Settings.Interfaces.Entity.ISettingsMiscWrapper _settingsMiscWrapper;
        private readonly LorlaLia.Settings.Interfaces.ISettingsOptimizer _settingsOptimizer;
        private readonly IEventAggregator _eventAggregator;
        private readonly IPromptDialog _promptDialog;
        private readonly LorlaLia.Settings.Interfaces.ISettingsLocalization _settingsLocalization;
        private readonly LorlaLia.Settings.Interfaces.IInputItemPanelSettings _inputItemPanelSettings;
        private readonly PanelItemDefaultsViewModelFactory _panelItemDefaultsViewModelFactory;
        private readonly IVersion _version;
        private readonly ISheetMaterialRepository _sheetMaterialRepository;
        private readonly IMaterials<ISheetMaterial> _sheetMaterials;
        private readonly IHardwareMaterialRepository _hardwareMaterialsRepository;
        private readonly IMaterials<IHardwareMaterial> _hardwareMaterials;
        private readonly IEdgingMaterialRepository _edgingMaterialsRepository;
        private readonly IMaterials<IEdgingMaterial> _edgingMaterials;
        private readonly ILanguageFactory _languageFactory;
        private readonly LorlaLia.Infrastructure.Interfaces.ILorlaLiaEnvironment _environment;
        private readonly LorlaLia.Settings.Interfaces.Entity.ISettingsLocationWrapper _settingsLocationWrapper;
        private readonly LorlaLia.FileSystem.Interfaces.ILorlaLiaFileSystem _lorlaLiaFileSystem;

        public UpgradeVersionSettingsService(
            LorlaLia.Settings.Interfaces.Entity.ISettingsMiscWrapper settingsMiscWrapper,
            LorlaLia.Settings.Interfaces.ISettingsOptimizer settingsOptimizer,
            IPromptDialog promptDialog,
            LorlaLia.Settings.Interfaces.ISettingsLocalization settingsLocalization,
            LorlaLia.Settings.Interfaces.IInputItemPanelSettings inputItemPanelSettings,
            PanelItemDefaultsViewModelFactory panelItemDefaultsViewModelFactory, 
            IVersion version, 
            ISheetMaterialRepository sheetMaterialRepository, 
            IMaterials<ISheetMaterial> sheetMaterials,
            IMaterials<IHardwareMaterial> hardwareMaterials,
            IHardwareMaterialRepository hardwareMaterialRepository,
            IEdgingMaterialRepository edgingMaterialRepository, 
            IMaterials<IEdgingMaterial> edgingMaterials, 
            IEventAggregator eventAggregator,
            ILanguageFactory languageFactory,
            LorlaLia.Infrastructure.Interfaces.ILorlaLiaEnvironment environment, 
            LorlaLia.Settings.Interfaces.Entity.ISettingsLocationWrapper settingsLocationWrapper,
            LorlaLia.FileSystem.Interfaces.ILorlaLiaFileSystem lorlaLiaFileSystem)
        {
            _eventAggregator = eventAggregator;
            _languageFactory = languageFactory;
            _environment = environment;
            _settingsLocationWrapper = settingsLocationWrapper;
            _lorlaLiaFileSystem = lorlaLiaFileSystem;
            _version = version;
            _sheetMaterialRepository = sheetMaterialRepository;
            _sheetMaterials = sheetMaterials;
            _hardwareMaterials = hardwareMaterials;
            _hardwareMaterialsRepository = hardwareMaterialRepository;
            _edgingMaterialsRepository = edgingMaterialRepository;
            _edgingMaterials = edgingMaterials;
            _panelItemDefaultsViewModelFactory = panelItemDefaultsViewModelFactory;
            _settingsMiscWrapper = settingsMiscWrapper;
            _settingsOptimizer = settingsOptimizer;
            _promptDialog = promptDialog;
            _settingsLocalization = settingsLocalization;
            _inputItemPanelSettings = inputItemPanelSettings;
        }

        public void UpgradeStoredSettingsForNewVersion()
        {
            // Settings with no recorded version count as already at the running version, so only
            // steps whose threshold is at or above that version take effect. A non-empty stored
            // value that is not in dotted numeric form makes the Version constructor throw.
            Version userSettingsAreAtVersion = new Version(GetVersionFromSettingsWasSetLast());
            var version3100 = new Version("3.1.0.0");
            var version3200 = new Version("3.2.0.0");
            var version3300 = new Version("3.3.0.0");
            var version3400 = new Version("3.4.0.0");
            var version3480 = new Version("3.4.8.0");
            var version3490 = new Version("3.4.9.0");
            var version3495 = new Version("3.4.9.5");
            var version3500 = new Version("3.5.0.0");
            if (userSettingsAreAtVersion < version3495)
            {
                foreach (var sheetMaterial in _sheetMaterials)
                {
                    // A material without sub-sheets has nothing to convert and keeps its flag.
                    if(!sheetMaterial.SubSheets.Any())
                        continue;

                    // The flag has to come from the first sub-sheet before the loop below rewrites
                    // the quantities. If the first quantity is 3, the flag becomes false; if it is
                    // 0 or -2, it becomes true. After the loop, every sub-sheet whose quantity was
                    // not zero holds -1, and zeros stay zero.
                    sheetMaterial.UseAnyAvailableSubSheets = sheetMaterial.SubSheets.First().Quantity <= 0;

                    foreach (var subSheet in sheetMaterial.SubSheets.Where(s => s.Quantity != 0))
                    {
                        subSheet.SetQuantity(-1);
                    }
                }
            }
            if (userSettingsAreAtVersion <= version3400)
            {
                _settingsLocalization.MeasurementType = LorlaLia.Measurements.Interfaces.MeasurementTypes.InchesBase32;
            }
            if (userSettingsAreAtVersion < version3100)
            {
                ResetLanguageToDefault();
            }
            if (userSettingsAreAtVersion <= version3200)
            {
                // Only users whose pieces always rotate are prompted, and the callback passed in
                // moves them to the default rotation, where pieces rotate only without grain.
                if (_inputItemPanelSettings.PieceRotationType == (int)LorlaLia.Optimize.Interfaces.CanRotateOptions.Yes)
                {
                    _promptDialog.PromptYesNo(Resources.LorlaLiaHasBeenUpdated, Resources.DefaultButtonsHaveBeenModified, DisplayInterlockArrowButtonsInsteadOf_UserCanRotate);
                }
            }
            if (userSettingsAreAtVersion < version3300)
            {
                // A stage count of zero from older settings is raised to one; any other value is
                // left as it is.
                if (_settingsOptimizer.OptimizationNoStages == 0)
                {
                    _settingsOptimizer.OptimizationNoStages = 1;
                }
            }
            if (userSettingsAreAtVersion <= version3490 && userSettingsAreAtVersion >= version3480)
            {
                _panelItemDefaultsViewModelFactory.ShowDialog();
            }
            // Each repository is given its matching in-memory material collection, the same
            // collections the sub-sheet step above has already changed.
            if (userSettingsAreAtVersion <= version3490)
            {
                _sheetMaterialRepository.UpdateFromDefaults(_sheetMaterials);
                _hardwareMaterialsRepository.UpdateFromDefaults(_hardwareMaterials);
                _edgingMaterialsRepository.UpdateFromDefaults(_edgingMaterials);
            }
            // Because this check has no version guard, a stored "en-US" is handled on every start.
            // The code publishes the language whose Value is "en-US-tb/gb", or clears the language
            // when the factory offers no such entry.
            if (_settingsLocalization.Language == "en-US")
            {
                var englishLanguage = _languageFactory.GetAvailableLanguages().FirstOrDefault(x => x.Value == "en-US-tb/gb");
                if (englishLanguage != null)
                {
                    _eventAggregator.GetEvent<ChangeLanguageEvent>().Publish(englishLanguage);
                }
                else
                {
                    ResetLanguageToDefault();
                }
            }
            // Each path is rewritten only when it still equals the exact old location built under
            // CommonApplicationData, so paths the user has changed stay as they are. The settings
            // file location and the start-up settings location are moved together.
            if (userSettingsAreAtVersion <= version3500)
            {
                var oldDataLocation = _lorlaLiaFileSystem.CombinePath(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), "LorlaLia");
                if (_settingsMiscWrapper.DataLocation == oldDataLocation)
                {
                    _settingsMiscWrapper.DataLocation = _environment.DefaultApplicationDataPath;
                }
                var oldSettingsFileLocation = _lorlaLiaFileSystem.CombinePath(oldDataLocation, @"UserSettings.mxc");

                if (_settingsLocationWrapper.CustomSettingsFileLocation == oldSettingsFileLocation)
                {
                    _settingsLocationWrapper.CustomSettingsFileLocation = _environment.ApplicationSettingsPath;
                    _settingsLocationWrapper.CustomSettingsLocationApplicationStart = _environment.ApplicationSettingsPath;
                }
            }
        }

        /// <summary>
        /// Clears the stored language. It is used for pre-3.1 settings and when the language lookup
        /// finds nothing.
        /// </summary>
        private void ResetLanguageToDefault()
        {
            _settingsLocalization.Language = null;
        }

        /// <summary>
        /// Returns the stored version text, or the running version's text when nothing is stored.
        /// </summary>
        private string GetVersionFromSettingsWasSetLast()
        {
            return string.IsNullOrEmpty(_settingsMiscWrapper.VersionOfLorlaLiaWhenSettingsWereSetLast)
                       ? _version.ToString()
                       : _settingsMiscWrapper.VersionOfLorlaLiaWhenSettingsWereSetLast;
        }

        /// <summary>
        /// This is the callback handed to the yes/no prompt for the rotation-type change.
        /// </summary>
        private void DisplayInterlockArrowButtonsInsteadOf_UserCanRotate()
        {
            _inputItemPanelSettings.PieceRotationType = (int)LorlaLia.Optimize.Interfaces.CanRotateOptions.IfNoGrain;
        }
    }
}
