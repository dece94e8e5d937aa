/*
 * Lets the user choose between including and excluding edging thickness in piece sizes, starting
 * from the panel settings' numeric edging type, and keeps the picked item and a 0/1 code in step.
 * The constructor stores the services, sets the two filter flags and builds three commands:
 * confirm publishes the optimization-settings-changed event and then closes as OK, cancel closes
 * as cancelled, and the third opens the options window on its piece settings tab. Most injected
 * services are held only so they can be passed on to that options view model. A selection change
 * flows from SelectedPieceEdgingOption into PieceEdgingType, and both raise change notices for
 * each other.
 */
namespace LorlaLia.Presentation.Settings
{
    using System.Collections.ObjectModel;
    using System.Windows;
    using LorlaLia.Domain.Materials.Interfaces;
    using LorlaLia.EventAggregation;
    using LorlaLia.Infrastructure;
    using LorlaLia.Infrastructure.Interfaces;
    using LorlaLia.Infrastructure.OptimizationRenderSettings.Interfaces;
    using LorlaLia.Infrastrucutre.Xaml.Interfaces;
    using LorlaLia.Classes;
    using LorlaLia.InfraStructure.Xaml;
    using LorlaLia.Interfaces.Jobs;
    using LorlaLia.Languages.Properties;
    using LorlaLia.Presentation.Settings.Interfaces;
    using LorlaLia.Services.Interfaces;
    using LorlaLia.Dialog;
    using LorlaLia.Settings.Interfaces;
    using LorlaLia.Settings.Interfaces.Entity;
    using Microsoft.Practices.Prism.Commands;
    using Microsoft.Practices.Prism.Events;
    public class PieceSettingsEdgingThicknessSelectorViewModel : DialogViewModelBase
    {
        /// <summary>
        /// The services from here through _imageRepository are read only when
        /// ViewPieceSettingsCommand builds an OptionsViewModel; _eventAggregator is also used by
        /// SelectCommand.
        /// </summary>
        private readonly ISettingsMiscWrapper _settingsMiscWrapper;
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
        private readonly IInputItemPanelSettings _inputItemPanelSettings;
        private readonly ILorlaLiaEnvironment _lorlaLiaEnvironment;
        private readonly ILorlaLiaAnalytics _lorlaLiaAnalytics;
        private readonly IPromptDialog _promptDialog;
        private readonly ImageOpenDialogFactory _imageOpenDialogFactory;
        private readonly ImageValidator _imageValidator;
        private readonly IImageRepository _imageRepository;
        private bool _filterAll;
        private bool _filterSelected;
        /// <summary>
        /// Edging code where 0 means exclude and 1 means include; it starts at 0 until a selection
        /// sets it.
        /// </summary>
        private int _pieceEdgingType;
        private ComboGraphicItem _selectedPieceEdgingOption;
        private DelegateCommand<object> _selectCommand;
        private DelegateCommand<object> _cancelCommand;
        private DelegateCommand<object> _viewPieceSettingsCommand;
        private bool _showWizzardButtons;
        private string _formName;
        /// <summary>
        /// Bound list of choices; items are added in the constructor, include first, so that order
        /// is the order the combo shows.
        /// </summary>
        private readonly ObservableCollection<ComboGraphicItem>
            _pieceEdgingOptions = new ObservableCollection<ComboGraphicItem>();
        /// <summary>
        /// The two option items are fixed instances, and the selection setter compares against them
        /// by reference, so any item put into the selection must be one of these two objects.
        /// </summary>
        private readonly ComboGraphicItem
            _edgingThicknessIncludeGridItem
                                = new ComboGraphicItem(
                                                       Resources.IncludeEdgingThickness,
                                                       Resources.PieceEdgingIncludeImage_ImageName);

        private readonly ComboGraphicItem
            _edgingThicknessExcludeGridItem
                                = new ComboGraphicItem(
                                                       Resources.ExcludeEdgingThickness,
                                                       Resources.PieceEdgingExcludeImage_ImageName);
        public PieceSettingsEdgingThicknessSelectorViewModel(
            bool showWizardButtons,
            string formName,
            bool filterSelected,
            ISettingsMiscWrapper settingsMiscWrapper,
            IEventAggregator eventAggregator,
            ISettingsRepositoryWriter settingsRepositoryWriter,
            IMaterials<ISheetMaterial> sheetMaterials,
            INotificationDialog notificationDialog,
            ISheetMaterialRepository sheetMaterialRepository,
            ISettingsJobDefaults settingsJobDefaults,
            ISettingsJobClient settingsJobClient,
            IOptimizationSettingsChangedNotification optimizationSettingsChangedNotification,
            TaxSettingsSelectorFactory settingsTaxFactory,
            ISettingsCompany settingsCompany,
            ISettingsDelivery settingsDelivery,
            ISettingsUser settingsUser,
            ISettingsOptimizationRender settingsOptimizationRender,
            IInputItemPanelSettings inputItemPanelSettings,
            ILorlaLiaEnvironment lorlaLiaEnvironment,
            ILorlaLiaAnalytics lorlaLiaAnalytics,
            IPromptDialog promptDialog,
            ImageOpenDialogFactory imageOpenDialogFactory,
            ImageValidator imageValidator,
            IImageRepository imageRepository)
        {
            _imageRepository = imageRepository;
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
            _inputItemPanelSettings = inputItemPanelSettings;
            _lorlaLiaEnvironment = lorlaLiaEnvironment;

            // The filter flags always start as opposites; each setter also raises the other's
            // change notice so bound controls refresh together.
            ShowWizzardButtons = showWizardButtons;
            FormName = formName;
            FilterSelected = filterSelected;
            FilterAll = !filterSelected;

            SelectCommand = new DelegateCommand<object>(
                o =>
                {
                    // The event is published before the dialog closes, so listeners run while the
                    // dialog is still open, and it fires even if the user left the selection
                    // unchanged.
                    _eventAggregator.GetEvent<NotifyOptimizationSettingsChanged>()
                        .Publish(true);
                    DialogOk();
                },
                o => true);

            // Cancel closes the dialog without publishing the settings-changed event.
            CancelCommand = new DelegateCommand<object>(o => DialogCancel(),
                                                        o => true);

            ViewPieceSettingsCommand = new DelegateCommand<object>(
                    o =>
                    {
                        // A new options view and view model are created on each run and get the
                        // same service instances that this dialog received, opened on the
                        // PieceSettings tab.
                        var view = new OptionsView();
                        var viewModel = new OptionsViewModel(
                                                            OptionsTab.Piece,
                                                            _settingsMiscWrapper, _eventAggregator,
                                                            _settingsRepositoryWriter, _sheetMaterials, _notificationDialog,
                                                            _sheetMaterialRepository, _settingsJobDefaults, _settingsJobClient,
                                                            _optimizationSettingsChangedNotification, _settingsTaxFactory,
                                                            _settingsCompany, _settingsDelivery, _settingsUser, _settingsOptimizationRender,
                                                            _lorlaLiaEnvironment, _lorlaLiaAnalytics, _promptDialog, _imageOpenDialogFactory,
                                                            _imageValidator, _imageRepository);
                        view.DataContext = viewModel;

                        // Blocks until the user closes the options window; this command does
                        // nothing with the result.
                        var results = view.ShowDialogModal();

                    },
                o => true);
            _pieceEdgingOptions.Add(_edgingThicknessIncludeGridItem);
            _pieceEdgingOptions.Add(_edgingThicknessExcludeGridItem);
            // Maps the stored code to an item, for example 1 selects the include item, which then
            // sets PieceEdgingType to 1. For 0, PieceEdgingType already holds 0, so its setter
            // raises nothing. Any other code leaves the selection null and PieceEdgingType at 0.
            switch (_inputItemPanelSettings.PieceEdgingType)
            {
                case 0:
                    SelectedPieceEdgingOption = _edgingThicknessExcludeGridItem;
                    break;
                case 1:
                    SelectedPieceEdgingOption = _edgingThicknessIncludeGridItem;
                    break;
                default:
                    break;
            }
        }
        public DelegateCommand<object> SelectCommand
        {
            get { return _selectCommand; }
            private set { _selectCommand = value; }
        }
        public DelegateCommand<object> CancelCommand
        {
            get { return _cancelCommand; }
            private set { _cancelCommand = value; }
        }
        /// <summary>
        /// Public so the view can bind to it; only this class sets it.
        /// </summary>
        public DelegateCommand<object> ViewPieceSettingsCommand
        {
            get
            {
                return _viewPieceSettingsCommand;
            }
            private set
            {
                _viewPieceSettingsCommand = value;
            }
        }
        /// <summary>
        /// Gets or sets flag to indicate that data will be shown as wizzard
        /// </summary>
        public bool ShowWizzardButtons
        {
            get
            {
                return _showWizzardButtons;
            }
            set
            {
                _showWizzardButtons = value;
            }
        }
        /// <summary>
        /// Setting one filter flag does not clear the other; only the constructor keeps them
        /// opposite.
        /// </summary>
        public bool FilterAll
        {
            get
            {
                return _filterAll;
            }

            set
            {
                _filterAll = value;
                OnPropertyChanged("FilterAll");
                OnPropertyChanged("FilterSelected"); // cross update
            }
        }
        public bool FilterSelected
        {
            get
            {
                return _filterSelected;
            }
            set
            {
                _filterSelected = value;
                OnPropertyChanged("FilterSelected");
                OnPropertyChanged("FilterAll"); // cross update
            }
        }

        /// <summary>
        /// get form name
        /// </summary>
        public string FormName
        {
            get
            {
                return _formName;
            }
            set
            {
                _formName = value;
            }
        }
        public ObservableCollection<ComboGraphicItem> PieceEdgingOptions
        {
            get
            {
                return _pieceEdgingOptions;
            }
        }
        /// <summary>
        /// Setting an item that is already selected does nothing, so the notices below cannot loop.
        /// </summary>
        public ComboGraphicItem SelectedPieceEdgingOption
        {
            get
            {
                return _selectedPieceEdgingOption;
            }
            set
            {
                if (_selectedPieceEdgingOption != value)
                {
                    _selectedPieceEdgingOption = value;
                    OnPropertyChanged("SelectedPieceEdgingOption");

                    // An item that is neither known option, such as null, is stored but leaves
                    // PieceEdgingType at its last value.
                    if (_selectedPieceEdgingOption == _edgingThicknessExcludeGridItem)
                    {
                        PieceEdgingType = 0;
                    }
                    else if (_selectedPieceEdgingOption == _edgingThicknessIncludeGridItem)
                    {
                        PieceEdgingType = 1;
                    }

                }
            }
        }
        /// <summary>
        /// Read-only from outside; it changes only when SelectedPieceEdgingOption is set to one of
        /// the two known items.
        /// </summary>
        public int PieceEdgingType
        {
            get
            {
                return _pieceEdgingType;
            }
            private set
            {
                // The equality guard stops repeated notices, since this setter raises a notice for
                // SelectedPieceEdgingOption as well.
                if (value != _pieceEdgingType)
                {
                    _pieceEdgingType = value;
                    OnPropertyChanged("PieceEdgingType");
                    // Sends a second notice for the selection because the code and the selected
                    // item describe the same choice, so a view bound to either one refreshes.
                    OnPropertyChanged("SelectedPieceEdgingOption");
                }
            }
        }
    }
}
