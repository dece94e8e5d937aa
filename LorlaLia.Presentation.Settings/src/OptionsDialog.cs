/*
 * Builds and opens the options window on the Items tab, then hands back its view model. The
 * constructor stores the settings, material, image, analytics and dialog services it is given.
 * ShowDialog passes them, in order, into a new OptionsViewModel, makes that view model the data
 * context of a new OptionsView and opens the view through ShowDialogModal. The same view model is
 * returned, so the caller can read what it holds once ShowDialogModal has returned.
 */
using Microsoft.Practices.Prism.Events;
using LorlaLia.Dialog;
using LorlaLia.Settings.Interfaces;
using LorlaLia.Settings.Interfaces.Entity;
using LorlaLia.Infrastrucutre.Xaml.Interfaces;
using LorlaLia.Infrastructure;
using LorlaLia.InfraStructure.Xaml;
using LorlaLia.Infrastructure.Interfaces;
using LorlaLia.Domain.Materials.Interfaces;
using LorlaLia.Interfaces.Jobs;
using LorlaLia.Infrastructure.OptimizationRenderSettings.Interfaces;


namespace LorlaLia.Presentation.Settings
{
    /// <summary>
    ///  This class is deprecated.  We should be using the ISettingsViewDialog instead, or the
    ///  classed wrapped by ISettingsViewDialog such as IOptionsSettingsViewDialogFactory
    /// </summary>
    /// <seealso cref="LorlaLia.Presentation.Settings.Interfaces.IOptionsSettingsViewDialogFactory"/>
    public class OptionsDialog
    {
        /// <summary>
        /// These are kept only to be passed on to each OptionsViewModel that ShowDialog creates;
        /// this class itself reads none of them.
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
        /// The parameters are in a different order from OptionsSettingsViewDialogFactory's
        /// constructor, so callers that pass arguments by position must follow this list.
        /// </summary>
        public OptionsDialog(
            ISettingsMiscWrapper settingsMiscWrapper
            ,IEventAggregator eventAggregator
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
            _imageRepository = imageRepository;
            _imageValidator = imageValidator;
            _imageOpenDialogFactory = imageOpenDialogFactory;
            _lorlaLiaAnalytics = lorlaLiaAnalytics;
            _promptDialog = promptDialog;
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
        }

        /// <summary>
        /// Each call builds a new view and a new view model, so no view-model state carries over
        /// from one opening to the next beyond what the shared services hold.
        /// </summary>
        public OptionsViewModel ShowDialog()
        {
            var optionsView = new OptionsView();

            // Arguments are positional and follow OptionsViewModel's constructor order.
            // OptionsTab.Piece fixes the tab shown first, whereas the factory's Create takes the
            // tab from its caller.
            var optionsViewModel = new OptionsViewModel(
                OptionsTab.Piece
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

            // The data context is set before the view is shown so that its bindings find the view
            // model when the window opens.
            optionsView.DataContext = optionsViewModel;
            optionsView.ShowDialogModal();
            // This is the instance the view was bound to, and it reaches the caller only after
            // ShowDialogModal has returned.
            return optionsViewModel;
        }
    }
}
