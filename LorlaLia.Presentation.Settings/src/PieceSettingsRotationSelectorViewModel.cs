/*
 * Backs a dialog where the user picks one of three piece-rotation modes and whether edging
 * thickness is included, each shown as a ComboGraphicItem with an image. The constructor fills
 * both option lists from five fixed item fields and preselects entries from the numeric codes in
 * IInputItemPanelSettings. The selection setters then turn the chosen item back into
 * PieceRotationType and PieceEdgingType. Most injected services are held only so ViewSettings can
 * build an OptionsViewModel on the Optimization tab. Select publishes
 * NotifyOptimizationSettingsChanged and then closes with OK, while Cancel only closes.
 */
namespace LorlaLia.Presentation.Settings
{
    using System.Collections.ObjectModel;

    using LorlaLia.Domain.Materials.Interfaces;
    using LorlaLia.EventAggregation;
    using LorlaLia.Infrastructure;
    using LorlaLia.Infrastructure.Interfaces;
    using LorlaLia.Infrastrucutre.Xaml.Interfaces;
    using LorlaLia.Interfaces.Jobs;
    using LorlaLia.Infrastructure.OptimizationRenderSettings.Interfaces;
    using LorlaLia.Classes;
    using LorlaLia.InfraStructure.Xaml;
    using LorlaLia.Languages.Properties;
    using LorlaLia.Optimize.Interfaces;
    using LorlaLia.Dialog;
    using LorlaLia.Settings.Interfaces;
    using LorlaLia.Settings.Interfaces.Entity;

    using Microsoft.Practices.Prism.Commands;
    using Microsoft.Practices.Prism.Events;

    public class PieceSettingsRotationSelectorViewModel : DialogViewModelBase
    {
        /// <summary>
        /// Every service from here down except inputItemPanelSettings is passed unchanged to
        /// OptionsViewModel in ViewSettings; eventAggregator is also used by Select to publish the
        /// change event.
        /// </summary>
        private readonly ISettingsMiscWrapper settingsMiscWrapper;
        private readonly IEventAggregator eventAggregator;
        private readonly ISettingsRepositoryWriter settingsRepositoryWriter;
        private readonly IMaterials<ISheetMaterial> sheetMaterials;
        private readonly INotificationDialog notificationDialog;
        private readonly ISheetMaterialRepository sheetMaterialRepository;
        private readonly ISettingsJobDefaults settingsJobDefaults;
        private readonly ISettingsJobClient settingsJobClient;
        private readonly IOptimizationSettingsChangedNotification optimizationSettingsChangedNotification;
        private readonly TaxSettingsSelectorFactory settingsTaxFactory;
        private readonly ISettingsCompany settingsCompany;
        private readonly ISettingsDelivery settingsDelivery;
        private readonly ISettingsUser settingsUser;
        private readonly ISettingsOptimizationRender settingsOptimizationRender;
        private readonly IInputItemPanelSettings inputItemPanelSettings;
        private readonly ILorlaLiaEnvironment environment;
        private readonly ILorlaLiaAnalytics lorlaLiaAnalytics;
        private readonly IPromptDialog promptDialog;
        private readonly ImageOpenDialogFactory imageOpenDialogFactory;
        private readonly ImageValidator imageValidator;
        private readonly IImageRepository imageRepository;

        /// <summary>
        /// The constructor sets filterAll and filterSelected as opposites from its filterSelected
        /// argument, so exactly one starts true.
        /// </summary>
        private bool filterAll;

        private bool filterSelected;

        private string formName;

        /// <summary>
        /// Both lists are readonly and are filled once in the constructor; the view reaches them
        /// through PieceRotationOptions and PieceEdgingOptions.
        /// </summary>
        private readonly ObservableCollection<ComboGraphicItem> pieceRotationOptions = new ObservableCollection<ComboGraphicItem>();

        private readonly ObservableCollection<ComboGraphicItem> pieceEdgingOptions = new ObservableCollection<ComboGraphicItem>();

        private ComboGraphicItem selectedPieceRotationOption;

        private ComboGraphicItem selectedPieceEdgingOption;

        /// <summary>
        /// Numeric edging code: 0 means edging thickness is excluded and 1 means it is included,
        /// the same codes read from inputItemPanelSettings.PieceEdgingType.
        /// </summary>
        private int pieceEdgingType;

        private CanRotateOptions pieceRotationType;
        private DelegateCommand<object> selectCommand;
        private DelegateCommand<object> cancelCommand;
        private DelegateCommand<object> viewPieceSettingsCommand;
        private bool showWizzardButtons;

        /// <summary>
        /// These five items are the only values the selection setters recognise; a selected item
        /// that is none of them is stored but leaves the matching type property unchanged.
        /// </summary>
        private readonly ComboGraphicItem noPieceRotationOption
            = new ComboGraphicItem(Resources.NoRotation, AnimatedImages.JobIndicatorRotationNone);

        private readonly ComboGraphicItem ignorePofPieceRotationOption
            = new ComboGraphicItem(Resources.RotateRegardlessofGrain, AnimatedImages.JobIndicatorRotationRotate);

        /// <summary>
        /// The label is the rotate-if-no-grain text, then a space, then the Recommended text.
        /// </summary>
        private readonly ComboGraphicItem obeyPofPieceRotationOption = new ComboGraphicItem(
            Resources.RotateIfNoGrain + " " + Resources.Recommended,
            AnimatedImages.JobIndicatorRotationGrain);

        private readonly ComboGraphicItem includeEdgingThicknessOption
            = new ComboGraphicItem(Resources.IncludeEdgingThickness, AnimatedImages.JobIndicatorEdgeIn);

        private readonly ComboGraphicItem excludeEdgingThicknessOption
            = new ComboGraphicItem(Resources.ExcludeEdgingThickness, AnimatedImages.JobIndicatorEdgeOut);

        /// <summary>
        /// Takes two display values, the initial filter choice and the services, in that order;
        /// only inputItemPanelSettings is read here, to preselect the two combos.
        /// </summary>
        public PieceSettingsRotationSelectorViewModel(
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
            this.imageRepository = imageRepository;
            this.imageValidator = imageValidator;
            this.imageOpenDialogFactory = imageOpenDialogFactory;
            this.promptDialog = promptDialog;
            this.lorlaLiaAnalytics = lorlaLiaAnalytics;
            this.settingsMiscWrapper = settingsMiscWrapper;
            this.eventAggregator = eventAggregator;
            this.settingsRepositoryWriter = settingsRepositoryWriter;
            this.sheetMaterials = sheetMaterials;
            this.notificationDialog = notificationDialog;
            this.sheetMaterialRepository = sheetMaterialRepository;
            this.settingsJobDefaults = settingsJobDefaults;
            this.settingsJobClient = settingsJobClient;
            this.optimizationSettingsChangedNotification = optimizationSettingsChangedNotification;
            this.settingsTaxFactory = settingsTaxFactory;
            this.settingsCompany = settingsCompany;
            this.settingsDelivery = settingsDelivery;
            this.settingsUser = settingsUser;
            this.settingsOptimizationRender = settingsOptimizationRender;
            this.inputItemPanelSettings = inputItemPanelSettings;
            this.environment = lorlaLiaEnvironment;

            this.ShowWizzardButtons = showWizardButtons;
            this.FormName = formName;
            this.FilterSelected = filterSelected;
            this.FilterAll = !filterSelected;

            // All three can-execute handlers return true, so bound controls for these commands are
            // always enabled.
            this.SelectCommand = new DelegateCommand<object>(this.Select, this.CanSelect);
            this.CancelCommand = new DelegateCommand<object>(this.Cancel, this.CanCancel);
            this.ViewPieceSettingsCommand = new DelegateCommand<object>(this.ViewSettings, this.CanViewSettings);

            // Preselection maps a stored 1 to include and a stored 0 to exclude, and any other
            // code matches no case and leaves the selection null. Example: a stored 1 selects
            // include, and its setter changes PieceEdgingType from its default 0 to 1 and
            // notifies. A stored 0 selects exclude, but the code is already 0, so no
            // PieceEdgingType notification fires.
            pieceEdgingOptions.Add(includeEdgingThicknessOption);
            pieceEdgingOptions.Add(excludeEdgingThicknessOption);
            switch (inputItemPanelSettings.PieceEdgingType)
            {
                case 0:
                    SelectedPieceEdgingOption = excludeEdgingThicknessOption;
                    break;
                case 1:
                    SelectedPieceEdgingOption = includeEdgingThicknessOption;
                    break;
            }

            pieceRotationOptions.Add(noPieceRotationOption);
            pieceRotationOptions.Add(ignorePofPieceRotationOption);
            pieceRotationOptions.Add(obeyPofPieceRotationOption);
            // Stored codes map 0 to no rotation, 1 to rotate regardless of grain and 2 to rotate
            // only if there is no grain; any other value leaves nothing selected and
            // PieceRotationType at its default.
            switch (inputItemPanelSettings.PieceRotationType)
            {
                case 0:
                    SelectedPieceRotationOption = noPieceRotationOption;
                    break;
                case 1:
                    SelectedPieceRotationOption = ignorePofPieceRotationOption;
                    break;
                case 2:
                    SelectedPieceRotationOption = obeyPofPieceRotationOption;
                    break;
            }
        }

        public DelegateCommand<object> SelectCommand
        {
            get
            {
                return this.selectCommand;
            }

            private set
            {
                this.selectCommand = value;
            }
        }

        public DelegateCommand<object> CancelCommand
        {
            get
            {
                return this.cancelCommand;
            }

            private set
            {
                this.cancelCommand = value;
            }
        }

        public DelegateCommand<object> ViewPieceSettingsCommand
        {
            get
            {
                return this.viewPieceSettingsCommand;
            }

            private set
            {
                this.viewPieceSettingsCommand = value;
            }
        }

        private bool CanSelect(object param)
        {
            return true;
        }

        private bool CanCancel(object param)
        {
            return true;
        }

        private bool CanViewSettings(object param)
        {
            return true;
        }

        private void Select(object param)
        {
            // The event is published before DialogOk closes the dialog; the Cancel path publishes
            // nothing, so listeners react only when the user confirms.
            this.eventAggregator.GetEvent<NotifyOptimizationSettingsChanged>().Publish(true);
            this.DialogOk();
        }

        private void Cancel(object param)
        {
            // Closes through DialogCancel without publishing anything or touching settings.
            this.DialogCancel();
        }

        private void ViewSettings(object param)
        {
            // Each call builds a fresh options view and view model, opened on the Optimization tab
            // with this dialog's services, and then shows it with ShowDialogModal.
            OptionsView view = new OptionsView();
            view.DataContext = new OptionsViewModel(
                OptionsTab.Optimizer,
                settingsMiscWrapper,
                eventAggregator,
                settingsRepositoryWriter,
                sheetMaterials,
                notificationDialog,
                sheetMaterialRepository,
                settingsJobDefaults,
                settingsJobClient,
                optimizationSettingsChangedNotification,
                settingsTaxFactory,
                settingsCompany,
                settingsDelivery,
                settingsUser,
                settingsOptimizationRender,
                environment,
                lorlaLiaAnalytics,
                promptDialog,
                imageOpenDialogFactory,
                imageValidator,
                imageRepository);
            view.ShowDialogModal();
        }
        #region WPF style binding

        /// <summary>
        /// Raises no change notification, so a later change is not pushed to bound controls.
        /// </summary>
        public bool ShowWizzardButtons
        {
            get
            {
                return this.showWizzardButtons;
            }

            set
            {
                this.showWizzardButtons = value;
            }
        }


        /// <summary>
        /// Raises notifications for FilterSelected and VisibilityFilterElementsOption, and it does
        /// not change the value of FilterSelected.
        /// </summary>
        public bool FilterAll
        {
            get
            {
                return this.filterAll;
            }

            set
            {
                this.filterAll = value;
                this.OnPropertyChanged("FilterSelected");
                this.OnPropertyChanged("VisibilityFilterElementsOption");
            }
        }

        /// <summary>
        /// Raises the same two notifications as FilterAll, in the opposite order, and leaves
        /// FilterAll's value as it was.
        /// </summary>
        public bool FilterSelected
        {
            get
            {
                return this.filterSelected;
            }

            set
            {
                this.filterSelected = value;
                this.OnPropertyChanged("VisibilityFilterElementsOption");
                this.OnPropertyChanged("FilterSelected");
            }
        }

        /// <summary>
        /// Like ShowWizzardButtons, this holds the constructor's value and raises no change
        /// notification.
        /// </summary>
        public string FormName
        {
            get
            {
                return this.formName;
            }

            set
            {
                this.formName = value;
            }
        }

        /// <summary>
        /// Returns the same collection instance for the life of the view model, since there is no
        /// setter.
        /// </summary>
        public ObservableCollection<ComboGraphicItem> PieceRotationOptions
        {
            get
            {
                return this.pieceRotationOptions;
            }
        }

        public ObservableCollection<ComboGraphicItem> PieceEdgingOptions
        {
            get
            {
                return this.pieceEdgingOptions;
            }
        }

        /// <summary>
        /// Does nothing when given the current item. A recognised item sets PieceRotationType,
        /// whose setter raises SelectedPieceRotationOption as well, so one change can notify this
        /// property twice. Example: choosing the ignore-grain item while the type is NoRotation
        /// sets IgnorePof and raises SelectedPieceRotationOption from both setters.
        /// </summary>
        public ComboGraphicItem SelectedPieceRotationOption
        {
            get
            {
                return this.selectedPieceRotationOption;
            }

            set
            {
                if (this.selectedPieceRotationOption != value)
                {
                    this.selectedPieceRotationOption = value;
                    if (this.selectedPieceRotationOption == this.noPieceRotationOption)
                    {
                        this.PieceRotationType = CanRotateOptions.No;
                    }
                    else if (this.selectedPieceRotationOption == this.ignorePofPieceRotationOption)
                    {
                        this.PieceRotationType = CanRotateOptions.Yes;
                    }
                    else if (this.selectedPieceRotationOption == this.obeyPofPieceRotationOption)
                    {
                        this.PieceRotationType = CanRotateOptions.IfNoGrain;
                    }
                    this.OnPropertyChanged("SelectedPieceRotationOption");
                }
            }
        }

        public ComboGraphicItem SelectedPieceEdgingOption
        {
            get
            {
                return this.selectedPieceEdgingOption;
            }

            set
            {
                // Unlike the rotation setter, this one notifies before updating the code. Example:
                // choosing include while the code is 0 raises SelectedPieceEdgingOption, then sets
                // the code to 1, which raises PieceEdgingType and SelectedPieceEdgingOption again.
                if (this.selectedPieceEdgingOption != value)
                {
                    this.selectedPieceEdgingOption = value;
                    this.OnPropertyChanged("SelectedPieceEdgingOption");
                    if (this.selectedPieceEdgingOption == this.excludeEdgingThicknessOption)
                    {
                        this.PieceEdgingType = 0;
                    }
                    else if (this.selectedPieceEdgingOption == this.includeEdgingThicknessOption)
                    {
                        this.PieceEdgingType = 1;
                    }
                }
            }
        }

        /// <summary>
        /// Setting the code directly does not change SelectedPieceEdgingOption; it only raises a
        /// notification for it, so bound controls reread the same selected item.
        /// </summary>
        public int PieceEdgingType
        {
            get
            {
                return this.pieceEdgingType;
            }

            set
            {
                if (value != this.pieceEdgingType)
                {
                    this.pieceEdgingType = value;
                    this.OnPropertyChanged("PieceEdgingType");
                    this.
                    OnPropertyChanged("SelectedPieceEdgingOption");
                }
            }
        }

        /// <summary>
        /// As with PieceEdgingType, setting this directly leaves SelectedPieceRotationOption as it
        /// was and only raises a notification for it; the value flows only from the selection to
        /// the type, never back.
        /// </summary>
        public CanRotateOptions PieceRotationType
        {
            get
            {
                return this.pieceRotationType;
            }

            set
            {
                if (value != this.pieceRotationType)
                {
                    this.pieceRotationType = value;
                    this.OnPropertyChanged("PieceRotationType");
                    this.
                    OnPropertyChanged("SelectedPieceRotationOption");
                }
            }
        }
        #endregion
    }
}
