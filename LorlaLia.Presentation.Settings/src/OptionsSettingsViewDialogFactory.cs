/*
 * Opens the options window on whichever tab the caller names, as the implementation of
 * IOptionsSettingsViewDialogFactory. The constructor stores the services it is handed. Create
 * passes them, together with the tab, into a new OptionsViewModel, makes that view model the data
 * context of a new OptionsView and opens the view through ShowDialogModal. Create returns nothing,
 * so unlike OptionsDialog.ShowDialog the caller never gets a reference to the view model.
 */
using LorlaLia.Dialog;
using LorlaLia.Settings.Interfaces;
using LorlaLia.Settings.Interfaces.Entity;
using Microsoft.Practices.Prism.Events;
using LorlaLia.Infrastrucutre.Xaml.Interfaces;
using LorlaLia.InfraStructure.Xaml;
using LorlaLia.Infrastructure;
using LorlaLia.Infrastructure.Interfaces;
using LorlaLia.Domain.Materials.Interfaces;
using LorlaLia.Interfaces.Jobs;
using LorlaLia.Infrastructure.OptimizationRenderSettings.Interfaces;
using LorlaLia.Presentation.Settings.Interfaces;

namespace LorlaLia.Presentation.Settings
{
    public class OptionsSettingsViewDialogFactory : IOptionsSettingsViewDialogFactory
    {
        /// <summary>
        /// These are held only to be handed on to each OptionsViewModel that Create builds; the
        /// factory itself calls none of them.
        /// </summary>
        private readonly ISettingsMiscWrapper _settingsMiscWrapper ;
        private readonly IEventAggregator _eventAggregator;
        private readonly ISettingsRepositoryWriter _settingsRepositoryWriter;
        private readonly IMaterials<ISheetMaterial> _sheetMaterials;
        private readonly INotificationDialog _notificationDialog;
        private readonly ISheetMaterialRepository _sheetMaterialRepository;
        private readonly ISettingsJobDefaults _settingsJobDefaults;
        private readonly ISettingsJobClient _settingsJobClient;
        private readonly IOptimizationSettingsChangedNotification _optimizationSettingsChangedNotification;
        private readonly TaxSettingsSelectorFactory _settingsTaxFactory;
        private readonly ISettingsCompany _settingsCompany;
        private readonly ISettingsDelivery _settingsDelivery;
        private readonly ISettingsUser _settingsUser;
        private readonly ISettingsOptimizationRender _settingsOptimizationRender;
        private readonly ILorlaLiaEnvironment _lorlaLiaEnvironment;
        private readonly ILorlaLiaAnalytics _lorlaLiaAnalytics;
        private readonly IPromptDialog _promptDialog;
        private readonly ImageOpenDialogFactory _imageOpenDialogFactory;
        private readonly ImageValidator _imageValidator;
        private readonly IImageRepository _imageRepository;

        /// <summary>
        /// The event aggregator comes first here, not the misc settings wrapper as in
        /// OptionsDialog, so callers that pass arguments by position must use this order.
        /// </summary>
        public OptionsSettingsViewDialogFactory(
            IEventAggregator eventAggregator
            ,ISettingsMiscWrapper settingsMiscWrapper
            ,ISettingsRepositoryWriter settingsRepositoryWriter
            ,IMaterials<ISheetMaterial> sheetMaterials
            ,INotificationDialog notificationDialog
            ,ISheetMaterialRepository sheetMaterialRepository
            ,ISettingsJobDefaults settingsJobDefaults
            ,ISettingsJobClient settingsJobClient
            ,IOptimizationSettingsChangedNotification optimizationSettingsChangedNotification
            ,TaxSettingsSelectorFactory settingsTaxFactory
            ,ISettingsCompany settingsCompany
            ,ISettingsDelivery settingsDelivery
            ,ISettingsUser settingsUser
            ,ISettingsOptimizationRender settingsOptimizationRender
            ,ILorlaLiaEnvironment lorlaLiaEnvironment
            ,ILorlaLiaAnalytics lorlaLiaAnalytics
            ,IPromptDialog promptDialog
            ,ImageOpenDialogFactory imageOpenDialogFactory
            ,ImageValidator imageValidator
            ,IImageRepository imageRepository)
        {
            _imageValidator = imageValidator;
            _imageOpenDialogFactory = imageOpenDialogFactory;
            _promptDialog = promptDialog;
            _lorlaLiaAnalytics = lorlaLiaAnalytics;
            _settingsMiscWrapper = settingsMiscWrapper;
            _eventAggregator = eventAggregator;
            _settingsRepositoryWriter = settingsRepositoryWriter;
            _sheetMaterials = sheetMaterials;
            _notificationDialog = notificationDialog;
            _sheetMaterialRepository = sheetMaterialRepository;
            _settingsJobDefaults = settingsJobDefaults;
            _settingsJobClient = settingsJobClient;
            _optimizationSettingsChangedNotification = optimizationSettingsChangedNotification;
            _settingsTaxFactory = settingsTaxFactory;
            _settingsCompany = settingsCompany;
            _settingsDelivery = settingsDelivery;
            _settingsUser = settingsUser;
            _settingsOptimizationRender = settingsOptimizationRender;
            _lorlaLiaEnvironment = lorlaLiaEnvironment;
            _imageRepository = imageRepository;
        }

        #region IOptionsSettingsViewDialogFactory Members

        /// <summary>
        /// tabIndex is an OptionsTab value that goes straight to the view model and decides which
        /// tab is shown first.
        /// </summary>
        public void Create(OptionsTab tabIndex)
        {
            // Each call builds a new view model, so nothing edited in one opening stays in
            // view-model state for the next. The arguments follow OptionsViewModel's constructor
            // order.
            var optionsViewModel = new OptionsViewModel(
                tabIndex
                ,_settingsMiscWrapper
                ,_eventAggregator
                ,_settingsRepositoryWriter
                ,_sheetMaterials
                ,_notificationDialog
                ,_sheetMaterialRepository
                ,_settingsJobDefaults
                ,_settingsJobClient
                ,_optimizationSettingsChangedNotification
                ,_settingsTaxFactory
                ,_settingsCompany
                ,_settingsDelivery
                ,_settingsUser
                ,_settingsOptimizationRender
                ,_lorlaLiaEnvironment
                ,_lorlaLiaAnalytics
                ,_promptDialog
                ,_imageOpenDialogFactory
                ,_imageValidator
                ,_imageRepository);
            
            // The view is built after its view model here, the reverse of OptionsDialog. The order
            // has no effect, because the data context is assigned only once both exist.
            var optionsView = new OptionsView();
            optionsView.DataContext = optionsViewModel;
            // Nothing follows this call and no value is returned, so this method keeps no hold on
            // the view model once ShowDialogModal returns.
            optionsView.ShowDialogModal();
        }

        #endregion
    }
}
