/*
 * Opens the general settings dialog at a requested tab. The factory is constructed once with every
 * settings wrapper, repository, dialog helper and service the dialog's view model needs, and keeps
 * them in readonly fields. Each Create call passes all of them into a new
 * GeneralSettingsViewModel. That view model becomes the DataContext of a new GeneralSettingsView,
 * which is then shown through ShowDialogModal. Nothing is cached between calls, so each opening
 * gets a fresh view and view model while sharing the same injected service instances.
 */
using LorlaLia.Dialog;
using LorlaLia.Dialog.Interfaces;
using LorlaLia.Domain.Materials.Interfaces;
using LorlaLia.FileSystem.Interfaces;
using LorlaLia.Handlers;
using LorlaLia.Infrastructure;
using LorlaLia.Infrastructure.Interfaces;
using LorlaLia.Interfaces.Jobs;
using LorlaLia.Presentation.Settings.Interfaces;
using LorlaLia.Services.Interfaces;
using LorlaLia.Settings.Interfaces;
using LorlaLia.Settings.Interfaces.Entity;
using Microsoft.Practices.Prism.Events;

namespace LorlaLia.Presentation.Settings.General
{
  /// <summary>
  /// Implementing IGeneralSettingsViewDialogFactory lets callers open the dialog through that
  /// interface without knowing the view model's long dependency list.
  /// </summary>
  public class GeneralSettingsViewDialogFactory : IGeneralSettingsViewDialogFactory
  {
    /// <summary>
    /// _settingsMisc and _settingsLocation hold the wrapper types; their names drop the Wrapper
    /// suffix that the constructor parameters carry.
    /// </summary>
    private readonly ISettingsMiscWrapper _settingsMisc;
    private readonly IEventAggregator _eventAggregator;
    private readonly ISettingsRepositoryWriter _settingsRepositoryWriter;
    private readonly IImageRepository _imageRepository;
    private readonly ILorlaLiaFileSystem _lorlaLiaFileSystem;
    private readonly IDirectoryServices _directoryServices;
    private readonly IExceptionHandler _exceptionHandler;
    private readonly ISettingsLocationWrapper _settingsLocation;
    private readonly ISettingsLocationRepositoryWriter _locationRepositoryWriter;
    private readonly IOpenDialogFactory _openDialogFactory;
    private readonly IndustryTypesViewModelFactory _industryTypesViewModelFactory;
    private readonly ISettingsCompanyLogo _settingsCompanyLogo;
    private readonly ISettingsTermsAndConditions _settingsTermsAndConditions;
    private readonly IMaterials<ISheetMaterial> _sheetMaterials;
    private readonly INotificationDialog _notificationDialog;
    private readonly ISheetMaterialRepository _sheetMaterialRepository;
    private readonly ISettingsJobDefaults _settingsJobDefaults;
    private readonly ISettingsJobClient _settingsJobClient;
    private readonly IOptimizationSettingsChangedNotification _optimizationSettingsChangedNotification;
    private readonly ISettingsCompany _settingsCompany;
    private readonly ISettingsDelivery _settingsDelivery;
    private readonly ISettingsUser _settingsUser;
    private readonly ILorlaLiaEnvironment _lorlaLiaEnvironment;
    private readonly IPromptDialog _promptDialog;
    /// <summary>
    /// ImageOpenDialogFactory and ImageValidator, like IndustryTypesViewModelFactory, are taken as
    /// concrete classes rather than interfaces.
    /// </summary>
    private readonly ImageOpenDialogFactory _imageOpenDialogFactory;
    private readonly ImageValidator _imageValidator;

    /// <summary>
    /// Every dependency is stored as given. Nothing is checked for null here, so a null argument is
    /// passed straight on to the view model.
    /// </summary>
    public GeneralSettingsViewDialogFactory(
      IEventAggregator eventAggregator, 
      ISettingsMiscWrapper settingsMiscWrapper,
      ISettingsRepositoryWriter settingsRepositoryWriter,
      IMaterials<ISheetMaterial> sheetMaterials,
      INotificationDialog notificationDialog,
      ISheetMaterialRepository sheetMaterialRepository,
      ISettingsJobDefaults settingsJobDefaults,
      ISettingsJobClient settingsJobClient,
      IOptimizationSettingsChangedNotification optimizationSettingsChangedNotification,
      ISettingsCompany settingsCompany,
      ISettingsDelivery settingsDelivery,
      ISettingsUser settingsUser,
      ILorlaLiaEnvironment lorlaLiaEnvironment,
      IPromptDialog promptDialog,
      ImageOpenDialogFactory imageOpenDialogFactory,
      ImageValidator imageValidator,
      IImageRepository imageRepository,
      ILorlaLiaFileSystem lorlaLiaFileSystem,
      IDirectoryServices directoryServices,
      IExceptionHandler exceptionHandler,
      ISettingsLocationWrapper settingsLocationWrapper,
      ISettingsLocationRepositoryWriter settingsLocationRepositoryWriter,
      IOpenDialogFactory openDialogFactory,
      IndustryTypesViewModelFactory industryTypesViewModelFactory,
      ISettingsCompanyLogo settingsCompanyLogo,
      ISettingsTermsAndConditions settingsTermsAndConditions      
      )
    {
      // These are plain field assignments, so their order carries no meaning; what matters is that
      // each parameter lands in its like-typed field.
      _imageValidator = imageValidator;
      _imageOpenDialogFactory = imageOpenDialogFactory;
      _promptDialog = promptDialog;
      _settingsMisc = settingsMiscWrapper;
      _eventAggregator = eventAggregator;
      _settingsRepositoryWriter = settingsRepositoryWriter;
      _sheetMaterials = sheetMaterials;
      _notificationDialog = notificationDialog;
      _sheetMaterialRepository = sheetMaterialRepository;
      _settingsJobDefaults = settingsJobDefaults;
      _settingsJobClient = settingsJobClient;
      _optimizationSettingsChangedNotification = optimizationSettingsChangedNotification;
      _settingsCompany = settingsCompany;
      _settingsDelivery = settingsDelivery;
      _settingsUser = settingsUser;
      _lorlaLiaEnvironment = lorlaLiaEnvironment;
      _imageRepository = imageRepository;
      _lorlaLiaFileSystem = lorlaLiaFileSystem;
      _directoryServices = directoryServices;
      _exceptionHandler = exceptionHandler;
      _settingsLocation = settingsLocationWrapper;
      _locationRepositoryWriter = settingsLocationRepositoryWriter;
      _openDialogFactory = openDialogFactory;
      _industryTypesViewModelFactory = industryTypesViewModelFactory;
      _settingsCompanyLogo = settingsCompanyLogo;
      _settingsTermsAndConditions = settingsTermsAndConditions;
    }

    /// <summary>
    /// tabIndex is an OptionsTab value, not an integer, and is forwarded as the view model's first
    /// argument to choose the tab shown on opening.
    /// </summary>
    public void Create(OptionsTab tabIndex)
    {
      // Arguments are positional and must follow GeneralSettingsViewModel's constructor order,
      // which differs from this class's own order: tabIndex comes first, and settingsMisc precedes
      // eventAggregator. Adding a dependency means adding it to both constructors and to this
      // call.
      var viewModel = new GeneralSettingsViewModel(
        tabIndex,
        _settingsMisc,
        _eventAggregator,
        _settingsRepositoryWriter,
        _sheetMaterials,
        _notificationDialog,
        _sheetMaterialRepository, 
        _settingsJobDefaults, 
        _settingsJobClient, 
        _optimizationSettingsChangedNotification, 
        _settingsCompany, 
        _settingsDelivery, 
        _settingsUser, 
        _lorlaLiaEnvironment, 
        _promptDialog,
        _imageOpenDialogFactory,
        _imageValidator,
        _imageRepository,
        _lorlaLiaFileSystem,
        _directoryServices,
        _exceptionHandler,
        _settingsLocation,
        _locationRepositoryWriter,
        _openDialogFactory,
        _industryTypesViewModelFactory,
        _settingsCompanyLogo);

      // The object initializer sets DataContext, so the view is bound to the new view model before
      // the dialog is shown.
      var view = new GeneralSettingsView { DataContext = viewModel };

      // Create returns void, so whatever the dialog returns is discarded here.
      view.ShowDialogModal();
    }
  }  
}
