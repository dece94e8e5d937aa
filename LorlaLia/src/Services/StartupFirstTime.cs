/*
 * Runs the first-start wizard: it seeds language, theme and measurement defaults, asks whether the
 * user wants a quick or detailed setup, then shows each settings dialog of the chosen sequence in
 * turn. Both sequences are fixed lists of dialog calls built once in the constructor, so the order
 * of the dialogs is the order of the list entries. After the dialogs, default materials are
 * created and the first-run flag is cleared.
 */
using System;
using System.Collections.Generic;

using LorlaLia.Measurements.Interfaces;
using LorlaLia.Presentation.Settings;
using LorlaLia.Presentation.Settings.Startup;
using LorlaLia.Interfaces.Services;
using LorlaLia.Settings.Interfaces;
using LorlaLia.Settings.Interfaces.Entity;

namespace LorlaLia.Services
{
    public class StartupFirstTime : IStartupFirstTime, ISetupWizardDialogService
    {
        private readonly ISettingsMiscWrapper _settingsMiscWrapper;
        private readonly DefaultMaterialsCreator _defaultMaterialsCreator;
        /// <summary>
        /// Detailed sequence: the quick steps plus the theme, optimization time, trim, tax and
        /// panel item default dialogs, 13 in all.
        /// </summary>
        private readonly List<Action> _firstTimeAdvancedStartup;
        /// <summary>
        /// Quick sequence of eight dialogs, starting with language and ending with layout grouping.
        /// </summary>
        private readonly List<Action> _firstTimeQuickStartup;
        private readonly ISettingsLocalization _settingsLocalization;
        private readonly FirstTimeSettingsOptionSelectorViewModelDialogFactory _firstTimeSettingsOptionSelectorViewModelDialogFactory;

        public StartupFirstTime(ISettingsMiscWrapper settingsMiscWrapper, DefaultMaterialsCreator defaultMaterialsCreator,
                                StartupPromptDefaultLanguage promptDefaultLanguage, OptimizationMethodSelectorDialogFactory optimizationMethodSelectorDialogFactory,
                                OptimizationSettingsBladeThicknessSelectorDialogFactory optimizationSettingsBladeThicknessSelectorDialogFactory,
                                MeasurementSelectorViewDialogFactory measurementSelectorViewDialogFactory,
                                OptimizationSettingsWastageSelectorFactory optimizationSettingsWastageSelectorFactory,
                                OptimizationSettingsLayoutGroupingSelectorFactory optimizationSettingsLayoutGroupingSelectorFactory,
                                OptimizationSettingsTimeSelectorDialogFactory optimizationSettingsTimeSelectorDialogFactory,
                                OptimizationSettingsTrimSelectorFactory optimizationSettingsTrimSelectorFactory,
                                PanelItemDefaultsViewModelFactory panelItemDefaultsViewModelFactory,
                                FirstTimeSettingsOptionSelectorViewModelDialogFactory firstTimeSettingsOptionSelectorViewModelDialogFactory,
                                TaxSettingsSelectorFactory taxSettingsSelectorFactory,
                                ThemeSelectorViewModelDialogFactory themeSelectorViewModelDialogFactory,
                                ISettingsLocalization settingsLocalization,
                                IndustryTypesDialogFactory industryTypeDialogFactory,
                                CompanySizeDialogFactory companySizeDialogFactory)
        {
            _settingsMiscWrapper = settingsMiscWrapper;
            _defaultMaterialsCreator = defaultMaterialsCreator;
            _settingsLocalization = settingsLocalization;
            _firstTimeSettingsOptionSelectorViewModelDialogFactory = firstTimeSettingsOptionSelectorViewModelDialogFactory;

            // Method groups are bound to the injected objects here, so each step calls ShowDialog
            // on the same instance every time it runs.
            _firstTimeQuickStartup = new List<Action>
                                {
                                    promptDefaultLanguage.ShowDialog,
                                    industryTypeDialogFactory.ShowDialog,
                                    companySizeDialogFactory.ShowDialog,
                                    measurementSelectorViewDialogFactory.ShowDialog,
                                    optimizationMethodSelectorDialogFactory.ShowDialog,
                                    optimizationSettingsBladeThicknessSelectorDialogFactory.ShowDialog,
                                    optimizationSettingsWastageSelectorFactory.ShowDialog,
                                    optimizationSettingsLayoutGroupingSelectorFactory.ShowDialog
                                };

            _firstTimeAdvancedStartup = new List<Action>()
                                {
                                    promptDefaultLanguage.ShowDialog,
                                    industryTypeDialogFactory.ShowDialog,
                                    companySizeDialogFactory.ShowDialog,
                                    themeSelectorViewModelDialogFactory.ShowDialog,
                                    measurementSelectorViewDialogFactory.ShowDialog,
                                    optimizationMethodSelectorDialogFactory.ShowDialog,
                                    optimizationSettingsBladeThicknessSelectorDialogFactory.ShowDialog,
                                    optimizationSettingsWastageSelectorFactory.ShowDialog,
                                    optimizationSettingsTimeSelectorDialogFactory.ShowDialog,
                                    optimizationSettingsLayoutGroupingSelectorFactory.ShowDialog,
                                    optimizationSettingsTrimSelectorFactory.ShowDialog,
                                    taxSettingsSelectorFactory.ShowDialog,
                                    panelItemDefaultsViewModelFactory.ShowDialog
                                };
        }

        /// <summary>
        /// Defaults go in before the dialogs, so the dialogs start from Light, en-US and Inches,
        /// and any setting no dialog changes keeps those values. The flag is cleared last, so if a
        /// dialog or material creation throws, FirstTimeRun is never set to false here.
        /// </summary>
        public void FirstTimeStartupGetSettings()
        {
            SetDefaultSettings();
            PromptForConfigs();
            CreateDefaultMaterials();
            SetFirstTimeSettings();
        }

        /// <summary>
        /// The setup wizard of the settings menu: the same choice and dialog sequence, without
        /// the first-start defaults and materials. False when the choice is closed unconfirmed.
        /// </summary>
        public bool ShowDialog()
        {
            var firstTimeSettingsOptionSelectorViewModel = _firstTimeSettingsOptionSelectorViewModelDialogFactory.ShowDialog();
            if (!firstTimeSettingsOptionSelectorViewModel.DialogResult)
                return false;

            var steps = firstTimeSettingsOptionSelectorViewModel.IsDetailedSetup ? _firstTimeAdvancedStartup : _firstTimeQuickStartup;
            steps.ForEach(step => step());
            return true;
        }

        /// <summary>
        /// After a quick setup the theme stays Light, because the quick sequence has no theme
        /// dialog.
        /// </summary>
        private void SetDefaultSettings()
        {
            _settingsLocalization.Theme = "Light";
            _settingsLocalization.Language = "en-US";
            _settingsLocalization.MeasurementType = MeasurementTypes.InchesBase32;
        }

        private void CreateDefaultMaterials()
        {
            _defaultMaterialsCreator.CreateDefaultMaterials();
        }

        private void SetFirstTimeSettings()
        {
            _settingsMiscWrapper.FirstTimeRun = false;
        }

        private void PromptForConfigs()
        {
            // The returned view model's IsDetailedSetup chooses the sequence; when it is false the
            // quick list is used.
            var firstTimeSettingsOptionSelectorViewModel = _firstTimeSettingsOptionSelectorViewModelDialogFactory.ShowDialog();

            var steps = _firstTimeQuickStartup;

            if (firstTimeSettingsOptionSelectorViewModel.IsDetailedSetup)
            {
                steps = _firstTimeAdvancedStartup;
            }

            // Steps run one after another with no error handling, so an exception in one dialog
            // skips every later step and the rest of FirstTimeStartupGetSettings.
            foreach (var step in steps)
            {
                step();
            }
        }
    }
}
