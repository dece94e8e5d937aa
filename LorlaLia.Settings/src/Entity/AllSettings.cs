/*
 * Bundles fourteen separate settings objects into one IAllSettings, so callers can reach any
 * settings group through a single injected object. The constructor takes every group as an
 * argument and stores it in a readonly field. Each property returns its field unchanged, so
 * callers get back the same instances that were handed in, and nothing can swap them after
 * construction. Because the references are shared, a change made through one of these properties
 * is seen by every other holder of that settings object.
 */
using LorlaLia.Infrastructure.OptimizationRenderSettings.Interfaces;
using LorlaLia.Settings.Interfaces;
using LorlaLia.Settings.Interfaces.Entity;

namespace LorlaLia.Settings.Entity
{
    public class AllSettings : IAllSettings
    {
        /// <summary>
        /// Readonly fields are set once in the constructor and never reassigned, which keeps each
        /// property returning the same object.
        /// </summary>
        private readonly ISettingsMiscWrapper _settingsMuscWrapper;
        private readonly ISettingsOptimizer _settingsOptimizer; 
        private readonly ISettingsOptimizationRender _settingsOptimizationRender;
        private readonly ISettingsInputItems _settingsInputItems;
        private readonly ISettingsJobDefaults _settingsJobDefaults;
        private readonly ISettingsJobClient _settingsJobClient;
        private readonly ISettingsExportDiagram _settingsExportDiagram;
        private readonly ISettingsCsv _settingsCsv;
        private readonly ISettingsTax _settingsTax;
        private readonly ISettingsSummary _settingsSummary;

        private readonly ISettingsCompany _settingsCompany;
        private readonly ISettingsDelivery _settingsDelivery;
        private readonly ISettingsUser _settingsUser;
        private readonly ISettingsLastRememberedPath _settingsLastRememberedPath;

        /// <summary>
        /// Parameters are matched to fields by name, not by position, so the assignment order below
        /// can change freely. No argument is checked for null, so a null argument is stored and
        /// later returned by its property as null.
        /// </summary>
        public AllSettings(ISettingsMiscWrapper settingsMiscWrapper, ISettingsOptimizer settingsOptimizer,
            ISettingsOptimizationRender settingsOptimizationRender, ISettingsInputItems settingsInputItems, 
            ISettingsJobDefaults settingsJobDefaults, ISettingsJobClient settingsJobClient,
            ISettingsExportDiagram settingsExportDiagram, ISettingsCsv settingsCsv, ISettingsTax settingsTax, ISettingsCompany settingsCompany, ISettingsDelivery settingsDelivery, ISettingsUser settingsUser, ISettingsLastRememberedPath settingsLastRememberedPath, ISettingsSummary settingsSummary)
        {
            _settingsSummary = settingsSummary;
            _settingsDelivery = settingsDelivery;
            _settingsUser = settingsUser;
            // The settingsMiscWrapper argument is stored in _settingsMuscWrapper, the field that
            // the SettingsMiscWrapper property reads, so renaming either one means updating both.
            _settingsMuscWrapper = settingsMiscWrapper;
            _settingsOptimizer = settingsOptimizer;
            _settingsOptimizationRender = settingsOptimizationRender;
            _settingsInputItems = settingsInputItems;
            _settingsJobDefaults = settingsJobDefaults;
            _settingsJobClient = settingsJobClient;
            _settingsExportDiagram = settingsExportDiagram;
            _settingsCsv = settingsCsv;
            _settingsTax = settingsTax;
            _settingsCompany = settingsCompany;
            _settingsLastRememberedPath = settingsLastRememberedPath;
        }

        /// <summary>
        /// The expression-bodied getters behave the same as the block-bodied get accessors below:
        /// both just return the stored reference.
        /// </summary>
        public ISettingsDelivery SettingsDelivery => _settingsDelivery;

        public ISettingsLastRememberedPath SettingsLastRememberedPath => _settingsLastRememberedPath;

        public ISettingsMiscWrapper SettingsMiscWrapper
        {
            get { return _settingsMuscWrapper; }
        }

        public ISettingsCompany SettingsCompany
        {
            get { return _settingsCompany; }
        }

        public ISettingsOptimizer SettingsOptimizer
        {
            get { return _settingsOptimizer; }
        }

        public ISettingsOptimizationRender SettingsOptimizationRender
        {
            get { return _settingsOptimizationRender; }
        }

        public ISettingsInputItems SettingsInputItems
        {
            get { return _settingsInputItems; }
        }

        public ISettingsJobDefaults SettingsJobDefaults
        {
            get { return _settingsJobDefaults; }
        }

        public ISettingsJobClient SettingsJobClient
        {
            get { return _settingsJobClient; }
        }

        public ISettingsExportDiagram SettingsExportDiagram
        {
            get { return _settingsExportDiagram; }
        }

        public ISettingsCsv SettingsCsv
        {
            get { return _settingsCsv; }
        }

        public ISettingsTax SettingsTax
        {
            get { return _settingsTax; }
        }

        public ISettingsSummary SettingsSummary => _settingsSummary;

        public ISettingsUser SettingsUser => _settingsUser;
    }
}
