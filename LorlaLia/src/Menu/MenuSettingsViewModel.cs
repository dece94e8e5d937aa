/*
 * Backs the settings menu: each command opens one settings dialog through an injected factory or
 * service, and three Prism events let other parts of the application open the general, print and
 * blade-thickness dialogs as well. Theme, language, currency, measurement and setup-wizard dialogs
 * are checked for an accepted result. Only an accepted result leads to a main-window reload
 * request on the shared event aggregator. The other dialogs are opened with their outcome ignored,
 * so nothing here reloads after them. The only state is the injected collaborators and the
 * commands, all set once in the constructor, and the event subscriptions are made last.
 */
using LorlaLia.Presentation.Settings;
using LorlaLia.Presentation.Settings.Interfaces;
using LorlaLia.InfraStructure.Xaml;
using LorlaLia.Interfaces;
using LorlaLia.Domain.Job.Dialogs;
using LorlaLia.Infrastructure;
using LorlaLia.Domain.Job.Interfaces;
using LorlaLia.EventAggregation;
using LorlaLia.Infrastructure.Interfaces;
using LorlaLia.Languages;
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.Events;
using System;
using LorlaLia.Interfaces.Services;
using LorlaLia.InputItems.Interfaces;
// The optimisation engine (time/level) and the panel labelling (piece symbols) are set in these two dialogs.
using OptimizationSettingsEngineSelectorDialogFactory = LorlaLia.Presentation.Settings.OptimizationSettingsTimeSelectorDialogFactory;
using OptimizationSettingsPanelLabellingSelectorFactory = LorlaLia.Presentation.Settings.OptimizationSettingsLayoutGroupingSelectorFactory;

namespace LorlaLia.Menu
{
    /// <summary>
    /// Keeps no settings values of its own. What a dialog changes is left to that dialog; this
    /// class only decides whether a main-window reload request follows it.
    /// </summary>
    public class MenuSettingsViewModel : ViewModelBase
    {
        /// <summary>
        /// Copied out of the infrastructure object in the constructor. It is used both to publish
        /// reload and language events and to receive the requests that open the general, print and
        /// blade-thickness dialogs.
        /// </summary>
        private readonly IEventAggregator _eventAggregator;
        /// <summary>
        /// Its Create result is read only for DialogResult, which decides whether a reload is
        /// requested.
        /// </summary>
        private readonly ThemeSelectorViewModelDialogFactory _themeSelectorViewModelDialogFactory;
        /// <summary>
        /// Prompt returns an object carrying both the accept flag and the chosen language, and both
        /// are read after the prompt closes.
        /// </summary>
        private readonly LanguageSelectorViewModelDialogFactory _languageSelectorViewModelDialogFactory;
        private readonly CurrencySelectorViewModelDialogFactory _currencySelectorViewModelDialogFactory;
        /// <summary>
        /// Its Prompt result gates a reload in the same way as the theme and currency dialogs.
        /// </summary>
        private readonly MeasurementSelectorViewDialogFactory _measurementSelectorViewDialogFactory;
        private readonly IGeneralSettingsViewDialogFactory _generalSettingsViewDialogFactory;
        private readonly IPrintSettingsViewDialogFactory _printSettingsViewDialogFactory;
        private readonly OptimizationSettingsBladeThicknessSelectorDialogFactory _optimizationSettingsBladeThicknessSelectorDialogFactory;
        /// <summary>
        /// Given the full list of input-item types from _availableInputItemPlugins. Whatever it
        /// returns is discarded.
        /// </summary>
        private readonly DefaultInputItemTypePromptViewDialogFactory _defaultInputItemTypePromptViewDialogFactory;
        private readonly OptimizationMethodSelectorDialogFactory _optimizationMethodSelectorDialogFactory;
        /// <summary>
        /// The panel and edging default factories are shown directly, and their results are
        /// ignored.
        /// </summary>
        private readonly IPanelItemDefaultsViewModelFactory _panelItemViewModelFactory;
        private readonly IEdgingItemDefaultsViewModelFactory _edgingItemViewModelFactory;

        /// <summary>
        /// The optimisation selectors from here down to the wastage, line, grouping and labelling
        /// factories are only opened. None of their results is checked, and none leads to a reload.
        /// </summary>
        private readonly IOptimizationSettingsFontSelectorFactory _optimizationSettingsFontSelectorFactory;
        private readonly OptimizationSettingsTextSelectorFactory _optimizationSettingsTextSelectorFactory;
        private readonly OptimizationSettingsEngineSelectorDialogFactory _optimizationSettingsEngineSelectorDialogFactory;
        private readonly OptimizationSettingsTrimSelectorFactory _optimizationSettingsTrimSelectorFactory;
        private readonly OptimizationSettingsWastageSelectorFactory _optimizationSettingsWastageSelectorFactory;
        private readonly OptimizationSettingsLineSelectorFactory _optimizationSettingsLineSelectorFactory;
        private readonly OptimizationSettingsLayoutGroupingSelectorFactory _optimizationSettingsLayoutGroupingSelectorFactory;
        private readonly OptimizationSettingsPanelLabellingSelectorFactory _optimizationSettingsPanelLabellingSelectorFactory;
        /// <summary>
        /// Returns a plain bool from ShowDialog rather than a dialog object. True is taken as
        /// accepted.
        /// </summary>
        private readonly ISetupWizardDialogService _setupWizardDialogService;
        /// <summary>
        /// Supplies the InputItemTypes list handed to the input-item replacement prompt.
        /// </summary>
        private readonly IAvailableInputItemPlugins _availableInputItemPlugins;
        private readonly TaxSettingsSelectorFactory _taxSettingsSelectorFactory;
        private readonly IOptimizationSettingsGroovingSelectorFactory _optimizationSettingsGroovingSelectorFactory;
        private readonly IOptimizationSettingsHolesSelectorFactory _optimizationSettingsHolesSelectorFactory;

        /// <summary>
        /// A null basicApplicationInfrastructure throws at once when its EventAggregator is read.
        /// The other dependencies are stored without checks, so a null one fails only when its
        /// command or event first runs.
        /// </summary>
        public MenuSettingsViewModel(
            IPanelItemDefaultsViewModelFactory panelItemViewModelFactory,
            IEdgingItemDefaultsViewModelFactory edgingItemDefaultsViewModelFactory,
            IBasicApplicationInfrastructure basicApplicationInfrastructure,
            ThemeSelectorViewModelDialogFactory themeSelectorViewModelDialogFactory,
            LanguageSelectorViewModelDialogFactory languageSelectorViewModelDialogFactory,
            MeasurementSelectorViewDialogFactory measurementSelectorViewDialogFactory,
            IGeneralSettingsViewDialogFactory generalSettingsViewDialogFactory,
            IPrintSettingsViewDialogFactory printSettingsViewDialogFactory,
            OptimizationSettingsBladeThicknessSelectorDialogFactory optimizationSettingsBladeThicknessSelectorDialogFactory,
            OptimizationMethodSelectorDialogFactory optimizationMethodSelectorDialogFactory,
            IOptimizationSettingsFontSelectorFactory optimizationSettingsFontSelectorFactory,
            OptimizationSettingsEngineSelectorDialogFactory optimizationSettingsEngineSelectorDialogFactory, 
            OptimizationSettingsTrimSelectorFactory optimizationSettingsTrimSelectorFactory,
            OptimizationSettingsWastageSelectorFactory optimizationSettingsWastageSelectorFactory,
            OptimizationSettingsLineSelectorFactory optimizationSettingsLineSelectorFactory,
            OptimizationSettingsLayoutGroupingSelectorFactory optimizationSettingsLayoutGroupingSelectorFactory,
            OptimizationSettingsPanelLabellingSelectorFactory optimizationSettingsPanelLabellingSelectorFactory, 
            CurrencySelectorViewModelDialogFactory currencySelectorViewModelDialogFactory,
            OptimizationSettingsTextSelectorFactory optimizationSettingsTextSelectorFactory,
            DefaultInputItemTypePromptViewDialogFactory defaultInputItemTypePromptViewDialogFactory,
            IAvailableInputItemPlugins availableInputItemPlugins,
            TaxSettingsSelectorFactory taxSettingsSelectorFactory, IOptimizationSettingsGroovingSelectorFactory optimizationSettingsGroovingSelectorFactory, IOptimizationSettingsHolesSelectorFactory optimizationSettingsHolesSelectorFactory, ISetupWizardDialogService setupWizardDialogService)
        {
            _optimizationSettingsHolesSelectorFactory = optimizationSettingsHolesSelectorFactory;
            _setupWizardDialogService = setupWizardDialogService;
            _optimizationSettingsGroovingSelectorFactory = optimizationSettingsGroovingSelectorFactory;
            _taxSettingsSelectorFactory = taxSettingsSelectorFactory;
            _availableInputItemPlugins = availableInputItemPlugins;
            _defaultInputItemTypePromptViewDialogFactory = defaultInputItemTypePromptViewDialogFactory;
            _panelItemViewModelFactory = panelItemViewModelFactory;
            _edgingItemViewModelFactory = edgingItemDefaultsViewModelFactory;
            _currencySelectorViewModelDialogFactory = currencySelectorViewModelDialogFactory;
            // Only the aggregator is kept from the infrastructure object. All publishes and
            // subscriptions below go through this field.
            _eventAggregator = basicApplicationInfrastructure.EventAggregator;
            _themeSelectorViewModelDialogFactory = themeSelectorViewModelDialogFactory;
            _languageSelectorViewModelDialogFactory = languageSelectorViewModelDialogFactory;
            _measurementSelectorViewDialogFactory = measurementSelectorViewDialogFactory;
            _generalSettingsViewDialogFactory = generalSettingsViewDialogFactory;
            _printSettingsViewDialogFactory = printSettingsViewDialogFactory;
            _optimizationSettingsBladeThicknessSelectorDialogFactory = optimizationSettingsBladeThicknessSelectorDialogFactory;
            _optimizationMethodSelectorDialogFactory = optimizationMethodSelectorDialogFactory;
            _optimizationSettingsFontSelectorFactory = optimizationSettingsFontSelectorFactory;
            _optimizationSettingsEngineSelectorDialogFactory = optimizationSettingsEngineSelectorDialogFactory;
            _optimizationSettingsTrimSelectorFactory = optimizationSettingsTrimSelectorFactory;
            _optimizationSettingsWastageSelectorFactory = optimizationSettingsWastageSelectorFactory;
            _optimizationSettingsLineSelectorFactory = optimizationSettingsLineSelectorFactory;
            _optimizationSettingsLayoutGroupingSelectorFactory = optimizationSettingsLayoutGroupingSelectorFactory;
            _optimizationSettingsPanelLabellingSelectorFactory = optimizationSettingsPanelLabellingSelectorFactory;
            _optimizationSettingsTextSelectorFactory = optimizationSettingsTextSelectorFactory;

            // Every can-execute delegate here returns true, so each menu item is always enabled
            // and CanExecuteChanged never needs raising. The command parameter is dropped, so this
            // route always opens the first tab, unlike the event route.
            GeneralSettingsCommand = new DelegateCommand<object>(obj => ShowGeneralSettingsDialog(), arg => true);
            // Bound as a method group: the command parameter reaches ShowPrintSettingsDialog,
            // which does not use it.
            PrintSettingsCommand = new DelegateCommand<object>(ShowPrintSettingsDialog, arg => true);
            ToolsLanguageCommand = new DelegateCommand<object>(obj => ToolsChangeDisplayLanguage(), arg => true);
            ShowSetupWizardCommand = new DelegateCommand<object>(obj => ShowSetupWizardDialog(), arg => true);
            ToolsCurrencyCommand = new DelegateCommand<object>(obj => ToolsChangeCurrency(), arg => true);
            TaxSettingsCommand = new DelegateCommand<object>(o => ShowTaxSettings(), arg => true);
            ToolsMeasurementCommand = new DelegateCommand<object>(obj => ToolsChangeDisplayMeasurement(), arg => true);
            OptimizationSettingsMethodCommand = new DelegateCommand<object>(obj => ShowOptimizationMethodSelector(), arg => true);
            PanelSettingsCommand = new DelegateCommand<object>(obj => ShowPanelSettingsSelector(), arg => true);
            EdgingSettingsCommand = new DelegateCommand<object>(obj => ShowEdgingSettingsSelector(), arg => true);
            // Opens the input-item type prompt with every known plugin type rather than a
            // dedicated settings dialog.
            InputItemTypeReplacementsCommand = new DelegateCommand<object>(obj => ShowInputItemReplacementsSelector(), arg => true);
            // The blade-thickness dialog is also reachable through the RequestShowBladeThickness
            // event, so both routes open the same dialog.
            OptimizationSettingsBladeThicknessCommand = new DelegateCommand<object>(obj => ShowOptimizationSettingsBladeThicknessSelector(), arg => true);
            OptimizationSettingsEngineCommand = new DelegateCommand<object>(obj => ShowOptimizationSettingsEngineSelector(), arg => true);
            OptimizationSettingsTrimCommand = new DelegateCommand<object>(obj => ShowOptimizationSettingsTrimSelector(), arg => true);
            OptimizationSettingsFontCommand = new DelegateCommand<object>(obj => ShowOptimizationSettingsFontSelector(), arg => true);
            OptimizationSettingsTextCommand= new DelegateCommand<object>(obj => ShowOptimizationSettingsTextSelector(), arg => true);
            OptimizationSettingsWastageCommand = new DelegateCommand<object>(obj => ShowOptimizationSettingsWastageSelector(), arg => true);
            OptimizationSettingsLineCommand = new DelegateCommand<object>(obj => ShowOptimizationSettingsLineSelector(), arg => true);
            OptimizationSettingsLayoutGroupingCommand = new DelegateCommand<object>(obj => ShowOptimizationSettingsLayoutGroupingSelector(), arg => true);
            OptimizationSettingsPanelLabellingCommand = new DelegateCommand<object>(obj => ShowOptimizationSettingsPanelLabellingSelector(), arg => true);
            OptimizationSettingsGroovingCommand = new DelegateCommand<object>(obj => ShowOptimizationSettingsGroovingSelector(), arg => true);
            OptimizationSettingsHolesCommand = new DelegateCommand<object>(obj => ShowOptimizationSettingsHolesSelector(), arg => true);
            // Theme switching is the one command here that ends in a reload without going through
            // a Prompt or ShowDialog call.
            SwitchThemeCommand = new DelegateCommand<object>(obj => ToolsChangeDisplayTheme(), arg => true);

            // Runs after every field and command is assigned, so no event handler can run before
            // the fields it uses are set.
            SubsribeToEvents();
        }

        /// <summary>
        /// Each command is assigned once in the constructor. The private setters keep XAML bindings
        /// pointing at the same instances for the view model's lifetime.
        /// </summary>
        public DelegateCommand<object> SwitchThemeCommand { get; private set; }
        public DelegateCommand<object> GeneralSettingsCommand { get; private set; }
        public DelegateCommand<object> PrintSettingsCommand { get; private set; }
        public DelegateCommand<object> ToolsLanguageCommand { get; private set; }
        public DelegateCommand<object> ShowSetupWizardCommand { get; private set; }
        public DelegateCommand<object> ToolsCurrencyCommand { get; private set; }
        public DelegateCommand<object> TaxSettingsCommand { get; private set; }
        public DelegateCommand<object> ToolsMeasurementCommand { get; private set; }
        public DelegateCommand<object> OptimizationSettingsBladeThicknessCommand { get; private set; }
        public DelegateCommand<object> OptimizationSettingsMethodCommand { get; private set; }
        public DelegateCommand<object> PanelSettingsCommand { get; private set; }
        public DelegateCommand<object> EdgingSettingsCommand { get; private set; }
        public DelegateCommand<object> InputItemTypeReplacementsCommand { get; private set; }
        public DelegateCommand<object> OptimizationSettingsEngineCommand { get; private set; }
        public DelegateCommand<object> OptimizationSettingsTrimCommand { get; private set; }
        public DelegateCommand<object> OptimizationSettingsFontCommand { get; private set; }
        public DelegateCommand<object> OptimizationSettingsTextCommand { get; private set; }
        public DelegateCommand<object> OptimizationSettingsWastageCommand { get; private set; }
        public DelegateCommand<object> OptimizationSettingsLineCommand { get; private set; }
        public DelegateCommand<object> OptimizationSettingsGroovingCommand { get; private set; }
        public DelegateCommand<object> OptimizationSettingsHolesCommand { get; private set; }
        public DelegateCommand<object> OptimizationSettingsLayoutGroupingCommand { get; private set; }
        public DelegateCommand<object> OptimizationSettingsPanelLabellingCommand { get; private set; }

        /// <summary>
        /// Like the other plain selectors below, this opens the dialog and ignores its outcome, so
        /// no reload is requested from here whatever the user chose.
        /// </summary>
        private void ShowOptimizationMethodSelector()
        {
            _optimizationMethodSelectorDialogFactory.ShowDialog();
        }

        private void ShowPanelSettingsSelector()
        {
            _panelItemViewModelFactory.ShowDialog();
        }

        private void ShowEdgingSettingsSelector()
        {
            _edgingItemViewModelFactory.ShowDialog();
        }

        /// <summary>
        /// Passes the plugin list's InputItemTypes together with false. The prompt's return value
        /// is dropped, so nothing here reacts to the user's choice.
        /// </summary>
        private void ShowInputItemReplacementsSelector()
        {
            _defaultInputItemTypePromptViewDialogFactory.Create(_availableInputItemPlugins.InputItemTypes, false);
        }

        private void ShowOptimizationSettingsEngineSelector() 
        {
            _optimizationSettingsEngineSelectorDialogFactory.ShowDialog();
        }

        private void ShowOptimizationSettingsTrimSelector()
        {
            _optimizationSettingsTrimSelectorFactory.ShowDialog();
        }

        private void ShowOptimizationSettingsFontSelector()
        {
            _optimizationSettingsFontSelectorFactory.ShowDialog();
        }
        private void ShowOptimizationSettingsTextSelector()
        {
            _optimizationSettingsTextSelectorFactory.ShowDialog();
        }

        private void ShowOptimizationSettingsLayoutGroupingSelector()
        {
            _optimizationSettingsLayoutGroupingSelectorFactory.ShowDialog();
        }

        private void ShowOptimizationSettingsPanelLabellingSelector()
        {
            _optimizationSettingsPanelLabellingSelectorFactory.ShowDialog();
        }
        private void ShowOptimizationSettingsGroovingSelector()
        {
            _optimizationSettingsGroovingSelectorFactory.ShowDialog();
        }

        private void ShowOptimizationSettingsHolesSelector()
        {
            _optimizationSettingsHolesSelectorFactory.ShowDialog();
        }
        
        private void ShowOptimizationSettingsWastageSelector()
        {
            _optimizationSettingsWastageSelectorFactory.ShowDialog();
        }
        
        private void ShowOptimizationSettingsLineSelector()
        {
            _optimizationSettingsLineSelectorFactory.ShowDialog();
        }

        /// <summary>
        /// Subscribe is called with Prism's defaults. Handlers run synchronously on the publishing
        /// thread, and the handler is held weakly, so these subscriptions last only while this view
        /// model is alive.
        /// </summary>
        private void SubsribeToEvents()
        {
            // The method group takes this event's OptionsTab payload, so a publisher can open
            // general settings at a chosen tab.
            _eventAggregator.GetEvent<ShowOptionsViewEvent>().Subscribe(ShowGeneralSettingsDialog);
            // Whatever payload this event carries is passed into ShowPrintSettingsDialog and
            // ignored there.
            _eventAggregator.GetEvent<ShowPrintSettings>().Subscribe(ShowPrintSettingsDialog);
            // The lambda discards the payload, so any publish of this event opens the
            // blade-thickness dialog.
            _eventAggregator.GetEvent<RequestShowBladeThickness>().Subscribe(x => ShowOptimizationSettingsBladeThicknessSelector());
        }

        /// <summary>
        /// Nothing is applied here. On cancel it returns with no reload; on accept it publishes a
        /// reload request with a null payload and leaves the rebuild to its subscribers.
        /// </summary>
        private void ToolsChangeDisplayTheme()
        {
            var themeDialog = _themeSelectorViewModelDialogFactory.Create();

            if (!themeDialog.DialogResult)
                return;

            _eventAggregator.GetEvent<RequestReloadMainWindowEvent>().Publish(null);
        }

        /// <summary>
        /// Two events are published on accept, and both are skipped if the prompt is cancelled.
        /// </summary>
        private void ToolsChangeDisplayLanguage()
        {
            var languageSelectionPromt = _languageSelectorViewModelDialogFactory.Prompt();

            if (!languageSelectionPromt.DialogResult)
                return;

            // Published before the reload request. Handlers run synchronously on the publishing
            // thread, so language subscribers have finished before the main window is asked to
            // reload.
            _eventAggregator.GetEvent<ChangeLanguageEvent>().Publish(languageSelectionPromt.SelectedLanguage);
            _eventAggregator.GetEvent<RequestReloadMainWindowEvent>().Publish(null);
        }

        /// <summary>
        /// Unlike the dialog factories, the wizard service returns a bool directly. Only true leads
        /// to a reload.
        /// </summary>
        private void ShowSetupWizardDialog()
        {
            if (!_setupWizardDialogService.ShowDialog())
                return;

            _eventAggregator.GetEvent<RequestReloadMainWindowEvent>().Publish(null);
        }

        /// <summary>
        /// Follows the same accept-then-reload pattern as the theme dialog. Here the factory's
        /// ShowDialog returns the dialog object instead of Create.
        /// </summary>
        private void ToolsChangeCurrency()
        {
            var currencyDialog = _currencySelectorViewModelDialogFactory.ShowDialog();

            if (!currencyDialog.DialogResult)
                return;

            _eventAggregator.GetEvent<RequestReloadMainWindowEvent>().Publish(null);
        }

        /// <summary>
        /// Tax settings are not followed by a main-window reload from this view model.
        /// </summary>
        private void ShowTaxSettings()
        {
            _taxSettingsSelectorFactory.ShowDialog();
        }

        private void ToolsChangeDisplayMeasurement()
        {
            // The local is named currencyDialog but holds the measurement prompt. Only its
            // DialogResult is read.
            var currencyDialog = _measurementSelectorViewDialogFactory.Prompt();

            if (!currencyDialog.DialogResult)
                return;

            _eventAggregator.GetEvent<RequestReloadMainWindowEvent>().Publish(null);
        }

        /// <summary>
        /// Reached from the menu command and from the RequestShowBladeThickness event. Both routes
        /// end in the same factory call.
        /// </summary>
        private void ShowOptimizationSettingsBladeThicknessSelector()
        {
            _optimizationSettingsBladeThicknessSelectorDialogFactory.ShowDialog();
        }

        /// <summary>
        /// tabIndex comes from the ShowOptionsViewEvent payload, or is the first tab when the menu
        /// command is used. It is passed on unchanged.
        /// </summary>
        private void ShowGeneralSettingsDialog(OptionsTab tabIndex = OptionsTab.JobDefaultDetails)
        {
            _generalSettingsViewDialogFactory.Create(tabIndex);
        }

        /// <summary>
        /// obj is either the command parameter or the ShowPrintSettings payload. It is not used,
        /// and the factory's return value is discarded.
        /// </summary>
        private void ShowPrintSettingsDialog(object obj)
        {
            _printSettingsViewDialogFactory.Create();
        }
    }
}
