/*
 * Holds every editable option of the options dialog as change-notifying properties, fills them
 * from LorlaLiaSettings.Settings in LoadFromDisk, and in OnSave writes them back, saves to disk and
 * publishes an OptionsSavedEvent. Combo-box choices are ComboGraphicItem instances matched by
 * reference against private item fields, and their setters turn the choice into the integer or
 * enum codes that are stored. Per-tab reset methods put fixed defaults or resource placeholder
 * texts into the properties; OnRestoreDefaults picks one by TabSelectedIndex, while
 * OnRestoreAllDefaultTabs runs them all, each behind a Yes/No prompt. Colours live as hex strings
 * and become a Color only while the picker dialog is open. Nothing reaches the settings store
 * until OnSave runs; cancelling only closes.
 */
namespace LorlaLia.Forms.ViewModels
{
  #region Using Directives

  using System;
  using System.Collections.Generic;
  using System.Collections.ObjectModel;
  using System.Linq;
  using System.Windows;
  using System.Windows.Media;

  using LorlaLia.Controls.Colour;
  using LorlaLia.Properties;

  using LorlaLiaCommon;
  using LorlaLiaCommon.Events;
  using LorlaLiaCommon.Parsers.Colour;
  using LorlaLiaDL.Interfaces;

  using Color = System.Windows.Media.Color;
  using ComboGraphicItem = LorlaLia.Classes.ComboGraphicItem;
  using DelegateCommand = Microsoft.Practices.Composite.Presentation.Commands.DelegateCommand<object>;
  using EventAggregator = Microsoft.Practices.Composite.Events.EventAggregator;
  using MessageBox = System.Windows.MessageBox;
  using MessageBoxButton = System.Windows.MessageBoxButton;
  using MessageBoxResult = System.Windows.MessageBoxResult;

  using Res = LorlaLia.Properties.Resources;

  #endregion

  /// <summary>
  ///   Options Dialog view model - entire options system set in this view model
  /// </summary>
  public partial class OptionsViewModel : ViewModelBase
  {
    // ReSharper disable InconsistentNaming
    /// <summary>
    ///   Tab selected constant 0 - makes code easier to read
    /// </summary>
    private const int TAB_0 = 0;

    /// <summary>
    ///   Tab selected constant 1 - makes code easier to read
    /// </summary>
    private const int TAB_1 = 1;

    /// <summary>
    ///   Tab selected constant 2 - makes code easier to read
    /// </summary>
    private const int TAB_2 = 2;

    /// <summary>
    ///   Tab selected constant 3 - makes code easier to read
    /// </summary>
    private const int TAB_3 = 3;

    /// <summary>
    ///   Tab selected constant 4 - makes code easier to read
    /// </summary>
    private const int TAB_4 = 4;

    /// <summary>
    ///   Tab selected constant 5 - makes code easier to read
    /// </summary>
    private const int TAB_5 = 5;

    /// <summary>
    ///   Tab selected constant 6 - makes code easier to read
    /// </summary>
    private const int TAB_6 = 6;

    /// <summary>
    ///   Tab selected constant 7 - makes code easier to read
    /// </summary>
    private const int TAB_7 = 7;

    /// <summary>
    ///   Tab selected constant 8 - makes code easier to read
    /// </summary>
    private const int TAB_8 = 8;

    /// <summary>
    ///   Tab selected constant 9 - makes code easier to read
    /// </summary>
    private const int TAB_9 = 9;
    // ReSharper restore InconsistentNaming

    /// <summary>
    ///   Event aggregator reference
    /// </summary>
    private EventAggregator _Event;

    /// <summary>
    ///   Tab selected index - value 0-> n
    /// </summary>
    private int _TabSelectedIndex;

    /// <summary>
    ///   Minimum stock length - double
    /// </summary>
    private double _MinPieceLength;

    /// <summary>
    ///   Minimum stock width - double
    /// </summary>
    private double _MinPieceWidth;

    /// <summary>
    ///   Blade width - double
    /// </summary>
    private double _BladeWidth;

    /// <summary>
    ///   Line thickness screen to draw sheet lines - integer
    /// </summary>
    private int _DrawingScreenLineThicknessSheet;

    /// <summary>
    ///   Line thickness screen to draw stock lines - integer
    /// </summary>
    private int _DrawingScreenLineThicknessPiece;

    /// <summary>
    ///   Line thickness screen to draw edging lines - integer
    /// </summary>
    private int _DrawingScreenLineThicknessEdging;

    /// <summary>
    ///   Font size screen to draw stock labels with - integer
    /// </summary>
    private int _DrawingScreenFontSizeLabelPiece;

    /// <summary>
    ///   Font size screen to draw stock dimensions with - integer
    /// </summary>
    private int _DrawingScreenFontSizeLabelPieceDimension;

    /// <summary>
    ///   Font size screen to draw sheet dimensions with - integer
    /// </summary>
    private int _DrawingScreenFontSizeLabelSheetDimension;

    /// <summary>
    ///   Symbol shown on the pieces on screen - integer
    /// </summary>
    private int _DrawingScreenPieceSymbolOption;

    /// <summary>
    ///   Line thickness print to draw sheet lines - integer
    /// </summary>
    private int _DrawingPrintLineThicknessSheet;

    /// <summary>
    ///   Line thickness print to draw stock lines - integer
    /// </summary>
    private int _DrawingPrintLineThicknessPiece;

    /// <summary>
    ///   Line thickness print to draw edging lines - integer
    /// </summary>
    private int _DrawingPrintLineThicknessEdging;

    /// <summary>
    ///   Font size print to draw stock labels with - integer
    /// </summary>
    private int _DrawingPrintFontSizeLabelPiece;

    /// <summary>
    ///   Font size print to draw stock dimensions with - integer
    /// </summary>
    private int _DrawingPrintFontSizeLabelPieceDimension;

    /// <summary>
    ///   Font size print to draw sheet dimensions with - integer
    /// </summary>
    private int _DrawingPrintFontSizeLabelSheetDimension;

    /// <summary>
    ///   Symbol shown on the pieces when printing - integer
    /// </summary>
    private int _DrawingPrintPieceSymbolOption;

    /// <summary>
    ///   User title - string
    /// </summary>
    private string _UserTitle;

    /// <summary>
    ///   User email address - string
    /// </summary>
    private string _UserEmailAddress;

    /// <summary>
    ///   User name - string
    /// </summary>
    private string _UserName;

    /// <summary>
    ///   Tax number - string
    /// </summary>
    private string _TaxNumber;

    /// <summary>
    ///   Company name - string
    /// </summary>
    private string _CompanyName;

    /// <summary>
    ///   Company registration number - string
    /// </summary>
    private string _CompanyRegNumber;

    /// <summary>
    ///   Company phone number - string
    /// </summary>
    private string _CompanyPhone;

    /// <summary>
    ///   Company fax number - string
    /// </summary>
    private string _CompanyFax;

    /// <summary>
    ///   Company email address - string
    /// </summary>
    private string _CompanyEmail;

    /// <summary>
    ///   Company website - string
    /// </summary>
    private string _CompanyWebsite;

    /// <summary>
    ///   Company address street 1  - string
    /// </summary>
    private string _CompanyAddressStreet1;

    /// <summary>
    ///   Company address street 2  - string
    /// </summary>
    private string _CompanyAddressStreet2;

    /// <summary>
    ///   Company address area - string
    /// </summary>
    private string _CompanyAddressArea;

    /// <summary>
    ///   Company address province - string
    /// </summary>
    private string _CompanyAddressProvince;

    /// <summary>
    ///   Company address country - string
    /// </summary>
    private string _CompanyAddressCountry;

    /// <summary>
    ///   Startup job reference
    /// </summary>
    private string _StartupJobReference;

    /// <summary>
    ///   Startup job code prefix - string
    /// </summary>
    private string _StartupJobCodePrefix;

    /// <summary>
    ///   Startup job code auto increment - bool
    /// </summary>
    private bool _StartupJobCodeAutoIncrement;

    /// <summary>
    ///   Startup job code counter - long
    /// </summary>
    private long _StartupJobCodeCounter;

    /// <summary>
    ///   Startup job code suffix - string
    /// </summary>
    private string _StartupJobCodeSuffix;

    /// <summary>
    ///   Startup client name
    /// </summary>
    private string _StartupClientName;

    /// <summary>
    ///   Startup client address
    /// </summary>
    private string _StartupClientAddress;

    /// <summary>
    ///   Startup client cell number
    /// </summary>
    private string _StartupClientCell;

    /// <summary>
    ///   Startup client phone number
    /// </summary>
    private string _StartupClientPhone;

    /// <summary>
    ///   Startup client fax number
    /// </summary>
    private string _StartupClientFax;

    /// <summary>
    ///   Startup client email
    /// </summary>
    private string _StartupClientEmail;


    /// <summary>
    ///   Piece rotation type option - selected item 
    /// </summary>
    private ComboGraphicItem _SelectedPieceRotationOption;

    /// <summary>
    ///   Piece edging option - selected item 
    /// </summary>
    private ComboGraphicItem _SelectedPieceEdgingOption;

    /// <summary>
    ///   Screen piece symbol option - selected item 
    /// </summary>
    private ComboGraphicItem _SelectedScreenPieceSymbolOption;

    /// <summary>
    ///   Print piece symbol option - selected item 
    /// </summary>
    private ComboGraphicItem _SelectedPrintPieceSymbolOption;

    /// <summary>
    ///   Number of stages in optimization - integer
    /// </summary>
    private int _OptimizationNoStages;

    /// <summary>
    ///   Wastage type - Normal or multistage - integer
    /// </summary>
    private int _WastageType;

    /// <summary>
    ///   Is this a MultiStage optimization, or just an optimization
    /// </summary>
    private int _OptimizationType;

    /// <summary>
    ///   Optimization method - selected item 
    /// </summary>
    private ComboGraphicItem _SelectedOptimizationMethod;

    /// <summary>
    ///   Use a random seed or not - bool
    /// </summary>
    private bool _OptimizationRandomSeed;

    /// <summary>
    ///   Optimization wastage policy - selected item 
    /// </summary>
    private ComboGraphicItem _SelectedOptimizationWasteage;

    /// <summary>
    ///   Display unit type - MM, CM, M, INCH
    /// </summary>
    private LorlaLiaSettings.UnitTypes _UnitType;

    /// <summary>
    ///   Second tax compounding - bool yes or no
    /// </summary>
    private bool _TaxSecondCompoundTax1;

    /// <summary>
    ///   Apply second tax to items - bool yes or no
    /// </summary>
    private bool _TaxSecondChargeApply;

    /// <summary>
    ///   Second tax name - string
    /// </summary>
    private string _TaxSecondName;

    /// <summary>
    ///   Second tax rate - double
    /// </summary>
    private double _TaxSecondPercentage;

    /// <summary>
    ///   Tax 1 apply - bool yes or no
    /// </summary>
    private bool _TaxChargeApply;

    /// <summary>
    ///   Tax 1 name - string
    /// </summary>
    private string _TaxName;

    /// <summary>
    ///   Tax 1 percentage - double
    /// </summary>
    private double _TaxPercentage;

    /// <summary>
    ///   Piece edging type - int - edge off, trim, edge on
    /// </summary>
    private int _PieceEdgingType;

    /// <summary>
    ///   Piece rotation type - enum
    /// </summary>
    private CanRotateOptions _PieceRotationType;

    /// <summary>
    ///   Line colour screen to draw sheet lines - string
    /// </summary>
    private string _DrawingScreenLineColourSheet;

    /// <summary>
    ///   Line colour screen to draw stock lines - string
    /// </summary>
    private string _DrawingScreenLineColourPiece;

    /// <summary>
    ///   Fill colour screen to draw sheet - string
    /// </summary>
    private string _DrawingScreenFillColourSheet;

    /// <summary>
    ///   Fill colour screen to draw stock - string
    /// </summary>
    private string _DrawingScreenFillColourPiece;

    /// <summary>
    ///   Font colour screen to draw sheet dimensions - string
    /// </summary>
    private string _DrawingScreenFontColourLabelSheetDimension;

    /// <summary>
    ///   Font colour screen to draw stock dimensions - string
    /// </summary>
    private string _DrawingScreenFontColourLabelPieceDimension;

    /// <summary>
    ///   Font colour screen to draw stock labels - string
    /// </summary>
    private string _DrawingScreenFontColourLabelPiece;

    /// <summary>
    ///   Line colour print to draw sheet lines - string
    /// </summary>
    private string _DrawingPrintLineColourSheet;

    /// <summary>
    ///   Line colour print to draw stock lines - string
    /// </summary>
    private string _DrawingPrintLineColourPiece;

    /// <summary>
    ///   Fill colour print to draw sheet - string
    /// </summary>
    private string _DrawingPrintFillColourSheet;

    /// <summary>
    ///   Fill colour print to draw stock - string
    /// </summary>
    private string _DrawingPrintFillColourPiece;

    /// <summary>
    ///   Font colour print to draw sheet dimensions - string
    /// </summary>
    private string _DrawingPrintFontColourLabelSheetDimension;

    /// <summary>
    ///   Font colour print to draw stock dimensions - string
    /// </summary>
    private string _DrawingPrintFontColourLabelPieceDimension;

    /// <summary>
    ///   Font colour print to draw stock labels - string
    /// </summary>
    private string _DrawingPrintFontColourLabelPiece;

    /// <summary>
    /// How many pixels do we trim from the right of the sheet for rendering purposes - double
    /// </summary>
    private double _SheetTrimRight;

    /// <summary>
    /// How many pixels do we trim from the bottom of the sheet for rendering purposes - double
    /// </summary>
    private double _SheetTrimBottom;

    /// <summary>
    /// How many pixels do we trim from the left of the sheet for rendering purposes - double
    /// </summary>
    private double _SheetTrimLeft;

    /// <summary>
    /// How many pixels do we trim from the top of the sheet for rendering purposes - double
    /// </summary>
    private double _SheetTrimTop;

    /// <summary>
    ///   Command saves all options set in the LorlaLia Options dialog
    /// </summary>
    private DelegateCommand _SaveCommand;

    /// <summary>
    ///   Command Cancels any options set in the LorlaLia Options dialog
    /// </summary>
    private DelegateCommand _CancelCommand;

    /// <summary>
    ///   Command restores default options for any tab displayed in the LorlaLia Options dialog
    /// </summary>
    private DelegateCommand _RestoreDefaultsCommand;

    /// <summary>
    ///   Command restores default options for all tabs displayed in the LorlaLia Options dialog
    /// </summary>
    private DelegateCommand _RestoreAllDefaultTabsCommand;

    /// <summary>
    ///   Command copies all options on the screen tab to the print tab
    /// </summary>
    private DelegateCommand _CopyScreenSettingsToPrintCommand;

    /// <summary>
    ///   Command copies all options on the print tab to the screen tab
    /// </summary>
    private DelegateCommand _CopyPrintSettingsToScreenCommand;

    /// <summary>
    ///   Command pops up the colour selector so you can change the drawing color
    /// </summary>
    private DelegateCommand _ChangeDrawingScreenLineColourSheetCommand;

    /// <summary>
    ///   Command pops up the colour selector so you can change the drawing color
    /// </summary>
    private DelegateCommand _ChangeDrawingScreenLineColourPieceCommand;

    /// <summary>
    ///   Command pops up the colour selector so you can change the drawing color
    /// </summary>
    private DelegateCommand _ChangeDrawingScreenFillColourSheetCommand;

    /// <summary>
    ///   Command pops up the colour selector so you can change the drawing color
    /// </summary>
    private DelegateCommand _ChangeDrawingScreenFillColourPieceCommand;

    /// <summary>
    ///   Command pops up the colour selector so you can change the drawing color
    /// </summary>
    private DelegateCommand _ChangeDrawingScreenFontColourLabelPieceCommand;

    /// <summary>
    ///   Command pops up the colour selector so you can change the drawing color
    /// </summary>
    private DelegateCommand _ChangeDrawingScreenFontColourLabelSheetDimensionTopCommand;

    /// <summary>
    ///   Command pops up the colour selector so you can change the drawing color
    /// </summary>
    private DelegateCommand _ChangeDrawingScreenFontColourLabelPieceDimensionTopCommand;

    /// <summary>
    ///   Command pops up the colour selector so you can change the drawing color
    /// </summary>
    private DelegateCommand _ChangeDrawingPrintLineColourSheetCommand;

    /// <summary>
    ///   Command pops up the colour selector so you can change the drawing color
    /// </summary>
    private DelegateCommand _ChangeDrawingPrintLineColourPieceCommand;

    /// <summary>
    ///   Command pops up the colour selector so you can change the drawing color
    /// </summary>
    private DelegateCommand _ChangeDrawingPrintFillColourSheetCommand;

    /// <summary>
    ///   Command pops up the colour selector so you can change the drawing color
    /// </summary>
    private DelegateCommand _ChangeDrawingPrintFillColourPieceCommand;

    /// <summary>
    ///   Command pops up the colour selector so you can change the drawing color
    /// </summary>
    private DelegateCommand _ChangeDrawingPrintFontColourLabelPieceCommand;

    /// <summary>
    ///   Command pops up the colour selector so you can change the drawing color
    /// </summary>
    private DelegateCommand _ChangeDrawingPrintFontColourLabelSheetDimensionTopCommand;

    /// <summary>
    ///   Command pops up the colour selector so you can change the drawing color
    /// </summary>
    private DelegateCommand _ChangeDrawingPrintFontColourLabelPieceDimensionTopCommand;

    /// <summary>
    /// Piece rotation options
    /// </summary>
    private ObservableCollection<ComboGraphicItem> _PieceRotationOptions;

    /// <summary>
    /// Edging options
    /// </summary>
    private ObservableCollection<ComboGraphicItem> _PieceEdgingOptions;

    /// <summary>
    /// Piece rotation item - no rotation
    /// </summary>
    private ComboGraphicItem _PieceRotationNoneItem;

    /// <summary>
    /// Piece rotation item - provide slider
    /// </summary>
    private ComboGraphicItem _PieceRotationSliderItem;

    /// <summary>
    /// Piece rotation item - rotate 90 degrees
    /// </summary>
    private ComboGraphicItem _PieceRotation90DegreesItem;

    /// <summary>
    /// Piece edging item - edging type 1
    /// </summary>
    private ComboGraphicItem _PieceEdgingOnItem;

    /// <summary>
    /// Piece edging item - edging type 0
    /// </summary>
    private ComboGraphicItem _PieceEdgingOffItem;

    /// <summary>
    /// Piece symbols/images on screen and on print
    /// </summary>
    private ObservableCollection<ComboGraphicItem> _PieceSymbolOptions;

    /// <summary>
    /// Piece symbol item - show label
    /// </summary>
    private ComboGraphicItem _PieceSymbolLabelItem;

    /// <summary>
    /// Piece symbol item - show nothing
    /// </summary>
    private ComboGraphicItem _PieceSymbolNoneItem;

    /// <summary>
    /// Optimization run methods
    /// </summary>
    private ObservableCollection<ComboGraphicItem> _OptimizationMethods;

    /// <summary>
    /// Optimization method item - normal optimization
    /// </summary>
    private ComboGraphicItem _OptimizationMethodNormalItem;

    /// <summary>
    /// Optimization method item - multistage optimization
    /// </summary>
    private ComboGraphicItem _OptimizationMethodMultiStageItem;

    /// <summary>
    /// Optimization wastage options list
    /// </summary>
    private ObservableCollection<ComboGraphicItem> _OptimizationWasteage;

    /// <summary>
    /// Wastage item - maximise use of stock
    /// </summary>
    private ComboGraphicItem _WastageMaximiseItem;

    /// <summary>
    /// Wastage item - place waste at the end
    /// </summary>
    private ComboGraphicItem _WastagePlaceAtEndItem;

    /// <summary>
    /// Startup delivery charge (R)
    /// </summary>
    private decimal _StartupDeliveryCharge;

    /// <summary>
    /// Startup delivery GPS coordinates
    /// </summary>
    private string _StartupDeliveryGPSCoord;

    /// <summary>
    /// Startup delivery country
    /// </summary>
    private string _StartupDeliveryCountry;

    /// <summary>
    /// Startup delivery province
    /// </summary>
    private string _StartupDeliveryProvince;

    /// <summary>
    /// Startup delivery area code
    /// </summary>
    private string _StartupDeliveryAreaCode;

    /// <summary>
    /// Startup delivery area name (target city)
    /// </summary>
    private string _StartupDeliveryAreaName;

    /// <summary>
    /// Startup delivery address 2
    /// </summary>
    private string _StartupDeliveryAddress2;

    /// <summary>
    /// Startup delivery address 1
    /// </summary>
    private string _StartupDeliveryAddress1;

    /// <summary>
    ///   Initializes a new instance of the <see cref="OptionsViewModel" /> class.
    /// </summary>
    /// <param name="tabSelectedIndex">
    ///   The tab selected index.
    /// </param>
    public OptionsViewModel(Enums.OptionsTab tabSelectedIndex)
      : this()
    {
      // The this() initializer runs the parameterless constructor first, so this assignment comes
      // after it and overrides any index that constructor set. The enum is cast to its integer,
      // and OnRestoreDefaults later reads that integer as 0 to 9.
      TabSelectedIndex = (int)tabSelectedIndex;
    }

    #region Window Command Bindings

    /// <summary>
    ///   Gets or sets SaveCommand - saves all options to disk and properly if they pass validation
    /// </summary>
    public DelegateCommand SaveCommand
    {
      // Every command property has a private setter, so only code inside this class can replace a
      // command, and the getter returns null until one is assigned. By name this one pairs with
      // OnSave, which copies every option into LorlaLiaSettings.Settings before writing to disk.
      get { return _SaveCommand; }
      private set { _SaveCommand = value; }
    }

    /// <summary>
    ///   Gets or sets CancelCommand - project user cancel dialog command
    /// </summary>
    public DelegateCommand CancelCommand
    {
      // Pairs by name with OnCancel, which only sets CloseWindow and does not touch
      // LorlaLiaSettings.Settings, so edits made in the dialog are not written anywhere.
      get { return _CancelCommand; }
      private set { _CancelCommand = value; }
    }

    /// <summary>
    ///   Gets or sets RestoreDefaultsCommand - Restores default options only for the specific tab selected
    /// </summary>
    public DelegateCommand RestoreDefaultsCommand
    {
      // Pairs by name with OnRestoreDefaults, which resets only the group chosen by
      // TabSelectedIndex, after a Yes/No prompt.
      get { return _RestoreDefaultsCommand; }
      private set { _RestoreDefaultsCommand = value; }
    }

    /// <summary>
    /// Pairs by name with OnRestoreAllDefaultTabs, which asks once and then runs all ten reset
    /// methods in tab order; the results stay in this view model until OnSave.
    /// </summary>
    public DelegateCommand RestoreAllDefaultTabsCommand
    {
      get { return _RestoreAllDefaultTabsCommand; }
      private set { _RestoreAllDefaultTabsCommand = value; }
    }

    /// <summary>
    ///   Gets or sets CopyScreenSettingsToPrintCommand - copies all screen settings to the printing settings
    /// </summary>
    public DelegateCommand CopyScreenSettingsToPrintCommand
    {
      // Pairs by name with OnCopyScreenSettingsToPrint and with
      // OnCopyScreenSettingsToPrintCanExecute, which always returns true.
      get { return _CopyScreenSettingsToPrintCommand; }
      private set { _CopyScreenSettingsToPrintCommand = value; }
    }

    /// <summary>
    ///   Gets or sets CopyPrintSettingsToScreenCommand - copies all print settings to the screen settings
    /// </summary>
    public DelegateCommand CopyPrintSettingsToScreenCommand
    {
      // Pairs by name with OnCopyPrintSettingsToScreen and with
      // OnCopyPrintSettingsToScreenCanExecute, which always returns true; that copy runs in the
      // opposite direction to the screen-to-print one.
      get { return _CopyPrintSettingsToScreenCommand; }
      private set { _CopyPrintSettingsToScreenCommand = value; }
    }

    /// <summary>
    ///   change the colours that indicate the background of the diagram on the screen
    /// </summary>
    public DelegateCommand ChangeDrawingScreenLineColourSheetCommand
    {
      // The colour commands pair by name with the OnChangeDrawing handlers of this class. This one
      // matches OnChangeDrawingScreenLineColourSheet, which opens the picker seeded with the
      // current hex string and writes back only when the dialog returns true.
      get { return _ChangeDrawingScreenLineColourSheetCommand; }
      private set { _ChangeDrawingScreenLineColourSheetCommand = value; }
    }

    /// <summary>
    ///   change the colours that indicate the background of the diagram on the screen
    /// </summary>
    public DelegateCommand ChangeDrawingScreenLineColourPieceCommand
    {
      // Matches OnChangeDrawingScreenLineColourPiece, which edits DrawingScreenLineColourPiece,
      // the outline colour that the screen reset sets back to black.
      get { return _ChangeDrawingScreenLineColourPieceCommand; }
      private set { _ChangeDrawingScreenLineColourPieceCommand = value; }
    }

    /// <summary>
    /// Matches OnChangeDrawingScreenFillColourSheet; OnChangeDrawingScreenFillColourSheetCanExecute
    /// always returns true.
    /// </summary>
    public DelegateCommand ChangeDrawingScreenFillColourSheetCommand
    {
      get { return _ChangeDrawingScreenFillColourSheetCommand; }
      private set { _ChangeDrawingScreenFillColourSheetCommand = value; }
    }

    /// <summary>
    /// Matches OnChangeDrawingScreenFillColourPiece, which edits the per-piece screen fill colour;
    /// its CanExecute partner always returns true.
    /// </summary>
    public DelegateCommand ChangeDrawingScreenFillColourPieceCommand
    {
      get { return _ChangeDrawingScreenFillColourPieceCommand; }
      private set { _ChangeDrawingScreenFillColourPieceCommand = value; }
    }

    /// <summary>
    /// Matches OnChangeDrawingScreenFontColourLabelPiece, which edits the screen colour of piece
    /// label text.
    /// </summary>
    public DelegateCommand ChangeDrawingScreenFontColourLabelPieceCommand
    {
      get { return _ChangeDrawingScreenFontColourLabelPieceCommand; }
      private set { _ChangeDrawingScreenFontColourLabelPieceCommand = value; }
    }

    /// <summary>
    /// There is no separate Top property behind the Top in this name. The handler edits
    /// DrawingScreenFontColourLabelSheetDimension, and OnSave writes that single value to both the
    /// Top and the Side settings.
    /// </summary>
    public DelegateCommand ChangeDrawingScreenFontColourLabelSheetDimensionTopCommand
    {
      get { return _ChangeDrawingScreenFontColourLabelSheetDimensionTopCommand; }
      private set { _ChangeDrawingScreenFontColourLabelSheetDimensionTopCommand = value; }
    }

    /// <summary>
    /// Matches OnChangeDrawingScreenFontColourLabelPieceDimension.
    /// OnChangeDrawingScreenFontColourDimensionTopCanExecute, which links to that handler, always
    /// returns true. As with the sheet version, one value serves both the Top and the Side
    /// settings.
    /// </summary>
    public DelegateCommand ChangeDrawingScreenFontColourLabelPieceDimensionTopCommand
    {
      get { return _ChangeDrawingScreenFontColourLabelPieceDimensionTopCommand; }
      private set { _ChangeDrawingScreenFontColourLabelPieceDimensionTopCommand = value; }
    }


    /// <summary>
    ///   change the colours that are used to print lines around the sheets and the stock
    /// </summary>
    public DelegateCommand ChangeDrawingPrintLineColourSheetCommand
    {
      // Matches OnChangeDrawingPrintLineColourSheet, which edits the outline colour of whole
      // sheets in printed diagrams.
      get { return _ChangeDrawingPrintLineColourSheetCommand; }
      private set { _ChangeDrawingPrintLineColourSheetCommand = value; }
    }

    /// <summary>
    ///   change the colours that are used to print lines around the sheets and the stock
    /// </summary>
    public DelegateCommand ChangeDrawingPrintLineColourPieceCommand
    {
      // Matches OnChangeDrawingPrintLineColourPiece, which edits the printed outline colour of
      // pieces; the print reset sets it to black.
      get { return _ChangeDrawingPrintLineColourPieceCommand; }
      private set { _ChangeDrawingPrintLineColourPieceCommand = value; }
    }

    /// <summary>
    /// Matches OnChangeDrawingPrintFillColourSheet, which edits the printed sheet fill; the print
    /// reset sets it to white.
    /// </summary>
    public DelegateCommand ChangeDrawingPrintFillColourSheetCommand
    {
      get { return _ChangeDrawingPrintFillColourSheetCommand; }
      private set { _ChangeDrawingPrintFillColourSheetCommand = value; }
    }

    /// <summary>
    /// Matches OnChangeDrawingPrintFillColourPiece, which edits the printed piece fill; the print
    /// reset sets it to white.
    /// </summary>
    public DelegateCommand ChangeDrawingPrintFillColourPieceCommand
    {
      get { return _ChangeDrawingPrintFillColourPieceCommand; }
      private set { _ChangeDrawingPrintFillColourPieceCommand = value; }
    }

    /// <summary>
    /// Matches OnChangeDrawingPrintFontColourLabelPiece, which edits the printed piece label
    /// colour.
    /// </summary>
    public DelegateCommand ChangeDrawingPrintFontColourLabelPieceCommand
    {
      get { return _ChangeDrawingPrintFontColourLabelPieceCommand; }
      private set { _ChangeDrawingPrintFontColourLabelPieceCommand = value; }
    }

    /// <summary>
    /// Matches OnChangeDrawingPrintFontColourLabelSheetDimension; the single value it edits is
    /// saved to both the Top and the Side print settings.
    /// </summary>
    public DelegateCommand ChangeDrawingPrintFontColourLabelSheetDimensionTopCommand
    {
      get { return _ChangeDrawingPrintFontColourLabelSheetDimensionTopCommand; }
      private set { _ChangeDrawingPrintFontColourLabelSheetDimensionTopCommand = value; }
    }

    /// <summary>
    /// Matches OnChangeDrawingPrintFontColourLabelPieceDimension; like the sheet version, one
    /// colour feeds both the Top and the Side print settings.
    /// </summary>
    public DelegateCommand ChangeDrawingPrintFontColourLabelPieceDimensionTopCommand
    {
      get { return _ChangeDrawingPrintFontColourLabelPieceDimensionTopCommand; }
      private set { _ChangeDrawingPrintFontColourLabelPieceDimensionTopCommand = value; }
    }
    #endregion

    #region This region represents all the items used by combo boxes on the UI.
    
    /// <summary>
    /// Gets the piece rotation options.
    /// </summary>
    public ObservableCollection<ComboGraphicItem> PieceRotationOptions
    {
      // Read-only, and it returns the same list instance that OnResetOptimizationSettings indexes
      // into. The list must contain _PieceRotation90DegreesItem, or that reset throws.
      get { return _PieceRotationOptions; }
    }

    /// <summary>
    /// Gets the piece edging options.
    /// </summary>
    public ObservableCollection<ComboGraphicItem> PieceEdgingOptions
    {
      // _PieceEdgingOnItem must be in this list for the optimisation reset to work. The edging
      // setter recognises only _PieceEdgingOnItem and _PieceEdgingOffItem.
      get { return _PieceEdgingOptions; }
    }

    /// <summary>
    /// Gets the optimization methods.
    /// </summary>
    public ObservableCollection<ComboGraphicItem> OptimizationMethods
    {
      // OnResetOptimizationParameterSettings looks up _OptimizationMethodNormalItem in this list,
      // so that item must be present.
      get { return _OptimizationMethods; }
    }

    /// <summary>
    /// Gets the piece symbol options.
    /// </summary>
    public ObservableCollection<ComboGraphicItem> PieceSymbolOptions
    {
      // One list serves both the screen and the print symbol combos. Both selection setters
      // compare against the same _PieceSymbolNoneItem and _PieceSymbolLabelItem instances.
      get { return _PieceSymbolOptions;}
    }

    /// <summary>
    /// Gets the optimization wastage.
    /// </summary>
    public ObservableCollection<ComboGraphicItem> OptimizationWasteage
    {
      // _WastageMaximiseItem must be present, because the optimisation parameter reset looks it up
      // here by IndexOf.
      get { return _OptimizationWasteage;}
    }

    /// <summary>
    ///   Gets or sets SelectedOptimizationMethod - the optimization method to use during an optimization - Best or Quick
    /// </summary>
    public ComboGraphicItem SelectedOptimizationMethod
    {
      get { return _SelectedOptimizationMethod; }
      set
      {
        // Identity decides whether this is a change, so assigning the same instance again does
        // nothing. A different instance is always treated as new, even if it looks equal.
        if (!ReferenceEquals(_SelectedOptimizationMethod, value))
        {
          _SelectedOptimizationMethod = value;
          // Raised under the property name, so the bound combo re-reads the selection.
          OnPropertyChanged("SelectedOptimizationMethod");

          // TAB_0 and TAB_1 are used here as the codes 0 and 1. Any item other than these two
          // instances, including null, leaves OptimizationType unchanged. Example: picking the
          // multistage item sets OptimizationType to 1, which also makes
          // OptimizationTypeMultiStage read true.
          if (ReferenceEquals(_SelectedOptimizationMethod, _OptimizationMethodNormalItem)) OptimizationType = TAB_0; //normal optimization by default sets here
          if (ReferenceEquals(_SelectedOptimizationMethod, _OptimizationMethodMultiStageItem)) OptimizationType = TAB_1; //multistage optimization sets here
        }
      }
    }

    /// <summary>
    /// Sets the selected piece rotation.
    /// </summary>
    public ComboGraphicItem SelectedPieceRotationOption
    {
      get { return _SelectedPieceRotationOption; }
      set
      {
        if (_SelectedPieceRotationOption != value)
        {
          _SelectedPieceRotationOption = value;

          // These checks match by reference, so only the exact item instances change
          // PieceRotationType. A null or unrelated item is still stored in the field, but the
          // rotation type keeps its old value.
          if (ReferenceEquals(_SelectedPieceRotationOption, _PieceRotationNoneItem)) PieceRotationType = CanRotateOptions.None;
          if (ReferenceEquals(_SelectedPieceRotationOption, _PieceRotationSliderItem)) PieceRotationType = CanRotateOptions.ProvideSlider;
          if (ReferenceEquals(_SelectedPieceRotationOption, _PieceRotation90DegreesItem)) PieceRotationType = CanRotateOptions.Rotate90Degrees;

          // Raised after the mapping, so a listener sees the new PieceRotationType. If the type
          // changed, the PieceRotationType setter has already raised the field's name as well.
          OnPropertyChanged("SelectedPieceRotationOption");
        }
      }
    }

    /// <summary>
    /// Sets the selected piece edging option.
    /// </summary>
    public ComboGraphicItem SelectedPieceEdgingOption
    {
      get { return _SelectedPieceEdgingOption; }
      set
      {
        if (_SelectedPieceEdgingOption != value)
        {
          _SelectedPieceEdgingOption = value;
          // Here the notice goes out before the mapping, the reverse of the rotation setter, so a
          // listener on this name runs while PieceEdgingType still holds the old code.
          OnPropertyChanged("SelectedPieceEdgingOption");
          // The combo can only produce 0 and 1. LoadFromDisk can still put any stored integer into
          // PieceEdgingType through its setter.
          if (ReferenceEquals(_SelectedPieceEdgingOption, _PieceEdgingOffItem)) PieceEdgingType = 0;  //simply changes UI off, therefore doesnt add anything
          if (ReferenceEquals(_SelectedPieceEdgingOption, _PieceEdgingOnItem)) PieceEdgingType = 1;  //make actual calcualtional changes and not just UI off style changes
        }
      }
    }

    /// <summary>
    /// Sets the selected screen piece symbol option.
    /// </summary>
    public ComboGraphicItem SelectedScreenPieceSymbolOption
    {
      get { return _SelectedScreenPieceSymbolOption; }
      set
      {
        if (_SelectedScreenPieceSymbolOption != value)
        {
          _SelectedScreenPieceSymbolOption = value;
          OnPropertyChanged("SelectedScreenPieceSymbolOption");
          // This combo yields only 0 or 1. A null or unrelated selection keeps the previous symbol
          // code.
          if (ReferenceEquals(_SelectedScreenPieceSymbolOption, _PieceSymbolNoneItem)) DrawingScreenPieceSymbolOption = 0; //Dont show any symbol on screen
          if (ReferenceEquals(_SelectedScreenPieceSymbolOption, _PieceSymbolLabelItem)) DrawingScreenPieceSymbolOption = 1; //Show labelling symbol on screen
        }
      }
    }

    /// <summary>
    /// Sets the selected print piece symbol option.
    /// </summary>
    public ComboGraphicItem SelectedPrintPieceSymbolOption
    {
      get { return _SelectedPrintPieceSymbolOption; }
      set
      {
        if (_SelectedPrintPieceSymbolOption != value)
        {
          _SelectedPrintPieceSymbolOption = value;
          OnPropertyChanged("SelectedPrintPieceSymbolOption");

          // Uses the same mapping and the same two item instances as the screen setter, which is
          // why both combos can share PieceSymbolOptions.
          if (ReferenceEquals(_SelectedPrintPieceSymbolOption, _PieceSymbolNoneItem)) DrawingPrintPieceSymbolOption = 0; //Dont show any symbol when printing
          if (ReferenceEquals(_SelectedPrintPieceSymbolOption, _PieceSymbolLabelItem)) DrawingPrintPieceSymbolOption = 1; //Show labelling symbol when printing
        }
      }
    }

    /// <summary>
    /// Sets the selected optimization wastage.
    /// </summary>
    public ComboGraphicItem SelectedOptimizationWasteage
    {
      get { return _SelectedOptimizationWasteage; }
      set
      {
        if (_SelectedOptimizationWasteage != value)
        {
          _SelectedOptimizationWasteage = value;
          OnPropertyChanged("SelectedOptimizationWasteage");
          // Writes through the WastageType setter, which also raises WastageTypeMaximise and
          // WastageTypePlaceAtEnd, so controls bound to those flags follow a combo change.
          if (ReferenceEquals(_SelectedOptimizationWasteage, _WastageMaximiseItem)) WastageType = 0;
          if (ReferenceEquals(_SelectedOptimizationWasteage, _WastagePlaceAtEndItem)) WastageType = 1;
        }
      }
    }
    #endregion

    /// <summary>
    ///   Gets or sets PieceEdgingType - piece decorations Add Side, Trim Side, No Edge
    /// </summary>
    public int PieceEdgingType
    {
      get { return _PieceEdgingType; }
      set
      {
        // Plain integer comparison. The edging combo feeds 0 or 1, and the optimisation reset
        // selects the on item, which gives 1.
        if (value != _PieceEdgingType)
        {
          _PieceEdgingType = value;
          OnPropertyChanged("PieceEdgingType");
          // Also raises the selection's field name, so a listener on it re-reads after a direct
          // code change such as the one LoadFromDisk makes.
          OnPropertyChanged("_SelectedPieceEdgingOption");
        }
      }
    }

    /// <summary>
    ///   Gets or sets PieceRotationType - can pieces rotate to fit, flip or not rotate
    /// </summary>
    public CanRotateOptions PieceRotationType
    {
      get { return _PieceRotationType; }
      set
      {
        // Enum values are compared by their underlying numbers. OnSave stores the value as an int
        // and LoadFromDisk casts it back, so an unknown stored number becomes an unnamed enum
        // value without any error.
        if (value != _PieceRotationType)
        {
          _PieceRotationType = value;
          OnPropertyChanged("PieceRotationType");
          OnPropertyChanged("_SelectedPieceRotationOption");
        }
      }
    }

    /// <summary>
    ///   Gets or sets SheetTrimRight - How much we remove off the right of the sheet so that our drawing doesnt overlay the edge
    /// </summary>
    public double SheetTrimRight
    {
      get { return _SheetTrimRight; }
      set
      {
        // Change test on doubles: assigning NaN always counts as a change, because NaN never
        // equals itself. OnResetOptimizationParameterSettings sets all four trims to 0.
        if (value != _SheetTrimRight)
        {
          _SheetTrimRight = value;
          OnPropertyChanged("SheetTrimRight");
        }
      }
    }

    /// <summary>
    /// Delivery charge for this job/customer
    /// </summary>
    public decimal StartupDeliveryCharge
    {
      get { return _StartupDeliveryCharge; }
      set
      {
        // Decimal equality ignores scale, so replacing 1.0 with 1.00 is not a change and the old
        // form stays stored. The delivery reset sets this to 0.
        if (_StartupDeliveryCharge != value)
        {
          _StartupDeliveryCharge = value;
          OnPropertyChanged("StartupDeliveryCharge");
        }
      }
    }

    /// <summary>
    ///   Gets or sets StartupDeliveryGPSCoord - GPS coordinates for job deliver - string
    /// </summary>
    public string StartupDeliveryGPSCoord
    {
      get { return _StartupDeliveryGPSCoord; }
      set
      {
        // String comparison is by value. null and an empty string differ, so resetting to an empty
        // string after null was loaded raises a notice.
        if (_StartupDeliveryGPSCoord != value)
        {
          _StartupDeliveryGPSCoord = value;
          OnPropertyChanged("StartupDeliveryGPSCoord");
        }
      }
    }

    /// <summary>
    /// Like the other delivery fields, OnResetDeliverySettings resets this to an empty string and
    /// OnSave copies it unchanged into LorlaLiaSettings.Settings.
    /// </summary>
    public string StartupDeliveryCountry
    {
      get { return _StartupDeliveryCountry; }
      set
      {
        if (_StartupDeliveryCountry != value)
        {
          _StartupDeliveryCountry = value;
          OnPropertyChanged("StartupDeliveryCountry");
        }
      }
    }

    /// <summary>
    /// Follows the same setter pattern as every string option here. The notice string must match
    /// the property name for bindings to refresh, and a mismatch gives no error.
    /// </summary>
    public string StartupDeliveryProvince
    {
      get { return _StartupDeliveryProvince; }
      set
      {
        if (_StartupDeliveryProvince != value)
        {
          _StartupDeliveryProvince = value;
          OnPropertyChanged("StartupDeliveryProvince");
        }
      }
    }

    /// <summary>
    /// Kept as a string, so an area code with leading zeros keeps them as typed.
    /// </summary>
    public string StartupDeliveryAreaCode
    {
      get { return _StartupDeliveryAreaCode; }
      set
      {
        if (_StartupDeliveryAreaCode != value)
        {
          _StartupDeliveryAreaCode = value;
          OnPropertyChanged("StartupDeliveryAreaCode");
        }
      }
    }

    /// <summary>
    /// Delivery area name; it is saved and loaded next to the area code and also reset to an empty
    /// string.
    /// </summary>
    public string StartupDeliveryAreaName
    {
      get { return _StartupDeliveryAreaName; }
      set
      {
        if (_StartupDeliveryAreaName != value)
        {
          _StartupDeliveryAreaName = value;
          OnPropertyChanged("StartupDeliveryAreaName");
        }
      }
    }

    /// <summary>
    /// Second delivery address line; the delivery reset clears it together with the first line.
    /// </summary>
    public string StartupDeliveryAddress2
    {
      get { return _StartupDeliveryAddress2; }
      set
      {
        if (_StartupDeliveryAddress2 != value)
        {
          _StartupDeliveryAddress2 = value;
          OnPropertyChanged("StartupDeliveryAddress2");
        }
      }
    }

    /// <summary>
    /// First delivery address line. OnSave writes it before the second line, but the order of these
    /// assignments has no effect on the stored result.
    /// </summary>
    public string StartupDeliveryAddress1
    {
      get { return _StartupDeliveryAddress1; }
      set
      {
        if (_StartupDeliveryAddress1 != value)
        {
          _StartupDeliveryAddress1 = value;
          OnPropertyChanged("StartupDeliveryAddress1");
        }
      }
    }

    /// <summary>
    ///   Gets or sets SheetTrimBottom - How much we remove off the bottom of the sheet so that our drawing doesnt overlay the edge
    /// </summary>
    public double SheetTrimBottom
    {
      get { return _SheetTrimBottom; }
      set
      {
        // Bottom trim. Only the optimisation parameter reset touches it, setting it to 0 along
        // with the other three trims.
        if (value != _SheetTrimBottom)
        {
          _SheetTrimBottom = value;
          OnPropertyChanged("SheetTrimBottom");
        }
      }
    }

    /// <summary>
    ///   Gets or sets SheetTrimLeft - How much we remove off the left of the sheet so that our drawing doesnt overlay the edge
    /// </summary>
    public double SheetTrimLeft
    {
      get { return _SheetTrimLeft; }
      set
      {
        // Left trim; it takes the same double change test and the same 0 default as the other
        // trims.
        if (value != _SheetTrimLeft)
        {
          _SheetTrimLeft = value;
          OnPropertyChanged("SheetTrimLeft");
        }
      }
    }

    /// <summary>
    ///   Gets or sets SheetTrimTop - How much we remove off the top of the sheet so that our drawing doesnt overlay the edge
    /// </summary>
    public double SheetTrimTop
    {
      get { return _SheetTrimTop; }
      set
      {
        // Top trim; it is saved and loaded after right, bottom and left, with no dependence
        // between them.
        if (value != _SheetTrimTop)
        {
          _SheetTrimTop = value;
          OnPropertyChanged("SheetTrimTop");
        }
      }
    }

    /// <summary>
    ///   Gets or sets DrawingScreenPieceSymbolOption - the symbol that is used to represent the pieces on screen - label, image or blank
    /// </summary>
    public int DrawingScreenPieceSymbolOption
    {
      get { return _DrawingScreenPieceSymbolOption; }
      set
      {
        // Holds 0 for no symbol or 1 for the label when set from the screen combo.
        // OnCopyPrintSettingsToScreen writes it directly from DrawingPrintPieceSymbolOption.
        if (value != _DrawingScreenPieceSymbolOption)
        {
          _DrawingScreenPieceSymbolOption = value;
          OnPropertyChanged("DrawingScreenPieceSymbolOption");
        }
      }
    }

    /// <summary>
    ///   Gets or sets DrawingPrintPieceSymbolOption - the symbol that is used to represent the pieces while printing - label, image or blank
    /// </summary>
    public int DrawingPrintPieceSymbolOption
    {
      get { return _DrawingPrintPieceSymbolOption; }
      set
      {
        // Print counterpart of the screen symbol code, set from the print combo or copied across
        // by OnCopyScreenSettingsToPrint.
        if (value != _DrawingPrintPieceSymbolOption)
        {
          _DrawingPrintPieceSymbolOption = value;
          OnPropertyChanged("DrawingPrintPieceSymbolOption");
        }
      }
    }

    #region Colours for screen and print diagrams

    /// <summary>
    ///   Gets or sets DrawingScreenLineColourSheet - The colour used to draw lines around the entire sheet
    /// </summary>
    public string DrawingScreenLineColourSheet
    {
      get { return _DrawingScreenLineColourSheet; }
      set
      {
        // Colours are compared as text, so the same colour written in another case counts as a
        // change. The stored string must be one that ColourParsers.ColourFromHex accepts, because
        // the picker handler parses it before opening.
        if (value != _DrawingScreenLineColourSheet)
        {
          _DrawingScreenLineColourSheet = value;
          OnPropertyChanged("DrawingScreenLineColourSheet");
        }
      }
    }

    /// <summary>
    ///   Gets or sets DrawingScreenLineColourPiece - the colour used to draw the lines around the pieces
    /// </summary>
    public string DrawingScreenLineColourPiece
    {
      get { return _DrawingScreenLineColourPiece; }
      set
      {
        // The screen reset writes Brushes.Black.ToString(), which for a solid colour brush is the
        // hex text #FF000000.
        if (value != _DrawingScreenLineColourPiece)
        {
          _DrawingScreenLineColourPiece = value;
          OnPropertyChanged("DrawingScreenLineColourPiece");
        }
      }
    }

    /// <summary>
    ///   Gets or sets DrawingScreenFillColourSheet - the colour used to fill/paint the entire sheet
    /// </summary>
    public string DrawingScreenFillColourSheet
    {
      get { return _DrawingScreenFillColourSheet; }
      set
      {
        // The screen reset puts a fixed eight-digit hex literal here. OnCopyPrintSettingsToScreen
        // can overwrite it with the print fill colour.
        if (value != _DrawingScreenFillColourSheet)
        {
          _DrawingScreenFillColourSheet = value;
          OnPropertyChanged("DrawingScreenFillColourSheet");
        }
      }
    }

    /// <summary>
    ///   Gets or sets DrawingScreenFillColourPiece - the colour to be used to paint each piece individually
    /// </summary>
    public string DrawingScreenFillColourPiece
    {
      get { return _DrawingScreenFillColourPiece; }
      set
      {
        // Per-piece screen fill. It has its own literal default, separate from the sheet fill.
        if (value != _DrawingScreenFillColourPiece)
        {
          _DrawingScreenFillColourPiece = value;
          OnPropertyChanged("DrawingScreenFillColourPiece");
        }
      }
    }

    /// <summary>
    ///   Gets or sets DrawingScreenFontColourLabelPiece - the font colour for the names of our stock pieces
    /// </summary>
    public string DrawingScreenFontColourLabelPiece
    {
      get { return _DrawingScreenFontColourLabelPiece; }
      set
      {
        // Screen colour of piece label text; the screen reset sets it to black.
        if (value != _DrawingScreenFontColourLabelPiece)
        {
          _DrawingScreenFontColourLabelPiece = value;
          OnPropertyChanged("DrawingScreenFontColourLabelPiece");
        }
      }
    }

    /// <summary>
    ///   Gets or sets DrawingScreenFontColourLabelSheetDimension - the colour for the sheet dimensions
    /// </summary>
    public string DrawingScreenFontColourLabelSheetDimension
    {
      get { return _DrawingScreenFontColourLabelSheetDimension; }
      set
      {
        // One value for sheet-dimension text. OnSave stores it under both Top and Side, and
        // LoadFromDisk reads back only the Top setting.
        if (value != _DrawingScreenFontColourLabelSheetDimension)
        {
          _DrawingScreenFontColourLabelSheetDimension = value;
          OnPropertyChanged("DrawingScreenFontColourLabelSheetDimension");
        }
      }
    }

    /// <summary>
    ///   Gets or sets DrawingScreenFontColourLabelPieceDimension - the colour of all stock measurements
    /// </summary>
    public string DrawingScreenFontColourLabelPieceDimension
    {
      get { return _DrawingScreenFontColourLabelPieceDimension; }
      set
      {
        // Like the sheet-dimension colour, this single value is saved to both the Top and the Side
        // piece-dimension settings and loaded from Top.
        if (value != _DrawingScreenFontColourLabelPieceDimension)
        {
          _DrawingScreenFontColourLabelPieceDimension = value;
          OnPropertyChanged("DrawingScreenFontColourLabelPieceDimension");
        }
      }
    }

    /// <summary>
    ///   Gets or sets DrawingPrintLineColourSheet - The colour used to draw lines around the entire sheet
    /// </summary>
    public string DrawingPrintLineColourSheet
    {
      get { return _DrawingPrintLineColourSheet; }
      set
      {
        // Print outline colour for whole sheets. It can be copied from the screen value by
        // OnCopyScreenSettingsToPrint.
        if (value != _DrawingPrintLineColourSheet)
        {
          _DrawingPrintLineColourSheet = value;
          OnPropertyChanged("DrawingPrintLineColourSheet");
        }
      }
    }

    /// <summary>
    ///   Gets or sets DrawingPrintLineColourPiece - the colour used to draw the lines around the pieces
    /// </summary>
    public string DrawingPrintLineColourPiece
    {
      get { return _DrawingPrintLineColourPiece; }
      set
      {
        // Print outline colour for pieces; the print reset sets it to black.
        if (value != _DrawingPrintLineColourPiece)
        {
          _DrawingPrintLineColourPiece = value;
          OnPropertyChanged("DrawingPrintLineColourPiece");
        }
      }
    }

    /// <summary>
    ///   Gets or sets DrawingPrintFillColourSheet - the colour used to fill/paint the entire sheet
    /// </summary>
    public string DrawingPrintFillColourSheet
    {
      get { return _DrawingPrintFillColourSheet; }
      set
      {
        // The print reset uses Brushes.White.ToString() for both fills, unlike the hex literals of
        // the screen reset.
        if (value != _DrawingPrintFillColourSheet)
        {
          _DrawingPrintFillColourSheet = value;
          OnPropertyChanged("DrawingPrintFillColourSheet");
        }
      }
    }

    /// <summary>
    ///   Gets or sets DrawingPrintFillColourPiece - the colour to be used to paint each piece individually
    /// </summary>
    public string DrawingPrintFillColourPiece
    {
      get { return _DrawingPrintFillColourPiece; }
      set
      {
        // Printed piece fill, reset to the same white text as the printed sheet fill.
        if (value != _DrawingPrintFillColourPiece)
        {
          _DrawingPrintFillColourPiece = value;
          OnPropertyChanged("DrawingPrintFillColourPiece");
        }
      }
    }

    /// <summary>
    ///   Gets or sets DrawingPrintFontColourLabelPiece - the font colour for the names of our stock pieces
    /// </summary>
    public string DrawingPrintFontColourLabelPiece
    {
      get { return _DrawingPrintFontColourLabelPiece; }
      set
      {
        // Printed label text colour; it is copied across in either direction by the two copy
        // commands.
        if (value != _DrawingPrintFontColourLabelPiece)
        {
          _DrawingPrintFontColourLabelPiece = value;
          OnPropertyChanged("DrawingPrintFontColourLabelPiece");
        }
      }
    }

    /// <summary>
    ///   Gets or sets DrawingPrintFontColourLabelSheetDimension - the colour for the sheet dimensions
    /// </summary>
    public string DrawingPrintFontColourLabelSheetDimension
    {
      get { return _DrawingPrintFontColourLabelSheetDimension; }
      set
      {
        // Printed sheet-dimension colour; it is saved to both Top and Side and loaded from Top.
        if (value != _DrawingPrintFontColourLabelSheetDimension)
        {
          _DrawingPrintFontColourLabelSheetDimension = value;
          OnPropertyChanged("DrawingPrintFontColourLabelSheetDimension");
        }
      }
    }

    /// <summary>
    ///   Gets or sets DrawingPrintFontColourLabelPieceDimension - the colour of all stock measurements
    /// </summary>
    public string DrawingPrintFontColourLabelPieceDimension
    {
      get { return _DrawingPrintFontColourLabelPieceDimension; }
      set
      {
        // Printed piece-dimension colour; it is handled the same way, one value for both the Top
        // and the Side settings.
        if (value != _DrawingPrintFontColourLabelPieceDimension)
        {
          _DrawingPrintFontColourLabelPieceDimension = value;
          OnPropertyChanged("DrawingPrintFontColourLabelPieceDimension");
        }
      }
    }

    #endregion

    /// <summary>
    ///   Gets or sets TabSelectedIndex - the tab currently shown in the dialog
    /// </summary>
    public int TabSelectedIndex
    {
      get { return _TabSelectedIndex; }
      set
      {
        // OnRestoreDefaults switches on this value. 0 to 9 each select a reset group, and any
        // other value leads to the no-defaults message.
        if (value != _TabSelectedIndex)
        {
          _TabSelectedIndex = value;
          OnPropertyChanged("TabSelectedIndex");
        }
      }
    }

    /// <summary>
    ///   Gets or sets MinPieceLength - the minimum stock length
    /// </summary>
    public double MinPieceLength
    {
      get { return _MinPieceLength; }
      set
      {
        // Minimum piece length, which the optimisation reset sets to 0. It is copied straight into
        // Settings on save.
        if (value != _MinPieceLength)
        {
          _MinPieceLength = value;
          OnPropertyChanged("MinPieceLength");
        }
      }
    }

    /// <summary>
    ///   Gets or sets MinPieceWidth - the minimum stock width
    /// </summary>
    public double MinPieceWidth
    {
      get { return _MinPieceWidth; }
      set
      {
        // Minimum piece width; it is reset on the same tab, and with the same 0, as the length.
        if (value != _MinPieceWidth)
        {
          _MinPieceWidth = value;
          OnPropertyChanged("MinPieceWidth");
        }
      }
    }

    /// <summary>
    ///   Gets or sets BladeWidth - the width of the cutting blade
    /// </summary>
    public double BladeWidth
    {
      get { return _BladeWidth; }
      set
      {
        // Blade width belongs to the optimisation parameter group, so tab 6 resets it, not tab 5
        // where the minimum sizes are.
        if (value != _BladeWidth)
        {
          _BladeWidth = value;
          OnPropertyChanged("BladeWidth");
        }
      }
    }

    /// <summary>
    ///   Gets or sets DrawingScreenLineThicknessSheet - line thickness around the sheet on screen
    /// </summary>
    public int DrawingScreenLineThicknessSheet
    {
      get { return _DrawingScreenLineThicknessSheet; }
      set
      {
        // The screen default is 6 for all three line thicknesses and the print default is 1.
        // Either set can be carried to the other by the copy commands.
        if (value != _DrawingScreenLineThicknessSheet)
        {
          _DrawingScreenLineThicknessSheet = value;
          OnPropertyChanged("DrawingScreenLineThicknessSheet");
        }
      }
    }

    /// <summary>
    ///   Gets or sets DrawingScreenLineThicknessPiece - line thickness around the pieces on screen
    /// </summary>
    public int DrawingScreenLineThicknessPiece
    {
      get { return _DrawingScreenLineThicknessPiece; }
      set
      {
        // Screen piece outline thickness, with the same default of 6 as the sheet outline.
        if (value != _DrawingScreenLineThicknessPiece)
        {
          _DrawingScreenLineThicknessPiece = value;
          OnPropertyChanged("DrawingScreenLineThicknessPiece");
        }
      }
    }

    /// <summary>
    ///   Gets or sets DrawingScreenLineThicknessEdging - line thickness of the edging on screen
    /// </summary>
    public int DrawingScreenLineThicknessEdging
    {
      get { return _DrawingScreenLineThicknessEdging; }
      set
      {
        // Screen edging line thickness. It is copied together with the other two thicknesses by
        // both copy commands.
        if (value != _DrawingScreenLineThicknessEdging)
        {
          _DrawingScreenLineThicknessEdging = value;
          OnPropertyChanged("DrawingScreenLineThicknessEdging");
        }
      }
    }

    /// <summary>
    ///   Gets or sets DrawingScreenFontSizeLabelPiece - font size of the piece labels on screen
    /// </summary>
    public int DrawingScreenFontSizeLabelPiece
    {
      get { return _DrawingScreenFontSizeLabelPiece; }
      set
      {
        // Screen font sizes default to 40 and print font sizes to 16. All three sizes in each
        // group share that default.
        if (value != _DrawingScreenFontSizeLabelPiece)
        {
          _DrawingScreenFontSizeLabelPiece = value;
          OnPropertyChanged("DrawingScreenFontSizeLabelPiece");
        }
      }
    }

    /// <summary>
    ///   Gets or sets DrawingScreenFontSizeLabelPieceDimension - font size of the piece dimensions on screen
    /// </summary>
    public int DrawingScreenFontSizeLabelPieceDimension
    {
      get { return _DrawingScreenFontSizeLabelPieceDimension; }
      set
      {
        // Saved to both the Top and the Side piece-dimension font settings, and loaded back from
        // Top only.
        if (value != _DrawingScreenFontSizeLabelPieceDimension)
        {
          _DrawingScreenFontSizeLabelPieceDimension = value;
          OnPropertyChanged("DrawingScreenFontSizeLabelPieceDimension");
        }
      }
    }

    /// <summary>
    ///   Gets or sets DrawingScreenFontSizeLabelSheetDimension - font size of the sheet dimensions on screen
    /// </summary>
    public int DrawingScreenFontSizeLabelSheetDimension
    {
      get { return _DrawingScreenFontSizeLabelSheetDimension; }
      set
      {
        // One sheet-dimension size feeds both the Top and the Side settings on save, so after a
        // save through this dialog they are always equal.
        if (value != _DrawingScreenFontSizeLabelSheetDimension)
        {
          _DrawingScreenFontSizeLabelSheetDimension = value;
          OnPropertyChanged("DrawingScreenFontSizeLabelSheetDimension");
        }
      }
    }

    /// <summary>
    ///   Gets or sets DrawingPrintLineThicknessSheet - line thickness around the sheet when printing
    /// </summary>
    public int DrawingPrintLineThicknessSheet
    {
      get { return _DrawingPrintLineThicknessSheet; }
      set
      {
        // Print sheet line thickness, which the print reset sets to 1.
        if (value != _DrawingPrintLineThicknessSheet)
        {
          _DrawingPrintLineThicknessSheet = value;
          OnPropertyChanged("DrawingPrintLineThicknessSheet");
        }
      }
    }

    /// <summary>
    ///   Gets or sets DrawingPrintLineThicknessPiece - line thickness around the pieces when printing
    /// </summary>
    public int DrawingPrintLineThicknessPiece
    {
      get { return _DrawingPrintLineThicknessPiece; }
      set
      {
        // Print piece line thickness, also 1 after the print reset.
        if (value != _DrawingPrintLineThicknessPiece)
        {
          _DrawingPrintLineThicknessPiece = value;
          OnPropertyChanged("DrawingPrintLineThicknessPiece");
        }
      }
    }

    /// <summary>
    ///   Gets or sets DrawingPrintLineThicknessEdging - line thickness of the edging when printing
    /// </summary>
    public int DrawingPrintLineThicknessEdging
    {
      get { return _DrawingPrintLineThicknessEdging; }
      set
      {
        // Print edging thickness, 1 after reset; it is saved next to the other two print
        // thicknesses.
        if (value != _DrawingPrintLineThicknessEdging)
        {
          _DrawingPrintLineThicknessEdging = value;
          OnPropertyChanged("DrawingPrintLineThicknessEdging");
        }
      }
    }

    /// <summary>
    ///   Gets or sets DrawingPrintFontSizeLabelPiece - font size of the piece labels when printing
    /// </summary>
    public int DrawingPrintFontSizeLabelPiece
    {
      get { return _DrawingPrintFontSizeLabelPiece; }
      set
      {
        // Print label font size, 16 after reset.
        if (value != _DrawingPrintFontSizeLabelPiece)
        {
          _DrawingPrintFontSizeLabelPiece = value;
          OnPropertyChanged("DrawingPrintFontSizeLabelPiece");
        }
      }
    }

    /// <summary>
    ///   Gets or sets DrawingPrintFontSizeLabelPieceDimension - font size of the piece dimensions when printing
    /// </summary>
    public int DrawingPrintFontSizeLabelPieceDimension
    {
      get { return _DrawingPrintFontSizeLabelPieceDimension; }
      set
      {
        // Print piece-dimension font size. It is stored under both the Top and the Side print
        // settings.
        if (value != _DrawingPrintFontSizeLabelPieceDimension)
        {
          _DrawingPrintFontSizeLabelPieceDimension = value;
          OnPropertyChanged("DrawingPrintFontSizeLabelPieceDimension");
        }
      }
    }

    /// <summary>
    ///   Gets or sets DrawingPrintFontSizeLabelSheetDimension - font size of the sheet dimensions when printing
    /// </summary>
    public int DrawingPrintFontSizeLabelSheetDimension
    {
      get { return _DrawingPrintFontSizeLabelSheetDimension; }
      set
      {
        // Print sheet-dimension font size, handled like its screen counterpart: written to Top and
        // Side, read from Top.
        if (value != _DrawingPrintFontSizeLabelSheetDimension)
        {
          _DrawingPrintFontSizeLabelSheetDimension = value;
          OnPropertyChanged("DrawingPrintFontSizeLabelSheetDimension");
        }
      }
    }

    /// <summary>
    ///   Gets or sets UserTitle - the title of the user
    /// </summary>
    public string UserTitle
    {
      get { return _UserTitle; }
      set
      {
        // The user reset puts the Res.YourTitle placeholder text here instead of emptying the
        // field, so the box is not blank after a restore.
        if (value != _UserTitle)
        {
          _UserTitle = value;
          OnPropertyChanged("UserTitle");
        }
      }
    }

    /// <summary>
    ///   Gets or sets UserEmailAddress - the email address of the user
    /// </summary>
    public string UserEmailAddress
    {
      get { return _UserEmailAddress; }
      set
      {
        // Reset to the Res.YourEmailAddress placeholder; no format check is made on the address
        // here.
        if (value != _UserEmailAddress)
        {
          _UserEmailAddress = value;
          OnPropertyChanged("UserEmailAddress");
        }
      }
    }

    /// <summary>
    ///   Gets or sets UserName - the name of the user
    /// </summary>
    public string UserName
    {
      get { return _UserName; }
      set
      {
        // Reset to the Res.YourName placeholder; saved together with the title and email.
        if (value != _UserName)
        {
          _UserName = value;
          OnPropertyChanged("UserName");
        }
      }
    }

    /// <summary>
    ///   Gets or sets TaxNumber - the tax number of the company
    /// </summary>
    public string TaxNumber
    {
      get { return _TaxNumber; }
      set
      {
        // Shown among the company details, but OnResetTaxSettings resets it, to Res.YourTaxNumber,
        // and the company reset leaves it alone.
        if (value != _TaxNumber)
        {
          _TaxNumber = value;
          OnPropertyChanged("TaxNumber");
        }
      }
    }

    /// <summary>
    ///   Gets or sets CompanyName
    /// </summary>
    public string CompanyName
    {
      get { return _CompanyName; }
      set
      {
        // The company reset fills this and the other ten company fields with resource placeholder
        // texts.
        if (value != _CompanyName)
        {
          _CompanyName = value;
          OnPropertyChanged("CompanyName");
        }
      }
    }

    /// <summary>
    ///   Gets or sets CompanyRegNumber
    /// </summary>
    public string CompanyRegNumber
    {
      get { return _CompanyRegNumber; }
      set
      {
        // Registration number, reset to Res.YourCompanyRegNumber.
        if (value != _CompanyRegNumber)
        {
          _CompanyRegNumber = value;
          OnPropertyChanged("CompanyRegNumber");
        }
      }
    }

    /// <summary>
    ///   Gets or sets CompanyPhone
    /// </summary>
    public string CompanyPhone
    {
      get { return _CompanyPhone; }
      set
      {
        // Company phone, a free text field reset to a placeholder.
        if (value != _CompanyPhone)
        {
          _CompanyPhone = value;
          OnPropertyChanged("CompanyPhone");
        }
      }
    }

    /// <summary>
    ///   Gets or sets CompanyFax
    /// </summary>
    public string CompanyFax
    {
      get { return _CompanyFax; }
      set
      {
        // Company fax, reset to Res.YourCompanyFax.
        if (value != _CompanyFax)
        {
          _CompanyFax = value;
          OnPropertyChanged("CompanyFax");
        }
      }
    }

    /// <summary>
    ///   Gets or sets CompanyEmail
    /// </summary>
    public string CompanyEmail
    {
      get { return _CompanyEmail; }
      set
      {
        // Company email, reset to Res.YourCompanyEmail.
        if (value != _CompanyEmail)
        {
          _CompanyEmail = value;
          OnPropertyChanged("CompanyEmail");
        }
      }
    }

    /// <summary>
    ///   Gets or sets CompanyWebsite
    /// </summary>
    public string CompanyWebsite
    {
      get { return _CompanyWebsite; }
      set
      {
        // Company website, stored as plain text without any checking.
        if (value != _CompanyWebsite)
        {
          _CompanyWebsite = value;
          OnPropertyChanged("CompanyWebsite");
        }
      }
    }

    /// <summary>
    ///   Gets or sets CompanyAddressStreet1
    /// </summary>
    public string CompanyAddressStreet1
    {
      get { return _CompanyAddressStreet1; }
      set
      {
        // First street line, reset to Res.YourCompanyAddress1.
        if (value != _CompanyAddressStreet1)
        {
          _CompanyAddressStreet1 = value;
          OnPropertyChanged("CompanyAddressStreet1");
        }
      }
    }

    /// <summary>
    ///   Gets or sets CompanyAddressStreet2
    /// </summary>
    public string CompanyAddressStreet2
    {
      get { return _CompanyAddressStreet2; }
      set
      {
        // Second street line, reset to Res.YourCompanyAddress2.
        if (value != _CompanyAddressStreet2)
        {
          _CompanyAddressStreet2 = value;
          OnPropertyChanged("CompanyAddressStreet2");
        }
      }
    }

    /// <summary>
    ///   Gets or sets CompanyAddressArea
    /// </summary>
    public string CompanyAddressArea
    {
      get { return _CompanyAddressArea; }
      set
      {
        // Company area, reset to Res.YourCompanyArea.
        if (value != _CompanyAddressArea)
        {
          _CompanyAddressArea = value;
          OnPropertyChanged("CompanyAddressArea");
        }
      }
    }

    /// <summary>
    ///   Gets or sets CompanyAddressProvince
    /// </summary>
    public string CompanyAddressProvince
    {
      get { return _CompanyAddressProvince; }
      set
      {
        // Company province, reset to Res.YourCompanyProvince.
        if (value != _CompanyAddressProvince)
        {
          _CompanyAddressProvince = value;
          OnPropertyChanged("CompanyAddressProvince");
        }
      }
    }

    /// <summary>
    ///   Gets or sets CompanyAddressCountry
    /// </summary>
    public string CompanyAddressCountry
    {
      get { return _CompanyAddressCountry; }
      set
      {
        // Company country is the last assignment in the company reset; it gets
        // Res.YourCompanyCountry.
        if (value != _CompanyAddressCountry)
        {
          _CompanyAddressCountry = value;
          OnPropertyChanged("CompanyAddressCountry");
        }
      }
    }

    /// <summary>
    /// Startup: job reference
    /// </summary>
    public string StartupJobReference
    {
      get { return _StartupJobReference; }
      set
      {
        // Job reference; the job reset clears it to an empty string.
        if (value != _StartupJobReference)
        {
          _StartupJobReference = value;
          OnPropertyChanged("StartupJobReference");
        }
      }
    }

    /// <summary>
    ///   Gets or sets StartupJobCodePrefix - the job code prefix which is typically a work order to pre-propegate job reference, but not compulsory.
    ///   <para />
    ///   Long form is : ref[ StartupJobCodePrefix ][ StartupJobCodeCounter ][ StartupJobCodeSuffix ]
    /// </summary>
    public string StartupJobCodePrefix
    {
      get { return _StartupJobCodePrefix; }
      set
      {
        // Prefix, counter and suffix are saved as three separate settings, and this class does not
        // join them into one code.
        if (value != _StartupJobCodePrefix)
        {
          _StartupJobCodePrefix = value;
          OnPropertyChanged("StartupJobCodePrefix");
        }
      }
    }

    /// <summary>
    ///   Gets or sets StartupJobCodeAutoIncrement - Do we want to auto-increment the job code starter?
    /// </summary>
    public bool StartupJobCodeAutoIncrement
    {
      get { return _StartupJobCodeAutoIncrement; }
      set
      {
        // A boolean flag, saved and loaded as is; the job reset sets it to false.
        if (value != _StartupJobCodeAutoIncrement)
        {
          _StartupJobCodeAutoIncrement = value;
          OnPropertyChanged("StartupJobCodeAutoIncrement");
        }
      }
    }

    /// <summary>
    ///   Gets or sets StartupJobCodeCounter - This is the integer part of the job styled string
    /// </summary>
    public long StartupJobCodeCounter
    {
      get { return _StartupJobCodeCounter; }
      set
      {
        // A long, so the counter passes through Settings without narrowing. The job reset sets it
        // to 0.
        if (value != _StartupJobCodeCounter)
        {
          _StartupJobCodeCounter = value;
          OnPropertyChanged("StartupJobCodeCounter");
        }
      }
    }

    /// <summary>
    ///   Gets or sets StartupJobCodeSuffix - This is the 'suffix' part of the job code string. It is a free text format to allow for any variability needed
    /// </summary>
    public string StartupJobCodeSuffix
    {
      get { return _StartupJobCodeSuffix; }
      set
      {
        // Free-text suffix, cleared to an empty string by the job reset.
        if (value != _StartupJobCodeSuffix)
        {
          _StartupJobCodeSuffix = value;
          OnPropertyChanged("StartupJobCodeSuffix");
        }
      }
    }

    /// <summary>
    /// Startup: client name
    /// </summary>
    public string StartupClientName
    {
      get { return _StartupClientName; }
      set
      {
        // The client reset empties this and the other five client fields, rather than filling them
        // with placeholders.
        if (value != _StartupClientName)
        {
          _StartupClientName = value;
          OnPropertyChanged("StartupClientName");
        }
      }
    }

    /// <summary>
    ///  Startup: client address
    /// </summary>
    public string StartupClientAddress
    {
      get { return _StartupClientAddress; }
      set
      {
        // Client address, kept as one string in contrast to the split delivery address.
        if (value != _StartupClientAddress)
        {
          _StartupClientAddress = value;
          OnPropertyChanged("StartupClientAddress");
        }
      }
    }

    /// <summary>
    ///  Startup: client cell number
    /// </summary>
    public string StartupClientCell
    {
      get { return _StartupClientCell; }
      set
      {
        // Client cell number, stored as free text.
        if (value != _StartupClientCell)
        {
          _StartupClientCell = value;
          OnPropertyChanged("StartupClientCell");
        }
      }
    }

    /// <summary>
    /// Startup: client phone number
    /// </summary>
    public string StartupClientPhone
    {
      get { return _StartupClientPhone; }
      set
      {
        // Client phone number, cleared by the client reset.
        if (value != _StartupClientPhone)
        {
          _StartupClientPhone = value;
          OnPropertyChanged("StartupClientPhone");
        }
      }
    }

    /// <summary>
    ///   Gets or sets StartupClientFax
    /// </summary>
    public string StartupClientFax
    {
      get { return _StartupClientFax; }
      set
      {
        // Client fax, cleared by the client reset.
        if (value != _StartupClientFax)
        {
          _StartupClientFax = value;
          OnPropertyChanged("StartupClientFax");
        }
      }
    }

    /// <summary>
    ///  Startup: client email
    /// </summary>
    public string StartupClientEmail
    {
      get { return _StartupClientEmail; }
      set
      {
        // Client email, the last field saved and loaded in the client group.
        if (value != _StartupClientEmail)
        {
          _StartupClientEmail = value;
          OnPropertyChanged("StartupClientEmail");
        }
      }
    }

    /// <summary>
    ///  Gets or sets OptimizationNoStages - In a MultiStage optimization, the number of stages to run
    /// </summary>
    public int OptimizationNoStages
    {
      get { return _OptimizationNoStages; }
      set
      {
        // The optimisation parameter reset sets this to 0, the same reset that selects the normal
        // method.
        if (value != _OptimizationNoStages)
        {
          _OptimizationNoStages = value;
          OnPropertyChanged("OptimizationNoStages");
        }
      }
    }

    /// <summary>
    ///   Gets or sets WastageType - What property of the available pieces do we use to determine what WASTED pieces will look like - normal or multistage
    /// </summary>
    public int WastageType
    {
      get { return _WastageType; }
      set
      {
        // Stored codes are 0 to maximise use of stock and 1 to place waste at the end. A stored
        // value outside these makes both flag properties read false.
        if (value != _WastageType)
        {
          _WastageType = value;
          OnPropertyChanged("WastageType");
          // These extra notices keep controls bound to the two flags in step when the code changes
          // from the combo or from LoadFromDisk.
          OnPropertyChanged("WastageTypeMaximise");
          OnPropertyChanged("WastageTypePlaceAtEnd");
        }
      }
    }

    /// <summary>
    ///   We want to maximise our use of the stock pieces to reduce wastage
    /// </summary>
    public bool WastageTypeMaximise
    {
      get { return WastageType == 0; }
      set
      {
        // Only true acts. false, which a radio button sends when its partner is checked, is
        // ignored, so the partner's true decides.
        if (value)
        {
          if (WastageType != 0)
          {
            // Writes the field rather than the WastageType property, so all three notices are
            // raised here by hand. Example: WastageType is 1 and the user checks Maximise; the
            // field becomes 0 and both flags and the code refresh.
            _WastageType = 0;
            OnPropertyChanged("WastageTypeMaximise");
            OnPropertyChanged("WastageTypePlaceAtEnd");
            OnPropertyChanged("WastageType");
          }
        }
      }
    }

    /// <summary>
    ///   We want to put our wasted stock at the end of the cutting run
    /// </summary>
    public bool WastageTypePlaceAtEnd
    {
      get { return WastageType == 1; }
      set
      {
        // Only checking this option changes anything; unchecking it is ignored.
        if (value)
        {
          if (WastageType != 1)
          {
            // Sets code 1 directly and raises the same three names as the Maximise setter.
            _WastageType = 1;
            OnPropertyChanged("WastageTypeMaximise");
            OnPropertyChanged("WastageTypePlaceAtEnd");
            OnPropertyChanged("WastageType");
          }
        }
      }
    }

    /// <summary>
    ///   Gets or sets OptimizationType - are we using normal optimization or multistage methods
    /// </summary>
    public int OptimizationType
    {
      get { return _OptimizationType; }
      set
      {
        // Codes are 0 for normal and 1 for multistage. Any other value makes both flag properties
        // read false.
        if (value != _OptimizationType)
        {
          _OptimizationType = value;
          OnPropertyChanged("OptimizationType");
          // Raises the selection field's name and both flag names, so the combo and radio bindings
          // re-read the new code.
          OnPropertyChanged("_SelectedOptimizationMethod");
          OnPropertyChanged("OptimizationTypeMultiStage");
          OnPropertyChanged("OptimizationTypeNormal");
        }
      }
    }

    /// <summary>
    ///   In a MultiStage Optimizationwe are using this method
    /// </summary>
    public bool OptimizationTypeMultiStage
    {
      get { return OptimizationType == 1; }
      set
      {
        // Like the wastage flags, only a true assignment changes the code.
        if (value)
        {
          if (OptimizationType != 1)
          {
            // Sets the field directly to 1, bypassing the OptimizationType setter, so its notices
            // are repeated here.
            _OptimizationType = 1;
            OnPropertyChanged("OptimizationTypeNormal");
            OnPropertyChanged("OptimizationTypeMultiStage");
            OnPropertyChanged("OptimizationType");
          }
        }
      }
    }

    /// <summary>
    ///   In a Optimization we are using this method
    /// </summary>
    public bool OptimizationTypeNormal
    {
      get { return OptimizationType == 0; }
      set
      {
        // A false assignment is ignored, so unchecking the normal option alone does not switch the
        // method.
        if (value)
        {
          if (OptimizationType != 0)
          {
            // Sets code 0 and raises the names in the opposite order to the multistage setter; the
            // order has no effect on the values read.
            _OptimizationType = 0;
            OnPropertyChanged("OptimizationTypeMultiStage");
            OnPropertyChanged("OptimizationTypeNormal");
            OnPropertyChanged("OptimizationType");
          }
        }
      }
    }

    /// <summary>
    ///   Gets or sets OptimizationRandomSeed - Do we use a random seed for the initial stock order list
    /// </summary>
    public bool OptimizationRandomSeed
    {
      get { return _OptimizationRandomSeed; }
      set
      {
        // Saved and loaded as a plain flag; the optimisation parameter reset sets it to false.
        if (value != _OptimizationRandomSeed)
        {
          _OptimizationRandomSeed = value;
          OnPropertyChanged("OptimizationRandomSeed");
        }
      }
    }

    /// <summary>
    ///   Gets or sets UnitType - the type of unit that we are using to display measurements - m, cm, mm, feet and inches
    /// </summary>
    public LorlaLiaSettings.UnitTypes UnitType
    {
      get { return _UnitType; }
      set
      {
        if (value != _UnitType)
        {
          _UnitType = value;
          OnPropertyChanged("UnitType");
        }
      }
    }


    /// <summary>
    ///   Gets or sets TaxSecondCompoundTax1 - do we add the second tax plus 1 of the tax1 together and add the sum of the 2 together and then charge on that total?
    /// </summary>
    public bool TaxSecondCompoundTax1
    {
      get { return _TaxSecondCompoundTax1; }
      set
      {
        // The tax reset sets this compounding flag to false.
        if (value != _TaxSecondCompoundTax1)
        {
          _TaxSecondCompoundTax1 = value;
          OnPropertyChanged("TaxSecondCompoundTax1");
        }
      }
    }

    /// <summary>
    ///   Gets or sets TaxSecondChargeApply - apply the second tax to the sum of the item total plus optionally tax1 (compounding)
    /// </summary>
    public bool TaxSecondChargeApply
    {
      get { return _TaxSecondChargeApply; }
      set
      {
        // Second-tax switch, false after the tax reset.
        if (value != _TaxSecondChargeApply)
        {
          _TaxSecondChargeApply = value;
          OnPropertyChanged("TaxSecondChargeApply");
        }
      }
    }

    /// <summary>
    ///   Gets or sets TaxSecondName - the name of the second tax
    /// </summary>
    public string TaxSecondName
    {
      get { return _TaxSecondName; }
      set
      {
        // The second tax name gets the same placeholder, Res.YourTaxName, as the first.
        if (value != _TaxSecondName)
        {
          _TaxSecondName = value;
          OnPropertyChanged("TaxSecondName");
        }
      }
    }

    /// <summary>
    ///   Gets or sets TaxSecondPercentage - the percentage value of the tax
    /// </summary>
    public double TaxSecondPercentage
    {
      get { return _TaxSecondPercentage; }
      set
      {
        // Held as a double for editing. OnSave converts it with Convert.ToDecimal, which throws
        // OverflowException for NaN, infinity or magnitudes beyond the decimal range.
        if (value != _TaxSecondPercentage)
        {
          _TaxSecondPercentage = value;
          OnPropertyChanged("TaxSecondPercentage");
        }
      }
    }

    /// <summary>
    ///   Gets or sets TaxChargeApply - do we apply tax in this project
    /// </summary>
    public bool TaxChargeApply
    {
      get { return _TaxChargeApply; }
      set
      {
        // First-tax switch, false after reset.
        if (value != _TaxChargeApply)
        {
          _TaxChargeApply = value;
          OnPropertyChanged("TaxChargeApply");
        }
      }
    }

    /// <summary>
    ///   Gets or sets TaxName - the name of the tax in question
    /// </summary>
    public string TaxName
    {
      get { return _TaxName; }
      set
      {
        // First tax name, reset to Res.YourTaxName.
        if (value != _TaxName)
        {
          _TaxName = value;
          OnPropertyChanged("TaxName");
        }
      }
    }

    /// <summary>
    ///   Gets or sets TaxPercentage - the percentage value to add to the item
    /// </summary>
    public double TaxPercentage
    {
      get { return _TaxPercentage; }
      set
      {
        // Example: 15 comes back as 15 after the double to decimal to double round trip of OnSave
        // and LoadFromDisk. Convert.ToDecimal keeps at most 15 significant digits of a double.
        if (value != _TaxPercentage)
        {
          _TaxPercentage = value;
          OnPropertyChanged("TaxPercentage");
        }
      }
    }

    #region Colour Pickers for UI

    /// <summary>
    ///   Generic colour picker for use to change ui colours
    /// </summary>
    /// <param name="oldColour"></param>
    /// <param name="newColour"></param>
    /// <returns>
    ///   True if a new colour was picked
    /// </returns>
    private bool GetColourFromColourPicker(Color oldColour, out Color newColour)
    {
      // Assigned first because an out parameter must be set on every path. On cancel the caller
      // gets the old colour back together with false.
      newColour = oldColour;
      // A new dialog is built on every call, seeded with the colour parsed by the caller.
      var colourPicker = new ColourPickerDialog { Colour = oldColour };

      // ShowDialog returns a nullable bool. GetValueOrDefault(false) treats null like cancel, so
      // only an explicit true accepts the pick.
      if (colourPicker.ShowDialog().GetValueOrDefault(false))
      {
        newColour = colourPicker.Colour;
        return true;
      }
      return false;
    }

    /// <summary>
    ///   Change the colour that the font (only) uses to display dimensions on the screen
    /// </summary>
    /// <param name="unused">
    ///   The unused.
    /// </param>
    private void OnChangeDrawingScreenFontColourLabelPieceDimension(object unused)
    {
      Color newColour;

      // Parses the stored hex text to seed the picker. Only when the picker returns true is the
      // chosen Color turned back into hex and assigned through the property setter, so the change
      // notice fires.
      if (GetColourFromColourPicker(ColourParsers.ColourFromHex(DrawingScreenFontColourLabelPieceDimension), out newColour))
      {
        DrawingScreenFontColourLabelPieceDimension = ColourParsers.HexFromColour(newColour);
      }
    }

    /// <summary>
    ///   Change the colour that the font (only) uses to display dimensions on the screen
    /// </summary>
    /// <param name="unused">
    ///   The unused.
    /// </param>
    private void OnChangeDrawingScreenFontColourLabelSheetDimension(object unused)
    {
      Color newColour;

      // Edits the single sheet-dimension colour that OnSave later writes to both the Top and the
      // Side keys.
      if (GetColourFromColourPicker(ColourParsers.ColourFromHex(DrawingScreenFontColourLabelSheetDimension), out newColour))
      {
        DrawingScreenFontColourLabelSheetDimension = ColourParsers.HexFromColour(newColour);
      }
    }

    /// <summary>
    ///   Change the colour that the font (only) uses to display dimensions on the screen
    /// </summary>
    /// <param name="unused">
    ///   The unused.
    /// </param>
    private void OnChangeDrawingScreenFontColourLabelPiece(object unused)
    {
      Color newColour;

      // Same flow for piece label text: parse, pick, then write back as hex only on OK.
      if (GetColourFromColourPicker(ColourParsers.ColourFromHex(DrawingScreenFontColourLabelPiece), out newColour))
      {
        DrawingScreenFontColourLabelPiece = ColourParsers.HexFromColour(newColour);
      }
    }

    /// <summary>
    ///   Change the colour that the fill (only) uses to display pieces on the screen
    /// </summary>
    /// <param name="unused">
    ///   The unused.
    /// </param>
    private void OnChangeDrawingScreenFillColourPiece(object unused)
    {
      Color newColour;

      // A cancelled pick leaves the string exactly as it was, with no notice raised.
      if (GetColourFromColourPicker(ColourParsers.ColourFromHex(DrawingScreenFillColourPiece), out newColour))
      {
        DrawingScreenFillColourPiece = ColourParsers.HexFromColour(newColour);
      }
    }

    /// <summary>
    ///   Change the colour that the fill (only) uses to display the entire sheet on the screen
    /// </summary>
    /// <param name="unused">
    ///   The unused.
    /// </param>
    private void OnChangeDrawingScreenFillColourSheet(object unused)
    {
      Color newColour;

      // Sheet fill edit. The seed comes from whatever hex text the property currently holds,
      // including a value copied from print settings.
      if (GetColourFromColourPicker(ColourParsers.ColourFromHex(DrawingScreenFillColourSheet), out newColour))
      {
        DrawingScreenFillColourSheet = ColourParsers.HexFromColour(newColour);
      }
    }

    /// <summary>
    ///   Change the colour that the line (only) uses to display pieces on the screen
    /// </summary>
    /// <param name="unused">
    ///   The unused.
    /// </param>
    private void OnChangeDrawingScreenLineColourPiece(object unused)
    {
      Color newColour;

      // Piece outline colour edit, with the same parse and write-back steps.
      if (GetColourFromColourPicker(ColourParsers.ColourFromHex(DrawingScreenLineColourPiece), out newColour))
      {
        DrawingScreenLineColourPiece = ColourParsers.HexFromColour(newColour);
      }
    }

    /// <summary>
    ///   Copies the entire screen setting lot and puts them into the print settings so that the printing are exactly the same as the screen settings
    /// </summary>
    /// <param name="unused">
    ///   The unused.
    /// </param>
    private void OnCopyScreenSettingsToPrint(object unused)
    {
      // Yes/No prompt where only No returns early. The caption reuses the
      // Resources.RestoreDefaults text.
      if (MessageBox.Show(Resources.AreYouSureYouWantToCopyTheScreenDiagramSettings, Resources.RestoreDefaults, MessageBoxButton.YesNo) == MessageBoxResult.No)
        return;

      // Copies go through the print setters, so each print value that really changes raises its
      // own notice and equal values stay silent.
      DrawingPrintLineThicknessSheet = DrawingScreenLineThicknessSheet;
      DrawingPrintLineThicknessPiece = DrawingScreenLineThicknessPiece;
      DrawingPrintLineThicknessEdging = DrawingScreenLineThicknessEdging;

      DrawingPrintFontSizeLabelPiece = DrawingScreenFontSizeLabelPiece;
      DrawingPrintFontSizeLabelSheetDimension = DrawingScreenFontSizeLabelSheetDimension;
      DrawingPrintFontSizeLabelPieceDimension = DrawingScreenFontSizeLabelPieceDimension;

      // Only the integer symbol code is copied.
      DrawingPrintPieceSymbolOption = DrawingScreenPieceSymbolOption;

      // Colours are copied as text without parsing, so whatever string the screen holds is carried
      // over as is.
      DrawingPrintLineColourSheet = DrawingScreenLineColourSheet;
      DrawingPrintLineColourPiece = DrawingScreenLineColourPiece;
      DrawingPrintFillColourSheet = DrawingScreenFillColourSheet;
      DrawingPrintFillColourPiece = DrawingScreenFillColourPiece;

      DrawingPrintFontColourLabelPiece = DrawingScreenFontColourLabelPiece;
      DrawingPrintFontColourLabelSheetDimension = DrawingScreenFontColourLabelSheetDimension;
      DrawingPrintFontColourLabelPieceDimension = DrawingScreenFontColourLabelPieceDimension;
    }

    /// <summary>
    ///   Copies the entire print setting lot and puts them into the screen settings so that the diagram on screen which is what gets printed exactly matches the settings on the screen
    /// </summary>
    /// <param name="unused">
    ///   The unused.
    /// </param>
    private void OnCopyPrintSettingsToScreen(object unused)
    {
      // Same prompt pattern as the opposite copy; answering No leaves every screen value
      // untouched.
      if (MessageBox.Show(Resources.AreYouSureYouWantToCopyThePrintDiagramSettings, Resources.RestoreDefaults, MessageBoxButton.YesNo) == MessageBoxResult.No)
        return;

      // Copies print to screen one value at a time through the screen setters, mirroring the list
      // in OnCopyScreenSettingsToPrint.
      DrawingScreenLineThicknessSheet = DrawingPrintLineThicknessSheet;
      DrawingScreenLineThicknessPiece = DrawingPrintLineThicknessPiece;
      DrawingScreenLineThicknessEdging = DrawingPrintLineThicknessEdging;

      DrawingScreenFontSizeLabelPiece = DrawingPrintFontSizeLabelPiece;
      DrawingScreenFontSizeLabelSheetDimension = DrawingPrintFontSizeLabelSheetDimension;
      DrawingScreenFontSizeLabelPieceDimension = DrawingPrintFontSizeLabelPieceDimension;

      // The print symbol code replaces the screen code directly.
      DrawingScreenPieceSymbolOption = DrawingPrintPieceSymbolOption;

      // Colour strings are copied as text with no parsing.
      DrawingScreenLineColourSheet = DrawingPrintLineColourSheet;
      DrawingScreenLineColourPiece = DrawingPrintLineColourPiece;
      DrawingScreenFillColourSheet = DrawingPrintFillColourSheet;
      DrawingScreenFillColourPiece = DrawingPrintFillColourPiece;

      DrawingScreenFontColourLabelPiece = DrawingPrintFontColourLabelPiece;
      DrawingScreenFontColourLabelSheetDimension = DrawingPrintFontColourLabelSheetDimension;
      DrawingScreenFontColourLabelPieceDimension = DrawingPrintFontColourLabelPieceDimension;
    }

    /// <summary>
    ///   Change the colour used to draw the lines around a sheet on screen
    /// </summary>
    /// <param name="unused">
    ///   The unused.
    /// </param>
    private void OnChangeDrawingScreenLineColourSheet(object unused)
    {
      Color newColour;

      if (GetColourFromColourPicker(ColourParsers.ColourFromHex(DrawingScreenLineColourSheet), out newColour))
      {
        DrawingScreenLineColourSheet = ColourParsers.HexFromColour(newColour);
      }
    }

    /// <summary>
    ///   Change the colour that the fill (only) uses to display dimensions on the print
    /// </summary>
    /// <param name="unused">
    ///   The unused.
    /// </param>
    private void OnChangeDrawingPrintFontColourLabelPieceDimension(object unused)
    {
      Color newColour;

      if (GetColourFromColourPicker(ColourParsers.ColourFromHex(DrawingPrintFontColourLabelPieceDimension), out newColour))
      {
        DrawingPrintFontColourLabelPieceDimension = ColourParsers.HexFromColour(newColour);
      }
    }

    /// <summary>
    ///   Change the colour that the fill (only) uses to display dimensions on the print
    /// </summary>
    /// <param name="unused">
    ///   The unused.
    /// </param>
    private void OnChangeDrawingPrintFontColourLabelSheetDimension(object unused)
    {
      Color newColour;

      if (GetColourFromColourPicker(ColourParsers.ColourFromHex(DrawingPrintFontColourLabelSheetDimension), out newColour))
      {
        DrawingPrintFontColourLabelSheetDimension = ColourParsers.HexFromColour(newColour);
      }
    }

    /// <summary>
    ///   Change the colour that the fill (only) uses to display dimensions on the print
    /// </summary>
    /// <param name="unused">
    ///   The unused.
    /// </param>
    private void OnChangeDrawingPrintFontColourLabelPiece(object unused)
    {
      Color newColour;

      if (GetColourFromColourPicker(ColourParsers.ColourFromHex(DrawingPrintFontColourLabelPiece), out newColour))
      {
        DrawingPrintFontColourLabelPiece = ColourParsers.HexFromColour(newColour);
      }
    }

    /// <summary>
    ///   Change the colour that the fill (only) uses to display pieces on the print
    /// </summary>
    /// <param name="unused">
    ///   The unused.
    /// </param>
    private void OnChangeDrawingPrintFillColourPiece(object unused)
    {
      Color newColour;

      if (GetColourFromColourPicker(ColourParsers.ColourFromHex(DrawingPrintFillColourPiece), out newColour))
      {
        DrawingPrintFillColourPiece = ColourParsers.HexFromColour(newColour);
      }
    }

    /// <summary>
    ///   Change the colour that the fill (only) uses to display the entire sheet on the print
    /// </summary>
    /// <param name="unused">
    ///   The unused.
    /// </param>
    private void OnChangeDrawingPrintFillColourSheet(object unused)
    {
      Color newColour;

      if (GetColourFromColourPicker(ColourParsers.ColourFromHex(DrawingPrintFillColourSheet), out newColour))
      {
        DrawingPrintFillColourSheet = ColourParsers.HexFromColour(newColour);
      }
    }

    /// <summary>
    ///   Change the colour that the line (only) uses to display pieces on the print
    /// </summary>
    /// <param name="unused">
    ///   The unused.
    /// </param>
    private void OnChangeDrawingPrintLineColourPiece(object unused)
    {
      Color newColour;

      if (GetColourFromColourPicker(ColourParsers.ColourFromHex(DrawingPrintLineColourPiece), out newColour))
      {
        DrawingPrintLineColourPiece = ColourParsers.HexFromColour(newColour);
      }
    }

    /// <summary>
    ///   Change the colour that the lines (only) uses to display the entire sheets on the print
    /// </summary>
    /// <param name="unused">
    ///   The unused.
    /// </param>
    private void OnChangeDrawingPrintLineColourSheet(object unused)
    {
      Color newColour;

      if (GetColourFromColourPicker(ColourParsers.ColourFromHex(DrawingPrintLineColourSheet), out newColour))
      {
        DrawingPrintLineColourSheet = ColourParsers.HexFromColour(newColour);
      }
    }
    #endregion

    #region Execute Events
    #region Shouldn't need to change execute methods on these buttons

    /// <summary>
    ///   Returns true to determine if copy settings can execute
    /// </summary>
    /// <param name="unused">
    ///   The unused.
    /// </param>
    /// <returns>
    ///   Returns true to indicate this method may execute
    /// </returns>
    private bool OnCopyScreenSettingsToPrintCanExecute(object unused)
    {
      return true;
    }

    /// <summary>
    ///   Returns true to determine if copy settings can execute
    /// </summary>
    /// <param name="unused">
    ///   The unused.
    /// </param>
    /// <returns>
    ///   Returns true to indicate this method may execute
    /// </returns>
    private bool OnCopyPrintSettingsToScreenCanExecute(object unused)
    {
      return true;
    }

    /// <summary>
    ///   Returns true to determine if colour selector can execute
    /// </summary>
    /// <param name="unused">
    ///   The unused.
    /// </param>
    /// <returns>
    ///   Returns true to indicate this method may execute
    /// </returns>
    /// <seealso cref="OnChangeDrawingScreenFontColourLabelPieceDimension" />
    private bool OnChangeDrawingScreenFontColourDimensionTopCanExecute(object unused)
    {
      return true;
    }

    /// <summary>
    ///   Returns true to determine if colour selector can execute
    /// </summary>
    /// <param name="unused">
    ///   The unused.
    /// </param>
    /// <returns>
    ///   Returns true to indicate this method may execute
    /// </returns>
    /// <seealso cref="OnChangeDrawingScreenFontColourLabelSheetDimension" />
    private bool OnChangeDrawingScreenFontColourLabelSheetDimensionTopCanExecute(object unused)
    {
      return true;
    }

    /// <summary>
    ///   Returns true to determine if colour selector can execute
    /// </summary>
    /// <param name="unused">
    ///   The unused.
    /// </param>
    /// <returns>
    ///   Returns true to indicate this method may execute
    /// </returns>
    /// <seealso cref="OnChangeDrawingScreenFontColourLabelPiece" />
    private bool OnChangeDrawingScreenFontColourLabelPieceCanExecute(object unused)
    {
      return true;
    }

    /// <summary>
    ///   Returns true to determine if colour selector can execute
    /// </summary>
    /// <param name="unused">
    ///   The unused.
    /// </param>
    /// <returns>
    ///   Returns true to indicate this method may execute
    /// </returns>
    /// <seealso cref="OnChangeDrawingScreenFillColourPiece" />
    private bool OnChangeDrawingScreenFillColourPieceCanExecute(object unused)
    {
      return true;
    }

    /// <summary>
    ///   Returns true to determine if colour selector can execute
    /// </summary>
    /// <param name="unused">
    ///   The unused.
    /// </param>
    /// <returns>
    ///   Returns true to indicate this method may execute
    /// </returns>
    /// <seealso cref="OnChangeDrawingScreenFillColourSheet" />
    private bool OnChangeDrawingScreenFillColourSheetCanExecute(object unused)
    {
      return true;
    }

    #endregion

    /// <summary>
    ///   Saves all options to disk
    /// </summary>
    /// <param name="unused">
    ///   The unused.
    /// </param>
    private void OnSave(object unused)
    {
      // Copies every option from this view model into the shared LorlaLiaSettings.Settings object
      // before anything is written to disk. An option not listed here is loaded into the dialog
      // but never saved.
      LorlaLiaSettings.Settings.BladeWidth = BladeWidth;

      LorlaLiaSettings.Settings.UserTitle = UserTitle;
      LorlaLiaSettings.Settings.UserEmailAddress = UserEmailAddress;
      LorlaLiaSettings.Settings.UserName = UserName;

      LorlaLiaSettings.Settings.CompanyName = CompanyName;
      LorlaLiaSettings.Settings.CompanyRegNumber = CompanyRegNumber;

      LorlaLiaSettings.Settings.CompanyPhone = CompanyPhone;
      LorlaLiaSettings.Settings.CompanyFax = CompanyFax;
      LorlaLiaSettings.Settings.CompanyEmail = CompanyEmail;
      LorlaLiaSettings.Settings.CompanyWebsite = CompanyWebsite;

      LorlaLiaSettings.Settings.CompanyAddressStreet1 = CompanyAddressStreet1;
      LorlaLiaSettings.Settings.CompanyAddressStreet2 = CompanyAddressStreet2;
      LorlaLiaSettings.Settings.CompanyAddressArea = CompanyAddressArea;
      LorlaLiaSettings.Settings.CompanyAddressProvince = CompanyAddressProvince;
      LorlaLiaSettings.Settings.CompanyAddressCountry = CompanyAddressCountry;

      // The job code parts are stored separately, with the counter as a long.
      LorlaLiaSettings.Settings.StartupJobCodeCounter = StartupJobCodeCounter;
      LorlaLiaSettings.Settings.StartupJobCodePrefix = StartupJobCodePrefix;
      LorlaLiaSettings.Settings.StartupJobCodeAutoIncrement = StartupJobCodeAutoIncrement;
      LorlaLiaSettings.Settings.StartupJobCodeSuffix = StartupJobCodeSuffix;
      LorlaLiaSettings.Settings.StartupJobReference = StartupJobReference;

      LorlaLiaSettings.Settings.StartupClientName = StartupClientName;
      LorlaLiaSettings.Settings.StartupClientAddress = StartupClientAddress;
      LorlaLiaSettings.Settings.StartupClientCell = StartupClientCell;
      LorlaLiaSettings.Settings.StartupClientPhone = StartupClientPhone;
      LorlaLiaSettings.Settings.StartupClientFax = StartupClientFax;
      LorlaLiaSettings.Settings.StartupClientEmail = StartupClientEmail;

      // Delivery fields, including the decimal charge, are copied unchanged.
      LorlaLiaSettings.Settings.StartupDeliveryAddress1 = StartupDeliveryAddress1;
      LorlaLiaSettings.Settings.StartupDeliveryAddress2 = StartupDeliveryAddress2;
      LorlaLiaSettings.Settings.StartupDeliveryAreaCode = StartupDeliveryAreaCode;
      LorlaLiaSettings.Settings.StartupDeliveryAreaName = StartupDeliveryAreaName;
      LorlaLiaSettings.Settings.StartupDeliveryProvince = StartupDeliveryProvince;
      LorlaLiaSettings.Settings.StartupDeliveryCountry = StartupDeliveryCountry;
      LorlaLiaSettings.Settings.StartupDeliveryGPSCoord = StartupDeliveryGPSCoord;
      LorlaLiaSettings.Settings.StartupDeliveryCharge = StartupDeliveryCharge;

      LorlaLiaSettings.Settings.MinPieceLength = MinPieceLength;
      LorlaLiaSettings.Settings.MinPieceWidth = MinPieceWidth;

      LorlaLiaSettings.Settings.DrawingScreenLineThicknessSheet = DrawingScreenLineThicknessSheet;
      LorlaLiaSettings.Settings.DrawingScreenLineThicknessPiece = DrawingScreenLineThicknessPiece;
      LorlaLiaSettings.Settings.DrawingScreenLineThicknessEdging = DrawingScreenLineThicknessEdging;
      LorlaLiaSettings.Settings.DrawingScreenFontSizeLabelPiece = DrawingScreenFontSizeLabelPiece;
      // One dialog value feeds both the Top and the Side sheet-dimension font sizes, so they end
      // up equal; LoadFromDisk reads back only Top.
      LorlaLiaSettings.Settings.DrawingScreenFontSizeLabelSheetDimensionTop = DrawingScreenFontSizeLabelSheetDimension;
      LorlaLiaSettings.Settings.DrawingScreenFontSizeLabelSheetDimensionSide = DrawingScreenFontSizeLabelSheetDimension;
      // The piece-dimension font size is likewise split into Top and Side from a single value.
      LorlaLiaSettings.Settings.DrawingScreenFontSizeLabelPieceDimensionTop = DrawingScreenFontSizeLabelPieceDimension;
      LorlaLiaSettings.Settings.DrawingScreenFontSizeLabelPieceDimensionSide = DrawingScreenFontSizeLabelPieceDimension;
      LorlaLiaSettings.Settings.DrawingScreenPieceSymbolOption = DrawingScreenPieceSymbolOption;

      LorlaLiaSettings.Settings.DrawingPrintLineThicknessSheet = DrawingPrintLineThicknessSheet;
      LorlaLiaSettings.Settings.DrawingPrintLineThicknessPiece = DrawingPrintLineThicknessPiece;
      LorlaLiaSettings.Settings.DrawingPrintLineThicknessEdging = DrawingPrintLineThicknessEdging;
      LorlaLiaSettings.Settings.DrawingPrintFontSizeLabelPiece = DrawingPrintFontSizeLabelPiece;
      LorlaLiaSettings.Settings.DrawingPrintFontSizeLabelSheetDimensionTop = DrawingPrintFontSizeLabelSheetDimension;
      LorlaLiaSettings.Settings.DrawingPrintFontSizeLabelSheetDimensionSide = DrawingPrintFontSizeLabelSheetDimension;
      LorlaLiaSettings.Settings.DrawingPrintFontSizeLabelPieceDimensionTop = DrawingPrintFontSizeLabelPieceDimension;
      LorlaLiaSettings.Settings.DrawingPrintFontSizeLabelPieceDimensionSide = DrawingPrintFontSizeLabelPieceDimension;
      LorlaLiaSettings.Settings.DrawingPrintPieceSymbolOption = DrawingPrintPieceSymbolOption;

      LorlaLiaSettings.Settings.PieceEdgingType = PieceEdgingType;
      // The enum is stored as its integer value, and LoadFromDisk casts it back.
      LorlaLiaSettings.Settings.PieceRotationType = (int)PieceRotationType;
      LorlaLiaSettings.Settings.WastageType = WastageType;
      LorlaLiaSettings.Settings.OptimizationType = OptimizationType;
      LorlaLiaSettings.Settings.OptimizationRandomSeed = OptimizationRandomSeed;
      LorlaLiaSettings.Settings.OptimizationNoStages = OptimizationNoStages;

      LorlaLiaSettings.Settings.TaxChargeApply = TaxChargeApply;
      LorlaLiaSettings.Settings.TaxName = TaxName;
      LorlaLiaSettings.Settings.TaxNumber = TaxNumber;
      // Percentages change from double to decimal here. An OverflowException from
      // Convert.ToDecimal would stop the save before SaveToDisk, the event and the close.
      LorlaLiaSettings.Settings.TaxPercentage = Convert.ToDecimal(TaxPercentage);

      LorlaLiaSettings.Settings.TaxSecondChargeApply = TaxSecondChargeApply;
      LorlaLiaSettings.Settings.TaxSecondCompoundTax1 = TaxSecondCompoundTax1;
      LorlaLiaSettings.Settings.TaxSecondName = TaxSecondName;
      LorlaLiaSettings.Settings.TaxSecondPercentage = Convert.ToDecimal(TaxSecondPercentage);

      LorlaLiaSettings.Settings.DrawingScreenLineColourSheet = DrawingScreenLineColourSheet;
      LorlaLiaSettings.Settings.DrawingScreenLineColourPiece = DrawingScreenLineColourPiece;
      LorlaLiaSettings.Settings.DrawingScreenFillColourSheet = DrawingScreenFillColourSheet;
      LorlaLiaSettings.Settings.DrawingScreenFillColourPiece = DrawingScreenFillColourPiece;

      LorlaLiaSettings.Settings.DrawingScreenFontColourLabelPiece = DrawingScreenFontColourLabelPiece;
      // Dimension colours follow the same rule as the font sizes: one value goes to both Top and
      // Side.
      LorlaLiaSettings.Settings.DrawingScreenFontColourLabelSheetDimensionTop = DrawingScreenFontColourLabelSheetDimension;
      LorlaLiaSettings.Settings.DrawingScreenFontColourLabelSheetDimensionSide = DrawingScreenFontColourLabelSheetDimension;
      LorlaLiaSettings.Settings.DrawingScreenFontColourLabelPieceDimensionTop = DrawingScreenFontColourLabelPieceDimension;
      LorlaLiaSettings.Settings.DrawingScreenFontColourLabelPieceDimensionSide = DrawingScreenFontColourLabelPieceDimension;

      LorlaLiaSettings.Settings.DrawingPrintLineColourSheet = DrawingPrintLineColourSheet;
      LorlaLiaSettings.Settings.DrawingPrintLineColourPiece = DrawingPrintLineColourPiece;
      LorlaLiaSettings.Settings.DrawingPrintFillColourSheet = DrawingPrintFillColourSheet;
      LorlaLiaSettings.Settings.DrawingPrintFillColourPiece = DrawingPrintFillColourPiece;

      LorlaLiaSettings.Settings.DrawingPrintFontColourLabelPiece = DrawingPrintFontColourLabelPiece;
      LorlaLiaSettings.Settings.DrawingPrintFontColourLabelSheetDimensionTop = DrawingPrintFontColourLabelSheetDimension;
      LorlaLiaSettings.Settings.DrawingPrintFontColourLabelSheetDimensionSide = DrawingPrintFontColourLabelSheetDimension;
      LorlaLiaSettings.Settings.DrawingPrintFontColourLabelPieceDimensionTop = DrawingPrintFontColourLabelPieceDimension;
      LorlaLiaSettings.Settings.DrawingPrintFontColourLabelPieceDimensionSide = DrawingPrintFontColourLabelPieceDimension;

      // Trims are saved last, just before the write to disk.
      LorlaLiaSettings.Settings.SheetTrimRight = SheetTrimRight;
      LorlaLiaSettings.Settings.SheetTrimBottom = SheetTrimBottom;
      LorlaLiaSettings.Settings.SheetTrimLeft = SheetTrimLeft;
      LorlaLiaSettings.Settings.SheetTrimTop = SheetTrimTop;

      // Writes to disk only after all the assignments above. If it throws, the event and the close
      // below are skipped and the dialog stays open with its edits.
      LorlaLiaSettings.Settings.SaveToDisk();

      // Published after the settings object holds the new values, so subscribers that read
      // LorlaLiaSettings.Settings see the saved state. The payload is null.
      _Event.GetEvent<OptionsSavedEvent>().Publish(null);

      // The window is flagged to close only after a completed save and publish.
      CloseWindow = true;
    }

    /// <summary>
    ///   Load settings from disk to populate the form
    /// </summary>
    private void LoadFromDisk()
    {
      #region Load settings

      // Fills each property through its setter, so every value that differs from the current one
      // raises its notice for the bound controls.
      BladeWidth = LorlaLiaSettings.Settings.BladeWidth;

      UserTitle = LorlaLiaSettings.Settings.UserTitle;
      UserEmailAddress = LorlaLiaSettings.Settings.UserEmailAddress;
      UserName = LorlaLiaSettings.Settings.UserName;

      CompanyName = LorlaLiaSettings.Settings.CompanyName;
      CompanyRegNumber = LorlaLiaSettings.Settings.CompanyRegNumber;

      CompanyPhone = LorlaLiaSettings.Settings.CompanyPhone;
      CompanyFax = LorlaLiaSettings.Settings.CompanyFax;
      CompanyEmail = LorlaLiaSettings.Settings.CompanyEmail;
      CompanyWebsite = LorlaLiaSettings.Settings.CompanyWebsite;

      CompanyAddressStreet1 = LorlaLiaSettings.Settings.CompanyAddressStreet1;
      CompanyAddressStreet2 = LorlaLiaSettings.Settings.CompanyAddressStreet2;
      CompanyAddressArea = LorlaLiaSettings.Settings.CompanyAddressArea;
      CompanyAddressProvince = LorlaLiaSettings.Settings.CompanyAddressProvince;
      CompanyAddressCountry = LorlaLiaSettings.Settings.CompanyAddressCountry;

      // Job code parts are read in the same order OnSave writes them.
      StartupJobCodeCounter = LorlaLiaSettings.Settings.StartupJobCodeCounter;
      StartupJobCodePrefix = LorlaLiaSettings.Settings.StartupJobCodePrefix;
      StartupJobCodeAutoIncrement = LorlaLiaSettings.Settings.StartupJobCodeAutoIncrement;
      StartupJobCodeSuffix = LorlaLiaSettings.Settings.StartupJobCodeSuffix;
      StartupJobReference = LorlaLiaSettings.Settings.StartupJobReference;

      StartupClientName = LorlaLiaSettings.Settings.StartupClientName;
      StartupClientAddress = LorlaLiaSettings.Settings.StartupClientAddress;
      StartupClientCell = LorlaLiaSettings.Settings.StartupClientCell;
      StartupClientPhone = LorlaLiaSettings.Settings.StartupClientPhone;
      StartupClientFax = LorlaLiaSettings.Settings.StartupClientFax;
      StartupClientEmail = LorlaLiaSettings.Settings.StartupClientEmail;

      StartupDeliveryAddress1 = LorlaLiaSettings.Settings.StartupDeliveryAddress1;
      StartupDeliveryAddress2 = LorlaLiaSettings.Settings.StartupDeliveryAddress2;
      StartupDeliveryAreaCode = LorlaLiaSettings.Settings.StartupDeliveryAreaCode;
      StartupDeliveryAreaName = LorlaLiaSettings.Settings.StartupDeliveryAreaName;
      StartupDeliveryProvince = LorlaLiaSettings.Settings.StartupDeliveryProvince;
      StartupDeliveryCountry = LorlaLiaSettings.Settings.StartupDeliveryCountry;
      StartupDeliveryGPSCoord = LorlaLiaSettings.Settings.StartupDeliveryGPSCoord;
      StartupDeliveryCharge = LorlaLiaSettings.Settings.StartupDeliveryCharge;

      MinPieceLength = LorlaLiaSettings.Settings.MinPieceLength;
      MinPieceWidth = LorlaLiaSettings.Settings.MinPieceWidth;

      DrawingScreenLineThicknessSheet = LorlaLiaSettings.Settings.DrawingScreenLineThicknessSheet;
      DrawingScreenLineThicknessPiece = LorlaLiaSettings.Settings.DrawingScreenLineThicknessPiece;
      DrawingScreenLineThicknessEdging = LorlaLiaSettings.Settings.DrawingScreenLineThicknessEdging;
      DrawingScreenFontSizeLabelPiece = LorlaLiaSettings.Settings.DrawingScreenFontSizeLabelPiece;
      // Only the Top setting is read back into the single dialog value; the Side setting is not
      // read here.
      DrawingScreenFontSizeLabelSheetDimension = LorlaLiaSettings.Settings.DrawingScreenFontSizeLabelSheetDimensionTop;
      DrawingScreenFontSizeLabelPieceDimension = LorlaLiaSettings.Settings.DrawingScreenFontSizeLabelPieceDimensionTop;
      DrawingScreenPieceSymbolOption = LorlaLiaSettings.Settings.DrawingScreenPieceSymbolOption;

      DrawingScreenLineColourSheet = LorlaLiaSettings.Settings.DrawingScreenLineColourSheet;
      DrawingScreenLineColourPiece = LorlaLiaSettings.Settings.DrawingScreenLineColourPiece;
      DrawingScreenFillColourSheet = LorlaLiaSettings.Settings.DrawingScreenFillColourSheet;
      DrawingScreenFillColourPiece = LorlaLiaSettings.Settings.DrawingScreenFillColourPiece;

      DrawingScreenFontColourLabelPiece = LorlaLiaSettings.Settings.DrawingScreenFontColourLabelPiece;
      DrawingScreenFontColourLabelSheetDimension = LorlaLiaSettings.Settings.DrawingScreenFontColourLabelSheetDimensionTop;
      DrawingScreenFontColourLabelPieceDimension = LorlaLiaSettings.Settings.DrawingScreenFontColourLabelPieceDimensionTop;

      DrawingPrintLineThicknessSheet = LorlaLiaSettings.Settings.DrawingPrintLineThicknessSheet;
      DrawingPrintLineThicknessPiece = LorlaLiaSettings.Settings.DrawingPrintLineThicknessPiece;
      DrawingPrintLineThicknessEdging = LorlaLiaSettings.Settings.DrawingPrintLineThicknessEdging;
      DrawingPrintFontSizeLabelPiece = LorlaLiaSettings.Settings.DrawingPrintFontSizeLabelPiece;
      DrawingPrintFontSizeLabelSheetDimension = LorlaLiaSettings.Settings.DrawingPrintFontSizeLabelSheetDimensionTop;
      DrawingPrintFontSizeLabelPieceDimension = LorlaLiaSettings.Settings.DrawingPrintFontSizeLabelPieceDimensionTop;
      DrawingPrintPieceSymbolOption = LorlaLiaSettings.Settings.DrawingPrintPieceSymbolOption;

      // Unchecked cast, so any stored integer becomes a CanRotateOptions value.
      PieceRotationType = (CanRotateOptions)LorlaLiaSettings.Settings.PieceRotationType;
      PieceEdgingType = LorlaLiaSettings.Settings.PieceEdgingType;

      // The stored codes are set directly. The flag properties refresh through the extra notices
      // these setters raise.
      WastageType = LorlaLiaSettings.Settings.WastageType;
      OptimizationType = LorlaLiaSettings.Settings.OptimizationType;
      OptimizationRandomSeed = LorlaLiaSettings.Settings.OptimizationRandomSeed;
      OptimizationNoStages = LorlaLiaSettings.Settings.OptimizationNoStages;

      TaxNumber = LorlaLiaSettings.Settings.TaxNumber;
      TaxName = LorlaLiaSettings.Settings.TaxName;
      TaxChargeApply = LorlaLiaSettings.Settings.TaxChargeApply;
      // Decimal to double conversion; values more precise than a double can hold are rounded on
      // the way in.
      TaxPercentage = Convert.ToDouble(LorlaLiaSettings.Settings.TaxPercentage); //super nasty conversion

      TaxSecondName = LorlaLiaSettings.Settings.TaxSecondName;
      TaxSecondChargeApply = LorlaLiaSettings.Settings.TaxSecondChargeApply;
      TaxSecondCompoundTax1 = LorlaLiaSettings.Settings.TaxSecondCompoundTax1;
      TaxSecondPercentage = Convert.ToDouble(LorlaLiaSettings.Settings.TaxSecondPercentage); //super nasty conversion

      DrawingPrintLineColourSheet = LorlaLiaSettings.Settings.DrawingPrintLineColourSheet;
      DrawingPrintLineColourPiece = LorlaLiaSettings.Settings.DrawingPrintLineColourPiece;
      DrawingPrintFillColourSheet = LorlaLiaSettings.Settings.DrawingPrintFillColourSheet;
      DrawingPrintFillColourPiece = LorlaLiaSettings.Settings.DrawingPrintFillColourPiece;

      DrawingPrintFontColourLabelPiece = LorlaLiaSettings.Settings.DrawingPrintFontColourLabelPiece;
      // Print dimension colours are read from the Top settings only, like the screen ones.
      DrawingPrintFontColourLabelSheetDimension = LorlaLiaSettings.Settings.DrawingPrintFontColourLabelSheetDimensionTop;
      DrawingPrintFontColourLabelPieceDimension = LorlaLiaSettings.Settings.DrawingPrintFontColourLabelPieceDimensionTop;

      // Trims are read last, mirroring the end of OnSave.
      SheetTrimRight = LorlaLiaSettings.Settings.SheetTrimRight;
      SheetTrimBottom = LorlaLiaSettings.Settings.SheetTrimBottom;
      SheetTrimLeft = LorlaLiaSettings.Settings.SheetTrimLeft;
      SheetTrimTop = LorlaLiaSettings.Settings.SheetTrimTop;
      #endregion
    }

    /// <summary>
    ///   Cancel the dialog
    /// </summary>
    /// <param name="unused">
    ///   The unused.
    /// </param>
    private void OnCancel(object unused)
    {
      // Only sets CloseWindow. Edits stay in this view model and are never copied to
      // LorlaLiaSettings.Settings.
      CloseWindow = true;
    }
    #region These methods ensure that our textboxes are never left empty - so we repopulate some of them with default data
    /// <summary>
    ///   resets the user selected 3 items to "Not set settings"
    /// </summary>
    private void OnResetUserSettings()
    {
      // Placeholder texts come from Res, which names the same resource class as Resources.
      UserName = Res.YourName;
      UserEmailAddress = Res.YourEmailAddress;
      UserTitle = Res.YourTitle;
    }

    /// <summary>
    ///   resets the company selected items to "Not set settings"
    /// </summary>
    private void OnResetCompanySettings()
    {
      // Every company field gets its own resource placeholder, so none of them is left blank after
      // a restore.
      CompanyName = Res.YourCompany;
      CompanyRegNumber = Res.YourCompanyRegNumber;
      CompanyPhone = Res.YourCompanyPhone;
      CompanyFax = Res.YourCompanyFax;
      CompanyEmail = Res.YourCompanyEmail;
      CompanyWebsite = Res.YourCompanyWebsite;
      CompanyAddressStreet1 = Res.YourCompanyAddress1;
      CompanyAddressStreet2 = Res.YourCompanyAddress2;
      CompanyAddressArea = Res.YourCompanyArea;
      CompanyAddressProvince = Res.YourCompanyProvince;
      CompanyAddressCountry = Res.YourCompanyCountry;
    }

    /// <summary>
    ///   resets the client selected items to "Not set settings"
    /// </summary>
    private void OnResetClientSettings()
    {
      // Client fields are reset to empty strings rather than placeholders, unlike the user and
      // company tabs.
      StartupClientAddress = "";
      StartupClientCell = "";
      StartupClientEmail = "";
      StartupClientFax = "";
      StartupClientName = "";
      StartupClientPhone = "";
    }

    /// <summary>
    ///   resets the job selected items to "Not set settings"
    /// </summary>
    private void OnResetJobSettings()
    {
      // Counter 0, auto-increment off and all job text fields empty.
      StartupJobCodeCounter = 0;
      StartupJobCodeAutoIncrement = false;
      StartupJobCodePrefix = "";
      StartupJobCodeSuffix = "";
      StartupJobReference = "";
    }

    /// <summary>
    ///   Resets the delivery address fields
    /// </summary>
    private void OnResetDeliverySettings()
    {
      // Delivery text fields are emptied here.
      StartupDeliveryAddress1 = "";
      StartupDeliveryAddress2 = "";
      StartupDeliveryAreaCode = "";
      StartupDeliveryAreaName = "";
      StartupDeliveryProvince = "";
      StartupDeliveryCountry = "";
      StartupDeliveryGPSCoord = "";
      // Decimal zero for the delivery charge.
      StartupDeliveryCharge = 0;
    }

    /// <summary>
    ///   resets optimization 
    /// </summary>
    private void OnResetOptimizationSettings()
    {
      // Minimum piece sizes go to 0 before the rotation and edging selections are restored.
      MinPieceLength = 0;
      MinPieceWidth = 0;
      // IndexOf followed by the indexer returns the list's own element. If
      // _PieceRotation90DegreesItem is not in PieceRotationOptions, IndexOf gives -1 and the
      // indexer throws ArgumentOutOfRangeException. The setter maps the item to Rotate90Degrees.
      SelectedPieceRotationOption = PieceRotationOptions[PieceRotationOptions.IndexOf(_PieceRotation90DegreesItem)];
      // Selecting the on item sets PieceEdgingType to 1 through the setter.
      SelectedPieceEdgingOption = PieceEdgingOptions[PieceEdgingOptions.IndexOf(_PieceEdgingOnItem)];
    }

    /// <summary>
    ///   resets optimization parameters
    /// </summary>
    private void OnResetOptimizationParameterSettings()
    {
      // Selecting the normal item sets OptimizationType to 0 through the setter; the lookup throws
      // if that item is not in OptimizationMethods.
      SelectedOptimizationMethod = OptimizationMethods[OptimizationMethods.IndexOf(_OptimizationMethodNormalItem)];
      // The stage count goes to 0 alongside the switch to normal optimisation.
      OptimizationNoStages = 0;
      OptimizationRandomSeed = false;
      // The maximise item sets WastageType to 0 through the setter.
      SelectedOptimizationWasteage = OptimizationWasteage[OptimizationWasteage.IndexOf(_WastageMaximiseItem)];
      // Blade width and the four trims live on this tab, so they reset here and not with the
      // minimum piece sizes.
      BladeWidth = 0;
      SheetTrimTop = 0;
      SheetTrimLeft = 0;
      SheetTrimRight = 0;
      SheetTrimBottom = 0;
    }

    /// <summary>
    ///   resets drawing screen settings
    /// </summary>
    private void OnResetDrawingScreenSettings()
    {
      // Screen defaults are thicker lines and larger fonts than the print defaults: 6 against 1
      // and 40 against 16.
      DrawingScreenLineThicknessSheet = 6;
      DrawingScreenLineThicknessPiece = 6;
      DrawingScreenLineThicknessEdging = 6;
      DrawingScreenFontSizeLabelPiece = 40;
      DrawingScreenFontSizeLabelSheetDimension = 40;
      DrawingScreenFontSizeLabelPieceDimension = 40;
      // Assigned directly from the item field rather than looked up in PieceSymbolOptions, so no
      // index lookup can fail. The setter turns it into code 0.
      SelectedScreenPieceSymbolOption = _PieceSymbolNoneItem;

      // Outlines and text get the black brush's hex string.
      DrawingScreenLineColourSheet = Brushes.Black.ToString();
      DrawingScreenLineColourPiece = Brushes.Black.ToString();
      // Both fills are literal eight-digit hex strings in the same #-prefixed form as the brush
      // strings.
      DrawingScreenFillColourSheet = @"#ffc0c0c0";
      DrawingScreenFillColourPiece = @"#ffffffff";

      DrawingScreenFontColourLabelPiece = Brushes.Black.ToString();
      DrawingScreenFontColourLabelSheetDimension = Brushes.Black.ToString();
      DrawingScreenFontColourLabelPieceDimension = Brushes.Black.ToString();
    }

    /// <summary>
    ///   Resets drawing printing settings
    /// </summary>
    private void OnResetDrawingPrintSettings()
    {
      // Print thicknesses go to 1 and print fonts to 16.
      DrawingPrintLineThicknessSheet = 1;
      DrawingPrintLineThicknessPiece = 1;
      DrawingPrintLineThicknessEdging = 1;
      DrawingPrintFontSizeLabelPiece = 16;
      DrawingPrintFontSizeLabelSheetDimension = 16;
      DrawingPrintFontSizeLabelPieceDimension = 16;
      // Like the screen reset, this selects the none item directly, giving print code 0.
      SelectedPrintPieceSymbolOption = _PieceSymbolNoneItem;

      DrawingPrintLineColourSheet = Brushes.Black.ToString();
      DrawingPrintLineColourPiece = Brushes.Black.ToString();
      // The print fills use the white brush's string, while outlines and text stay black.
      DrawingPrintFillColourSheet = Brushes.White.ToString();
      DrawingPrintFillColourPiece = Brushes.White.ToString();

      DrawingPrintFontColourLabelPiece = Brushes.Black.ToString();
      DrawingPrintFontColourLabelSheetDimension = Brushes.Black.ToString();
      DrawingPrintFontColourLabelPieceDimension = Brushes.Black.ToString();
    }

    /// <summary>
    ///   resets tax settings
    /// </summary>
    private void OnResetTaxSettings()
    {
      // Both taxes are switched off and their percentages set to 0; names and the tax number get
      // placeholders.
      TaxChargeApply = false;
      TaxName = Res.YourTaxName;
      TaxNumber = Res.YourTaxNumber;
      TaxPercentage = 0;
      // Both tax names get the same placeholder, Res.YourTaxName.
      TaxSecondName = Res.YourTaxName;
      TaxSecondChargeApply = false;
      TaxSecondCompoundTax1 = false;
      TaxSecondPercentage = 0;
    }

    #endregion
    /// <summary>
    ///   Restores the default options for the currently selected tab only
    /// </summary>
    /// <param name="unused">
    ///   The unused.
    /// </param>
    private void OnRestoreDefaults(object unused)
    {
      // The prompt comes before the switch, so a tab without defaults still asks first and then
      // shows the no-defaults message.
      if (MessageBox.Show(Resources.AreYouSureYouWantToRestoreDefaultValues, Resources.RestoreDefaults, MessageBoxButton.YesNo) == MessageBoxResult.No)
        return;

      // The literal cases 0 to 9 have the same values as TAB_0 to TAB_9. Each case returns, so the
      // message after the switch runs only for an index with no case. Example: index 7 resets the
      // screen drawing; index 10 falls through to the message.
      switch (TabSelectedIndex)
      {
        case 0:
          OnResetUserSettings();
          return;
        case 1:
          OnResetCompanySettings();
          return;
        case 2:
          OnResetJobSettings();
          return;
        case 3:
          OnResetClientSettings();
          return;
        case 4:
          OnResetDeliverySettings();
          return;
        // Tab 5 resets minimum sizes, rotation and edging; tab 6 resets method, stages, seed,
        // wastage, blade width and trims.
        case 5:
          OnResetOptimizationSettings();
          return;
        case 6:
          OnResetOptimizationParameterSettings();
          return;
        case 7:
          OnResetDrawingScreenSettings();
          return;
        case 8:
          OnResetDrawingPrintSettings();
          return;
        case 9:
          OnResetTaxSettings();
          return;
      }
      // Reached only when TabSelectedIndex is outside 0 to 9.
      MessageBox.Show(Resources.ThereAreNoDefaultsForThisTab);
    }

    /// <summary>
    ///   Restores all the controls of the entire dialog to their default settings after asking the user
    /// </summary>
    /// <param name="unused">
    ///   The unused.
    /// </param>
    private void OnRestoreAllDefaultTabs(object unused)
    {
      // One confirmation covers all tabs; answering No changes nothing.
      if (MessageBox.Show(Resources.AreYouSureYouWantToRestoreAllTheTabsToTheDefaultValues, Resources.RestoreDefaults, MessageBoxButton.YesNo) == MessageBoxResult.No)
        return;
      // Runs every reset in tab order with no further prompt. No two resets touch the same
      // property, so the order does not change the result.
      OnResetUserSettings();
      OnResetCompanySettings();
      OnResetJobSettings();
      OnResetClientSettings();
      OnResetDeliverySettings();
      OnResetOptimizationSettings();
      OnResetOptimizationParameterSettings();
      OnResetDrawingScreenSettings();
      OnResetDrawingPrintSettings();
      // The tax reset runs last. It also restores TaxNumber, which the company reset leaves alone.
      OnResetTaxSettings();
    }
    #endregion
  }
}
