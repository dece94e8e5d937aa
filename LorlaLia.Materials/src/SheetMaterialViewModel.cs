/*
 * Provides the bindable editing state for one sheet material, writing most edits straight into the
 * wrapped ISheetMaterial and showing or hiding pricing and cutting-charge fields based on the
 * localisation measurement type. Report tags, sub-sizes and the image are held apart from the
 * material while editing. Report tags live in an observable string list, sub-sizes in a sub-size
 * collection view model, and the image as two flags plus a chosen path. They are written back only
 * when Save runs. Save first rejects a name that matches another material case-insensitively, then
 * commits or deletes the image, converts the tags back, copies the sub-sizes into the material,
 * marks the view saved and closes the window. Cancel only closes the window.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Windows;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using LorlaLia.Dialog;
using LorlaLia.Dialog.Interfaces;
using LorlaLia.Domain.Materials.Interfaces;
using LorlaLia.Handlers;
using LorlaLia.InfraStructure.Xaml;
using LorlaLia.Infrastructure;
using LorlaLia.Infrastructure.Interfaces;
using LorlaLia.Languages.Properties;
using LorlaLia.Measurements.Interfaces;
using LorlaLia.Optimize.Interfaces;
using LorlaLia.Report;
using LorlaLia.Settings.Interfaces;
using Microsoft.Practices.Prism.Commands;

namespace LorlaLia.Materials
{
  /// <summary>
  /// This class implements the ViewModel for the SheetMaterial from and provided all
  /// business logic for creating and updating a new sheet material
  /// </summary>
  public class SheetMaterialViewModel : ViewModelBase
  {
    #region Fields

    /// <summary>
    /// The material being edited; almost every property getter and setter reads or writes it
    /// directly, so those edits take effect immediately, not at Save.
    /// </summary>
    private readonly ISheetMaterial _sheetMaterial;
    private readonly IImageRepository _imageRepository;
    /// <summary>
    /// All known sheet materials, searched at Save for another entry with the same name but a
    /// different UID.
    /// </summary>
    private readonly IMaterials<ISheetMaterial> _sheetMaterials;
    private readonly ISheetSizeFactory _sheetSizeFactory;
    private readonly INotificationDialog _notificationDialog;
    private readonly MaterialSubSizeDialog _materialSubSizeDialog;
    private readonly ReportTagInputDialog _reportTagInputDialog;
    private readonly ImageOpenDialogFactory _imageOpenDialogFactory;
    private readonly ImageValidator _imageValidator;
    private readonly ReportTagParser _reportTagParser;
    private readonly MeasurementMatcher _measurementMatcher;
    private readonly ISettingsTax _settingsTax;
    private readonly ILorlaLiaEnvironment _lorlaLiaEnvironment;
    private readonly ISettingsLocalization _settingsLocalization;

    /// <summary>
    /// Editable copy of the material's report tags, filled in place by the parser in the
    /// constructor and converted back into the material at Save.
    /// </summary>
    private readonly ObservableCollection<string> _reportTags = new ObservableCollection<string>();

    /// <summary>
    /// Currently selected sub-size row; its null state drives whether Edit and Delete are allowed.
    /// </summary>
    private SheetSubSizeViewModel _selectedSubSize;
    /// <summary>
    /// Set when a valid image file has been picked; cleared by Clear Image. At Save it causes
    /// NewImagePath to be stored under the material's UID.
    /// </summary>
    private bool _newImageLoaded;
    /// <summary>
    /// Set by Clear Image and cleared by picking a new image, so at most one of this flag and
    /// _newImageLoaded is true at a time.
    /// </summary>
    private bool _deleteImage;
    /// <summary>
    /// Path of the picked image file, or empty after Clear Image.
    /// </summary>
    private string _ImagePath;
    /// <summary>
    /// Sub-size rows edited in the dialog; copied into Material.SubSheets only by SyncSubSizes at
    /// Save.
    /// </summary>
    private readonly SheetSubSizesViewModel _subSheets;
    private readonly IExceptionHandler _exceptionHandler;
    /// <summary>
    /// True only after a successful Save, so the caller can tell Save from Cancel once the window
    /// closes.
    /// </summary>
    private bool _isSaved;

    #endregion Fields

    #region Constructors

    /// <summary>
    /// Initializes a new instance of the SheetMaterialViewModel class.
    /// </summary>
    /// <param name="imageRepository">The image repository where images are saved.</param>
    /// <param name="sheetMaterial">THe sheet material to edit.</param>
    /// <param name="sheetMaterials"></param>
    /// <param name="sheetSizeFactory">The factory for producing sheet sizes.</param>
    /// <param name="notificationDialog">Dialog for notifying the user of app events.</param>
    /// <param name="sheetSubSizesViewModelFactory">The factory for the sheet sub sizes.</param>
    /// <param name="materialSubSizeDialog">dialog for sub size interaction.</param>
    /// <param name="reportTagInputDialog">Dialog for inputing report tags.</param>
    /// <param name="imageOpenDialogFactory">FActory for image open dialog functionality.</param>
    /// <param name="imageValidator">Validator for images.</param>
    /// <param name="reportTagParser">The parser for report tags.</param>
    /// <param name="measurementMatcher">Matcher for measurents.</param>
    /// <param name="settingsTax">Settings for tax.</param>
    /// <param name="settingsLocalization">Settings for localization.</param>
    /// <param name="lorlaLiaEnvironment">LorlaLia environment for app wide shared properties.</param>
    /// <param name="exceptionHandler">Exception handler singleton.</param>
    public SheetMaterialViewModel(
      IImageRepository imageRepository,
      ISheetMaterial sheetMaterial,
      IMaterials<ISheetMaterial> sheetMaterials,
      ISheetSizeFactory sheetSizeFactory,
      INotificationDialog notificationDialog,
      SheetSubSizesViewModelFactory sheetSubSizesViewModelFactory,
      MaterialSubSizeDialog materialSubSizeDialog,
      ReportTagInputDialog reportTagInputDialog,
      ImageOpenDialogFactory imageOpenDialogFactory,
      ImageValidator imageValidator,
      ReportTagParser reportTagParser,
      MeasurementMatcher measurementMatcher,
      ISettingsTax settingsTax,
      ILorlaLiaEnvironment lorlaLiaEnvironment,
      ISettingsLocalization settingsLocalization,
      IExceptionHandler exceptionHandler)
    {
      _imageRepository = imageRepository;
      _sheetMaterial = sheetMaterial;
      _sheetMaterials = sheetMaterials;
      _sheetSizeFactory = sheetSizeFactory;
      _notificationDialog = notificationDialog;
      _materialSubSizeDialog = materialSubSizeDialog;
      _reportTagInputDialog = reportTagInputDialog;
      _imageOpenDialogFactory = imageOpenDialogFactory;
      _imageValidator = imageValidator;
      _reportTagParser = reportTagParser;
      _measurementMatcher = measurementMatcher;
      _settingsTax = settingsTax;
      _lorlaLiaEnvironment = lorlaLiaEnvironment;
      _settingsLocalization = settingsLocalization;
      _exceptionHandler = exceptionHandler;

      // Both image flags start false, so DisplayImage initially comes from the image repository
      // for the material's UID.
      _newImageLoaded = false;
      _deleteImage = false;

      // Commands are created before anything else can set SelectedSubSize, because its setter
      // raises CanExecuteChanged on the sub-size commands.
      SaveCommand = new DelegateCommand<object>(SaveCommandExecute);
      CancelCommand = new DelegateCommand<object>(CancelCommandExecute);
      BrowseToProVersionCommand = new DelegateCommand<object>(BrowseToProVersionCommandExecute);

      SetupImageCommands();
      SetupReportTagCommands();
      SetupSubSizeCommands();
      // Fills the ReportTags collection in place from the material's stored tags. This works
      // because the parser is handed the existing observable list rather than returning a new one.
      _reportTagParser.GenerateReportTagsFromMaterial(Material.ReportTags, ReportTags);
      // The sub-size view model is built from the material's current sub-sheets. Later edits to it
      // do not touch the material until SyncSubSizes runs.
      _subSheets = sheetSubSizesViewModelFactory.Create(sheetMaterial.SubSheets);
    }

    private void SetupReportTagCommands() {
      AddReportTagCommand = new DelegateCommand<object>(AddReportTagCommandExecute);
      RemoveReportTagCommand = new DelegateCommand<object>(RemoveReportTagCommandExecute);
    }

    private void SetupImageCommands() {
      SelectImageCommand = new DelegateCommand<object>(SelectImageCommandExecute);
      ClearImageCommand = new DelegateCommand<object>(ClearImageCommandExecute);
    }

    private void SetupSubSizeCommands() {
      AddSubSizeCommand = new DelegateCommand<object>(AddSubSizeCommandExecute);
      // Edit and Delete act on SelectedSubSize, so their CanExecute checks are re-evaluated by the
      // SelectedSubSize setter.
      EditSubSizeCommand = new DelegateCommand<object>(EditSubSizeCommandExecute, EditSubSizeCommandCanExecute);
      DeleteSubSizeCommand = new DelegateCommand<object>(DeleteSubSizeCommandExecute, DeleteSubSizeCommandCanExecute);
    }

    /// <summary>
    /// Opens the pro-version link from the environment with the system's default handler; if the
    /// link fails URL validation, nothing happens.
    /// </summary>
    private void BrowseToProVersionCommandExecute(object arg) {
      if(UrlValidator.IsValidUrl(_lorlaLiaEnvironment.LinkToLorlaLiaProUri))
        Process.Start(new ProcessStartInfo(_lorlaLiaEnvironment.LinkToLorlaLiaProUri));
    }

    #endregion Constructors

    #region Properties

    /// <summary>
    /// The save command.
    /// </summary>
    public DelegateCommand<object> SaveCommand { get; private set; }

    /// <summary>
    /// The cancel command.
    /// </summary>
    public DelegateCommand<object> CancelCommand { get; private set; }

    /// <summary>
    /// The select image command.
    /// </summary>
    public DelegateCommand<object> SelectImageCommand { get; private set; }

    /// <summary>
    /// The clear image command.
    /// </summary>
    public DelegateCommand<object> ClearImageCommand { get; private set; }

    /// <summary>
    /// The add report tag command.
    /// </summary>
    public DelegateCommand<object> AddReportTagCommand { get; private set; }

    /// <summary>
    /// The delete report tag command.
    /// </summary>
    public DelegateCommand<object> RemoveReportTagCommand { get; private set; }

    /// <summary>
    /// The add sub size command.
    /// </summary>
    public DelegateCommand<object> AddSubSizeCommand { get; private set; }

    /// <summary>
    /// The edit sub size command.
    /// </summary>
    public DelegateCommand<object> EditSubSizeCommand { get; private set; }

    /// <summary>
    /// The delete sub size command.
    /// </summary>
    public DelegateCommand<object> DeleteSubSizeCommand { get; private set; }

    /// <summary>
    /// The browse to pro version command.
    /// </summary>
    public DelegateCommand<object> BrowseToProVersionCommand { get; private set; }

    /// <summary>
    /// The selected sub size.
    /// </summary>
    public SheetSubSizeViewModel SelectedSubSize
    {
      get { return _selectedSubSize; }
      set
      {
        // Setting the same row again returns early, so no change notification or CanExecute
        // re-evaluation is raised.
        if(ReferenceEquals(value, _selectedSubSize))
          return;
        _selectedSubSize = value;
        OnPropertyChanged("SelectedSubSize");
        // Raise can execute changed for the commands affected by changing the selected sub size.
        AddSubSizeCommand.RaiseCanExecuteChanged();
        EditSubSizeCommand.RaiseCanExecuteChanged();
        DeleteSubSizeCommand.RaiseCanExecuteChanged();
      }
    }

    /// <summary>
    /// Gets or sets a value indicating whether sub sizes can be used on all sheets.
    /// </summary>
    public bool UseSubSizesAllSheets
    {
      // This property and UseSubSizesLastSheet are two inverse views of the same material flag,
      // suited to a pair of radio buttons.
      get { return _sheetMaterial.UseAnyAvailableSubSheets; }
      set
      {
        _sheetMaterial.UseAnyAvailableSubSheets = value;
        // Both names are raised so the opposite radio button updates as well; the same pairing is
        // repeated in UseSubSizesLastSheet.
        OnPropertyChanged("UseSubSizesAllSheets");
        OnPropertyChanged("UseSubSizesLastSheet");
      }
    }

    /// <summary>
    /// Gets or sets a value indicating whether sub sizes can be used on the last sheet.
    /// </summary>
    public bool UseSubSizesLastSheet
    {
      get { return !_sheetMaterial.UseAnyAvailableSubSheets; }
      set
      {
        _sheetMaterial.UseAnyAvailableSubSheets = !value;
        OnPropertyChanged("UseSubSizesLastSheet");
        OnPropertyChanged("UseSubSizesAllSheets");
      }
    }

    /// <summary>
    /// Gets the report tags.
    /// </summary>
    public ObservableCollection<string> ReportTags
    {
      get { return _reportTags; }
    }

    /// <summary>
    /// Gets the sheet subsizes for this material.
    /// </summary>
    public SheetSubSizesViewModel SubSheets
    {
      get { return _subSheets; }
    }

    /// <summary>
    /// gets the text for the sell unit measure.
    /// </summary>
    public string UnitMeasureSellText {
      get {
        // Imperial and non-imperial variants share the same text, and PricePerMillimeter uses the
        // square-meter text. Any type not listed falls back to Resources.Unknown.
        switch(_settingsLocalization.MeasurementType) {

          case MeasurementTypes.InchesDecimal:
            return Resources.SellPerSquareInch;
          case MeasurementTypes.FeetDecimal:
            return Resources.SellPerSquareFoot;
          case MeasurementTypes.InchesBase32:
            return Resources.SellPerSquareInch;
          case MeasurementTypes.FeetBase32:
            return Resources.SellPerSquareFoot;
          case MeasurementTypes.Generic:
            return Resources.SellPerSquareUnit;
          case MeasurementTypes.Millimeters:
            return Resources.SellPerSquareMeter;
          case MeasurementTypes.Centimeters:
            return Resources.SellPerSquareMeter;
          default:
            return Resources.Unknown;
        }
      }
    }

    /// <summary>
    /// Gets a value indicating whether we should show price per square meter.
    /// </summary>
    public bool PricePerSquareMeterShow
    {
      // True for Millimeters or Centimeters, the same test as
      // CuttingChargePricePerMeterShow.
      get { return _measurementMatcher.GenericParse(_settingsLocalization.MeasurementType, MeasurementTypes.Millimeters)
                   || _measurementMatcher.GenericParse(_settingsLocalization.MeasurementType, MeasurementTypes.Centimeters); }
    }

    /// <summary>
    /// show determines if this is a pro version copy.
    /// </summary>
    public bool IsProVersion {
      get {
        return _lorlaLiaEnvironment.IsBusinessEditionActive;
      }
    }

    /// <summary>
    /// Gets a value indicating whether we should show price per square unit.
    /// </summary>
    public bool PricePerSquareUnitShow
    {
      get { return _measurementMatcher.GenericParse(_settingsLocalization.MeasurementType, MeasurementTypes.Generic); }
    }

    /// <summary>
    /// Gets a value indicating whether we should show cutting charge price per foot.
    /// </summary>
    public bool CuttingChargePricePerFootShow
    {
      get { return CuttingChargePricePerModularFootShow(); }
    }
    
    /// <summary>
    /// Gets a value indicating whether we should show cutting charge price per inch.
    /// </summary>
    public bool CuttingChargePricePerInchShow
    {
      get { return CuttingChargePricePerModularInchShow(); }
    }

    /// <summary>
    /// True for any inch or foot based type. For example, ImperialSquareFoot fails the inch check,
    /// passes the foot check, and so returns true.
    /// </summary>
    private bool CuttingChargePricePerModularLengthShow() {
      return CuttingChargePricePerModularInchShow() || CuttingChargePricePerModularFootShow();
    }

    private bool CuttingChargePricePerModularInchShow() {
      if(_measurementMatcher.GenericParse(_settingsLocalization.MeasurementType, MeasurementTypes.InchesBase32))
        return true;
      if(_measurementMatcher.GenericParse(_settingsLocalization.MeasurementType, MeasurementTypes.InchesDecimal))
        return true;
      return false;
    }

    private bool CuttingChargePricePerModularFootShow() {
      if(_measurementMatcher.GenericParse(_settingsLocalization.MeasurementType, MeasurementTypes.FeetDecimal))
        return true;
      if(_measurementMatcher.GenericParse(_settingsLocalization.MeasurementType, MeasurementTypes.FeetBase32))
        return true;
      return false;
    }
    
    /// <summary>
    /// Gets a value indicating whether we should show cutting charge price per meter.
    /// </summary>
    public bool CuttingChargePricePerMeterShow
    {
      get { return _measurementMatcher.GenericParse(_settingsLocalization.MeasurementType, MeasurementTypes.Millimeters)
                   || _measurementMatcher.GenericParse(_settingsLocalization.MeasurementType, MeasurementTypes.Centimeters); }
    }

    /// <summary>
    /// Gets a value indicating whether we should show cutting charge price per unit.
    /// </summary>
    public bool CuttingChargePricePerUnitShow
    {
      get { return _measurementMatcher.GenericParse(_settingsLocalization.MeasurementType, MeasurementTypes.Generic); }
    }

    /// <summary>
    /// Gets a value indicating whether we should show price per square yard.
    /// </summary>
    public bool PricePerSquareYardShow
    {
      // The yard, foot and inch price fields all share one test, so they appear together whenever
      // any inch or foot measurement type is active.
      get { return CuttingChargePricePerModularLengthShow(); }
    }

    /// <summary>
    /// Gets a value indicating whether we should show price per square foot.
    /// </summary>
    public bool PricePerSquareFootShow
    {
      get { return CuttingChargePricePerModularLengthShow(); }
    }

    /// <summary>
    /// Gets a value indicating whether we should show price per square inch.
    /// </summary>
    public bool PricePerSquareInchShow
    {
      get { return CuttingChargePricePerModularLengthShow(); }
    }

    /// <summary>
    /// Gets or sets the length of the sheet.
    /// </summary>
    public double Length
    {
      get { return _sheetMaterial.Size.Length; }
      set
      {
        // The size object is changed through SetLength rather than replaced, so any other holder
        // of the same Size reference sees the new length.
        _sheetMaterial.Size.SetLength(value);
        OnPropertyChanged("Length");
      }
    }

    /// <summary>
    /// Gets or sets the width of the sheet.
    /// </summary>
    public double Width
    {
      get { return _sheetMaterial.Size.Width; }
      set
      {
        _sheetMaterial.Size.SetWidth(value);
        OnPropertyChanged("Width");
      }
    }

    /// <summary>
    /// Gets the <see cref="ISheetMaterial"/>.
    /// </summary>
    public ISheetMaterial Material
    {
      get { return _sheetMaterial; }
    }

    /// <summary>
    /// Gets a value indicating whether to show the tax panel.
    /// </summary>
    public Visibility TaxShow
    {
      get
      {
        // The panel starts collapsed and is made visible if either the first or the second tax
        // applies.
        var visible = Visibility.Collapsed;
        if(_settingsTax.TaxChargeApply)
          visible = Visibility.Visible;
        if(_settingsTax.TaxSecondChargeApply)
          visible = Visibility.Visible;
        return visible;
      }
    }

    /// <summary>
    /// Gets the tax apply1 name.
    /// </summary>
    public string TaxApply1Name
    {
      get
      {
        // The label is the localised "Apply" text followed by the configured tax name, separated
        // by a space.
        return string.Format("{0} {1}", Resources.Apply, _settingsTax.Tax1Name);
      }
    }

    /// <summary>
    /// Gets the tax apply2 name.
    /// </summary>
    public string TaxApply2Name
    {
      get
      {
        return string.Format("{0} {1}", Resources.Apply, _settingsTax.Tax2Name);
      }
    }

    /// <summary>
    /// Gets the tax apply1 show.
    /// </summary>
    public Visibility TaxApply1Show
    {
      get
      {
        return _settingsTax.TaxChargeApply ? Visibility.Visible : Visibility.Collapsed;
      }
    }

    /// <summary>
    /// Gets the tax apply2 show.
    /// </summary>
    public Visibility TaxApply2Show
    {
      get
      {
        return _settingsTax.TaxSecondChargeApply ? Visibility.Visible : Visibility.Collapsed;
      }
    }
    /// <summary>
    /// Gets a value indicating whether the sheet should be priced per whole sheet cost.
    /// </summary>
    public bool PriceMethodPerFullSheet
    {
      get
      {
        return _sheetMaterial.PriceMethod == SheetPricingMethod.PerFullSheet;
      }
      set
      {
        // A false value is ignored. When a radio button is deselected it sends false, and the
        // newly chosen option's setter makes the actual change.
        if(!value)
          return;

        // Notifications are raised only when the method really changes, and both pricing
        // properties are raised so the paired radio buttons stay consistent.
        if(!(_sheetMaterial.PriceMethod == SheetPricingMethod.PerFullSheet))
        {
          _sheetMaterial.PriceMethod = SheetPricingMethod.PerFullSheet;
          OnPropertyChanged("PriceMethodPerFullSheet");
          OnPropertyChanged("PriceMethodPerUnit");
        }
      }
    }


    /// <summary>
    /// Gets a value indicating whether the sheet should be priced per size unit.
    /// </summary>
    public bool PriceMethodPerUnit
    {
      get
      {
        return _sheetMaterial.PriceMethod == SheetPricingMethod.PerSqm;
      }
      set
      {
        // False is ignored for the same radio-button reason as PriceMethodPerFullSheet; only
        // selecting this option switches the method.
        if(!value)
          return;

        if(!(_sheetMaterial.PriceMethod == SheetPricingMethod.PerSqm))
        {
          _sheetMaterial.PriceMethod = SheetPricingMethod.PerSqm;
          OnPropertyChanged("PriceMethodPerFullSheet");
          OnPropertyChanged("PriceMethodPerUnit");
        }
      }
    }

    /// <summary>
    /// Gets a value indicating whether the cutting cost per unit length is enabled.
    /// </summary>
    public bool CuttingCostPerUnitLengthEnabled
    {
      get
      {
        // The charge entry is enabled only when this charge is switched on and the business
        // edition is active. CuttingChargePerUnitLengthApply raises this property when it changes.
        return _sheetMaterial.CuttingChargePerUnitLength && IsProVersion;
      }
    }

    /// <summary>
    /// Gets a value indicating whether the cutting cost per sheet is enabled.
    /// </summary>
    public bool CuttingCostPerSheetEnabled
    {
      get
      {
        return _sheetMaterial.CuttingChargePerSheet && IsProVersion;
      }
    }

    /// <summary>
    /// Gets a value indicating whether the cutting cost per cut is enabled.
    /// </summary>
    public bool CuttingCostPerCutEnabled
    {
      get
      {
        return _sheetMaterial.CuttingChargePerCut && IsProVersion;
      }
    }

    /// <summary>
    /// Is per unit length applied.
    /// </summary>
    public bool CuttingChargePerUnitLengthApply
    {
      get { return _sheetMaterial.CuttingChargePerUnitLength; }
      set
      {
        // The matching Enabled property is also raised, because its value depends on this flag.
        _sheetMaterial.CuttingChargePerUnitLength = value;
        OnPropertyChanged("CuttingChargePerUnitLengthApply");
        OnPropertyChanged("CuttingCostPerUnitLengthEnabled");
      }
    }

    /// <summary>
    /// Is per sheet applied.
    /// </summary>
    public bool CuttingChargePerSheetApply
    {
      get { return _sheetMaterial.CuttingChargePerSheet; }
      set
      {
        _sheetMaterial.CuttingChargePerSheet = value;
        OnPropertyChanged("CuttingChargePerSheetApply");
        OnPropertyChanged("CuttingCostPerSheetEnabled");
      }
    }

    /// <summary>
    /// Is per cut applied.
    /// </summary>
    public bool CuttingChargePerCutApply
    {
      get { return _sheetMaterial.CuttingChargePerCut; }
      set
      {
        _sheetMaterial.CuttingChargePerCut = value;
        OnPropertyChanged("CuttingChargePerCutApply");
        OnPropertyChanged("CuttingCostPerCutEnabled");
      }
    }

    /// <summary>
    /// Gets or sets the sheet trim top.
    /// </summary>
    public double SheetTrimTop
    {
      get {
        return _sheetMaterial.SheetTrimTop;
      }
      set
      {
        // Trim values are stored on the material as given, with no range checking here.
        _sheetMaterial.SheetTrimTop = value;
        OnPropertyChanged("SheetTrimTop");
      }
    }

    /// <summary>
    /// Gets or sets the sheet trim left.
    /// </summary>
    public double SheetTrimLeft
    {
      get {
        return _sheetMaterial.SheetTrimLeft;
      }
      set
      {
        _sheetMaterial.SheetTrimLeft = value;
        OnPropertyChanged("SheetTrimLeft");
      }
    }

    /// <summary>
    /// Gets or sets the sheet trim bottom.
    /// </summary>
    public double SheetTrimBottom
    {
      get {
        return _sheetMaterial.SheetTrimBottom;
      }
      set
      {
        _sheetMaterial.SheetTrimBottom = value;
        OnPropertyChanged("SheetTrimBottom");
      }
    }

    /// <summary>
    /// Gets or sets the sheet trim right.
    /// </summary>
    public double SheetTrimRight
    {
      get {
        return _sheetMaterial.SheetTrimRight;
      }
      set
      {
        _sheetMaterial.SheetTrimRight = value;
        OnPropertyChanged("SheetTrimRight");
      }
    }

    /// <summary>
    /// Gets or sets a value indicating the trim has been excluded from cutting price.
    /// </summary>
    public bool ExcludeTrimFromCuttingPrice {
      get {
        return _sheetMaterial.ExcludeTrimFromCuttingPrice;
      }
      set
      {
        _sheetMaterial.ExcludeTrimFromCuttingPrice = value;
        OnPropertyChanged("ExcludeTrimFromCuttingPrice");
      }
    }

    /// <summary>
    /// Gets or sets a value indicating whether the global sheet trim is overriden by the material.
    /// </summary>
    public bool OverrideGlobalSheetTrim {
      get {
        return _sheetMaterial.OverrideGlobalSheetTrim;
      }
      set
      {
        _sheetMaterial.OverrideGlobalSheetTrim = value;
        OnPropertyChanged("OverrideGlobalSheetTrim");
      }
    }

    /// <summary>
    /// Gets or sets a value indicating whether the material view was saved to memory.
    /// </summary>
    public bool IsSaved {
      get { return _isSaved; }
      set
      {
        // No change notification is raised; callers read this after the window has closed.
        _isSaved = value;
      }
    }
    
    /// <summary>
    /// Gets the new image path.
    /// </summary>
    public string NewImagePath {
      get { return _ImagePath; }
      // Setting the path also raises DisplayImage so the view reloads the image from the flags and
      // path.
      private set {
        _ImagePath = value;
        OnPropertyChanged("NewImagePath");
        OnPropertyChanged("DisplayImage");
      }
    }

    /// <summary>
    /// get the display Image.
    /// </summary>
    public BitmapSource DisplayImage {
      get {
        // Precedence is a pending delete, then a newly picked file, then the stored repository
        // image. A pending delete shows an empty BitmapImage even though the stored image still
        // exists until Save.
        if(_deleteImage) {
          return new BitmapImage();
        }
        if(_newImageLoaded) {
          // A new BitmapImage is created on every read of this property; nothing is cached.
          return new BitmapImage(new Uri(NewImagePath));
        }
        return _imageRepository.GetImage(Material.UID);
      }
    }

    #endregion Properties

    #region Command methods

    private bool EditSubSizeCommandCanExecute(object obj) {
      return SelectedSubSize != null;
    }

    private bool DeleteSubSizeCommandCanExecute(object obj) {
      return SelectedSubSize != null;
    }

    private void SyncSubSizes() {
      // The material's list is cleared and refilled from the view-model rows in order, so rows
      // removed in the editor disappear from the material. This runs only from Save, so Cancel
      // leaves the material's sub-sheets as they were.
      Material.SubSheets.Clear();
      foreach(var subsheet in SubSheets)
        Material.SubSheets.Add(subsheet.SheetSize);
    }

    private void AddReportTagCommandExecute(object obj) {
      // A cancelled dialog adds nothing.
      var result = _reportTagInputDialog.Show();
      if(!result.DialogResult) {
        return;
      }

      // Exact, case-sensitive duplicates are silently ignored, so each tag appears in the list at
      // most once.
      if(ReportTags.Contains(result.ReportTag)) {
        return;
      }

      ReportTags.Add(result.ReportTag);
    }

    private void RemoveReportTagCommandExecute(object obj) {
      // The command parameter is the selected tag; with no selection nothing is removed. Any
      // parameter is turned into a string before removal.
      if(obj == null)
        return;

      var selectedTag = obj.ToString();
      ReportTags.Remove(selectedTag);
    }

    private void AddSubSizeCommandExecute(object obj) {
      // A new sub-size starts with all four measurements at zero and is edited in the dialog
      // alongside the material's full sheet size.
      var newEmptyMeasurement = _sheetSizeFactory.Create(0, 0, 0, 0);
      var result = _materialSubSizeDialog.Show(_sheetMaterial.Size, newEmptyMeasurement);
      if(!result.DialogResult)
        return;

      // The row returned by the collection becomes the selection, which also refreshes the Edit
      // and Delete commands.
      SelectedSubSize = _subSheets.Add(result.Value);
    }

    private void EditSubSizeCommandExecute(object obj) {
      // The dialog edits a copy, so cancelling leaves the selected row's size unchanged.
      var subsheet = _sheetSizeFactory.CopyExisting(SelectedSubSize.SheetSize);
      var result = _materialSubSizeDialog.Show(_sheetMaterial.Size, subsheet);

      if(!result.DialogResult)
        return;

      // An accepted edit replaces the old row with a new one built from another copy of the dialog
      // result, and that new row is then selected.
      _subSheets.Remove(SelectedSubSize);
      SelectedSubSize = _subSheets.Add(_sheetSizeFactory.CopyExisting(result.Value));
    }

    private void DeleteSubSizeCommandExecute(object obj) {
      _subSheets.Remove(SelectedSubSize);
    }

    private void ClearImageCommandExecute(object obj) {

      _newImageLoaded = false;
      // Clearing marks the stored image for deletion at Save and discards any picked file. Nothing
      // is removed from the repository yet.
      _deleteImage = true;
      OnPropertyChanged("DisplayImage");
      // The emptied path raises DisplayImage again; with _deleteImage set, the view gets an empty
      // image.
      NewImagePath = string.Empty;
    }

    private void SelectImageCommandExecute(object obj) {
      // Opens the file dialog in the current working directory. The chosen file name arrives later
      // through CompleteOpenDialog.
      _imageOpenDialogFactory.OpenImage(_lorlaLiaEnvironment.CurrentWorkingDirectoryPath, string.Empty, CompleteOpenDialog);
    }

    private void CompleteOpenDialog(string fileName) {

      // If the validator rejects the file, both flags and the path stay as they were.
      if(!_imageValidator.NotifyValidImage(fileName))
        return;

      // Picking a valid file cancels any pending delete, so Save will store this file under the
      // material's UID.
      _newImageLoaded = true;
      _deleteImage = false;
      OnPropertyChanged("DisplayImage");
      NewImagePath = fileName;
    }

    private void SaveCommandExecute(object obj) {
      // Ensure we don't have a clashing name.
      var enumerable = _sheetMaterials.Where(c => c.Name.ToLower() == _sheetMaterial.Name.ToLower() && c.UID != _sheetMaterial.UID);
      if(enumerable.Any())
      {
        _notificationDialog.ShowError(Resources.DuplicateMaterialName, Resources.MaterialError);
        return;
      }

      // Set image
      SaveNewImage();

      // Remove image
      RemoveOldImage();

      // parse the report tags
      Material.ReportTags = _reportTagParser.UpdateMaterialFromReportTags(ReportTags);

      SyncSubSizes();
      // IsSaved is set before CloseWindow, so it is already true when the window closes.
      IsSaved = true;
      CloseWindow = true;
    }

    private void RemoveOldImage() {
      // Remove image
      if(_deleteImage)
        _imageRepository.DeleteImage(Material.UID);
    }

    private void SaveNewImage() {
      // Set image
      if(_newImageLoaded) {
        try {
          // The picked file is stored under the material's UID. If this throws, the error is
          // reported with a combined message and Save carries on and closes the window.
          _imageRepository.SetImage(Material.UID, NewImagePath);
        }
        catch(Exception e) {
          _exceptionHandler.HandleWithCustomMessage(e, Resources.ThereWasAnErrorCommitingAnImageToTheRepository+Resources.Separator+e.Message);
        }
      }
    }

    private void CancelCommandExecute(object obj)
    {
      // Only the window is closed. Tags, sub-sizes and the image are not written back, and IsSaved
      // stays false.
      CloseWindow = true;
    }

    /// <summary>
    /// Gets a solid color brush for enabled properties.
    /// </summary>
    public SolidColorBrush DisabledColor {
      get {
        // The brush is chosen by edition: a colour parsed from a hex string when the business
        // edition is active, DarkKhaki otherwise. A new brush is created on every read.
        return _lorlaLiaEnvironment.IsBusinessEditionActive ? (SolidColorBrush) new BrushConverter().ConvertFrom("#CEBCB7") : new SolidColorBrush(Colors.DarkKhaki);
      }
    }

    #endregion Command methods
  }
}
