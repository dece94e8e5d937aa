/*
 * Holds one sheet material's descriptive data, sheet geometry, blade settings, selling and buying
 * rates, cutting charges and tax flags, and raises a property-change event for every value a
 * screen may show. Each money family is stored once in a base field: price and cost per square
 * millimetre, cutting price and cost per millimetre. Every other unit is read and written through
 * the injected value calculator, so changing any view rewrites the base field. The base setter
 * then announces every derived name. Display strings come from the measurement-to-text converter,
 * and the localization settings decide dimension order. Full-sheet amounts come from the stored
 * Size.
 */
namespace LorlaLia.Domain.Materials
{
    using System;
    using System.IO;
    using Interfaces;
    using Languages.Properties;
    using Measurements.Interfaces;
    using Optimize;
    using Optimize.Interfaces;
    using Settings.Interfaces;

    /// <summary>
    /// Implements ISheetMaterial; everything a view needs is exposed as a property, and derived
    /// properties have no fields of their own, so they always reflect the current base values.
    /// </summary>
    public class SheetMaterial : ISheetMaterial
    {
        /// <summary>
        /// Turns a base measurement into display text for ThicknessString, LengthString and
        /// WidthString, and through them Dimensions.
        /// </summary>
        private readonly IConvertMeasurementToText _convertMeasurementToText;
        /// <summary>
        /// Read only by Dimensions to pick whether length or width is printed first; it is assigned
        /// last in both constructors, and nothing before it in those constructors reads it.
        /// </summary>
        private readonly ISettingsLocalization _settingsLocalization;
        /// <summary>
        /// Does every unit conversion between the stored per-millimetre amounts and the per-foot,
        /// per-inch, per-yard and per-metre views.
        /// </summary>
        private readonly IMaterialValueCalculator _materialValueCalculator;

        private string _uid;
        private string _name;
        private string _shortName;
        private string _supplierWebsite;
        private string _importCode;

        private double _thickness;
        private bool _hasGrain;
        private ISheetSizes _subSheets;
        private double _bladeThickness;

        /// <summary>
        /// Single stored selling rate; all per-area price properties and PricePerFullSheet are
        /// computed from it.
        /// </summary>
        private decimal _pricePerSquareMillimeter;
        /// <summary>
        /// Single stored buying rate, the cost twin of _pricePerSquareMillimeter, feeding every
        /// cost view.
        /// </summary>
        private decimal _costPerSquareMillimeter;
        private double _wasteagePercent;
        private SheetPricingMethod _priceMethod;
        private bool _isSelected;
        private string _reportTags;
        private bool _useAnyAvailableSubSheets;
        private bool _overrideBladeThickness;
        /// <summary>
        /// Replaced only from the constructors, because the setter is private; its length and width
        /// drive the full-sheet amounts and the dimension strings.
        /// </summary>
        private ISheetSize _size;

        #region cutting costs

        /// <summary>
        /// Base field for every cutting price per length; the foot, inch, yard, metre and unit
        /// views are all converted from it.
        /// </summary>
        private decimal _cuttingPricePerMillimeter;
        private bool _cuttingChargePerUnitLength;
        private decimal _cuttingCostPerMillimeter;
        
        /// <summary>
        /// Both tax flags start true in each constructor, so a new material is taxed under both
        /// until told otherwise.
        /// </summary>
        private bool _tax1Apply;
        private bool _tax2Apply;
        
        /// <summary>
        /// The per-length, per-sheet and per-cut flags are independent booleans; setting one never
        /// clears the others, so several charge modes can be on at once.
        /// </summary>
        private bool _cuttingChargePerSheet;
        private bool _cuttingChargePerCut;

        private decimal _cuttingPricePerSheet;
        private decimal _cuttingPricePerCut;
        private decimal _cuttingCostPerSheet;
        private decimal _cuttingCostPerCut;
        
        #endregion 

        /// <summary>
        /// Builds a sheet material from an existing material, copying only its UID, Name and
        /// SupplierWebsite; everything else starts at the same defaults as the parameterless-data
        /// constructor below.
        /// </summary>
        public SheetMaterial(IConvertMeasurementToText convertMeasurementToText,
                             IMaterial material, 
                             ISettingsLocalization settingsLocalization,
                             IMaterialValueCalculator materialValueCalculator)
        {
            _materialValueCalculator = materialValueCalculator;
            _convertMeasurementToText = convertMeasurementToText;

            // Setters run here with the usual equality checks, so a value equal to the field's
            // default raises nothing; no one can have subscribed yet in any case.
            UID = material.UID;
            Name = material.Name;
            ShortName = "";
            SupplierWebsite = material.SupplierWebsite;
            ImportCode = string.Empty;

            BladeThickness = 0;
            Thickness = 0;
            HasGrain = false;

            // Defaults: any available sub-sheet may be used and the material's blade thickness is
            // not overridden.
            UseAnyAvailableSubSheets = true;
            OverrideBladeThickness = false;

            CuttingPricePerSheet = decimal.Zero;
            CuttingCostPerSheet = decimal.Zero;
            CuttingPricePerCut = decimal.Zero;
            CuttingCostPerCut = decimal.Zero;
            CuttingChargePerSheet = false;
            CuttingChargePerCut = false;

            CuttingPricePerMillimeter = decimal.Zero;
            CuttingChargePerUnitLength = false;
                      
            Tax1Apply = true;
            Tax2Apply = true;

            // Pricing starts at zero per square millimetre with per-square-metre display, so
            // PricingDescription shows a zero rate rather than "-".
            PricePerSquareMillimeter = decimal.Zero;
            CostPerSquareMillimeter = decimal.Zero;
            PriceMethod = SheetPricingMethod.PerSquareMeter;
            WasteagePercent = 0;
            ReportTags = string.Empty;

            // A zero-sized sheet makes PricePerFullSheet and CostPerFullSheet return zero and
            // makes their setters ignore input until a real size is supplied.
            Size = new SheetSize(0, 0, 0, 0, null);
            SubSheets = new SheetSizes();

            _settingsLocalization = settingsLocalization;
        }

        /// <summary>
        /// Builds a blank material with empty strings for identity and text fields; the numeric and
        /// flag defaults match the other constructor.
        /// </summary>
        public SheetMaterial(IConvertMeasurementToText convertMeasurementToText, 
                             ISettingsLocalization settingsLocalization,
                             IMaterialValueCalculator materialValueCalculator)
        {
            _materialValueCalculator = materialValueCalculator;

            _convertMeasurementToText = convertMeasurementToText;

            UID = "";
            Name = "";
            ShortName = "";
            SupplierWebsite = "";
            ImportCode = "";

            BladeThickness = 0;
            Thickness = 0;
            HasGrain = false;
            OverrideBladeThickness = false;

            UseAnyAvailableSubSheets = true;

            CuttingPricePerSheet = decimal.Zero;
            CuttingPricePerCut = decimal.Zero;
            CuttingCostPerSheet = decimal.Zero;
            CuttingCostPerCut = decimal.Zero;
            CuttingChargePerSheet = false;
            CuttingChargePerCut = false;
            
            CuttingPricePerMillimeter = decimal.Zero;
            CuttingChargePerUnitLength = false;
            
            Tax1Apply = true;
            Tax2Apply = true;

            PricePerSquareMillimeter = decimal.Zero;
            CostPerSquareMillimeter = decimal.Zero;
            PriceMethod = SheetPricingMethod.PerSquareMeter;
            WasteagePercent = 0;
            ReportTags = "";

            Size = new SheetSize(0, 0, 0, 0, null);
            SubSheets = new SheetSizes();
            
            _settingsLocalization = settingsLocalization;
        }

        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Raises PropertyChanged for one name; names are plain strings, so a name that no property
        /// has simply updates no binding.
        /// </summary>
        private void OnNotifyPropertyChanged(string propertyName)
        {
            // Copying the handler to a local means a subscriber detaching between the null check
            // and the call cannot cause a null invocation.
            var temp = PropertyChanged;
            if (temp != null)
                temp(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
        }

        /// <summary>
        /// Private setter: only the constructors replace the collection; the check is by reference,
        /// so assigning the same instance raises nothing.
        /// </summary>
        public ISheetSizes SubSheets
        {
            get { return _subSheets; }
            private set
            {
                if (_subSheets == value) return;
                _subSheets = value;
                OnNotifyPropertyChanged("SubSheets");
            }
        }

        /// <summary>
        /// Identifier copied from the source material in the first constructor and empty in the
        /// second.
        /// </summary>
        public string UID
        {
            get { return _uid; }
            set
            {
                if (_uid == value) return;
                _uid = value;
                OnNotifyPropertyChanged("UID");
            }
        }

        /// <summary>
        /// Formats Thickness through the measurement converter; it has no field and is refreshed by
        /// the Thickness setter's notification.
        /// </summary>
        public string ThicknessString
        {
            get { return _convertMeasurementToText.ConvertBaseMeasureToString(Thickness); }
        }

        /// <summary>
        /// Formats Size.Length through the converter; nothing in the class raises a change for it,
        /// because Size itself is never reassigned after construction.
        /// </summary>
        public string LengthString
        {
            get { return _convertMeasurementToText.ConvertBaseMeasureToString(Size.Length); }
        }

        public string WidthString
        {
            get { return _convertMeasurementToText.ConvertBaseMeasureToString(Size.Width); }
        }

        public string Name
        {
            get { return _name; }
            set
            {
                if (_name == value) return;
                _name = value;
                OnNotifyPropertyChanged("Name");
            }
        }

        public string ShortName
        {
            get { return _shortName; }
            set
            {
                if (_shortName == value) return;
                _shortName = value;
                OnNotifyPropertyChanged("ShortName");
            }
        }

        public string SupplierWebsite
        {
            get { return _supplierWebsite; }
            set
            {
                if (_supplierWebsite == value) return;
                _supplierWebsite = value;
                OnNotifyPropertyChanged("SupplierWebsite");
            }
        }

        /// <summary>
        /// Empty in both constructors and settable by callers; no logic in the class reads it.
        /// </summary>
        public string ImportCode
        {
            get { return _importCode; }
            set
            {
                if (_importCode == value) return;
                _importCode = value;
                OnNotifyPropertyChanged("ImportCode");
            }
        }

        /// <summary>
        /// blade thickness
        /// </summary>
        public double BladeThickness
        {
            get { return _bladeThickness; }
            set
            {
                // Unlike most setters this one has no equality check, so assigning the current
                // value still raises BladeThickness.
                _bladeThickness = value;
                OnNotifyPropertyChanged("BladeThickness");
            }
        }

        /// <summary>
        /// sheet thickness
        /// </summary>
        public double Thickness
        {
            get { return _thickness; }
            set
            {
                // Values within float.Epsilon of the current one count as unchanged; a real change
                // raises Thickness, ThicknessString and Size so bindings on the number, its text
                // form and the sheet size all refresh.
                if (Math.Abs(_thickness - value) > float.Epsilon)
                {
                    _thickness = value;
                    OnNotifyPropertyChanged("Thickness");
                    OnNotifyPropertyChanged("ThicknessString");
                    OnNotifyPropertyChanged ("Size");
                }
            }
        }

        /// <summary>
        /// Sheet size
        /// </summary>
        public ISheetSize Size
        {
            get { return _size; }
            // No change notification is raised here; the only notification for Size comes from the
            // Thickness setter.
            private set { _size = value; }
        }

        /// <summary>
        /// Composes "first x second x thickness" from the three display strings, each converted at
        /// read time.
        /// </summary>
        public string Dimensions
        {
            get
            {
                // Example: with DimensionsDisplayLengthFirst true the text is LengthString x
                // WidthString x ThicknessString; with it false the first two swap, and thickness
                // always comes last.
                var outputValue1 = _settingsLocalization.DimensionsDisplayLengthFirst ? LengthString : WidthString;
                var outputValue2 = _settingsLocalization.DimensionsDisplayLengthFirst ? WidthString : LengthString;

                return string.Format("{0} x {1} x {2}", outputValue1, outputValue2, ThicknessString);
            }
        }

        public double WasteagePercent
        {
            get { return _wasteagePercent; }
            set
            {
                // A difference no larger than double.Epsilon is treated as no change, so
                // reassigning the same percentage raises nothing.
                if (Math.Abs(_wasteagePercent - value) <= double.Epsilon) return;
                _wasteagePercent = value;
                OnNotifyPropertyChanged("WasteagePercent");
            }
        }

        /// <summary>
        /// Defines whether sheet has grain
        /// </summary>
        public bool HasGrain
        {
            get { return _hasGrain; }
            set
            {
                if (_hasGrain == value) return;
                _hasGrain = value;
                OnNotifyPropertyChanged("HasGrain");
                // AdditonalInfo is computed from HasGrain, so its name is raised here for bound
                // displays to re-read it.
                OnNotifyPropertyChanged("AdditonalInfo");
            }
        }

        /// <summary>
        /// Starts true in both constructors; no logic in the class reads it.
        /// </summary>
        public bool UseAnyAvailableSubSheets
        {
            get { return _useAnyAvailableSubSheets; }
            set
            {
                if (_useAnyAvailableSubSheets == value) return;
                _useAnyAvailableSubSheets = value;
                OnNotifyPropertyChanged("UseAnyAvailableSubSheets");
            }
        }

        public bool OverrideBladeThickness
        {
            get { return _overrideBladeThickness; }
            set
            {
                // No equality check, so every assignment raises OverrideBladeThickness even when
                // the flag is unchanged.
                _overrideBladeThickness = value;
                OnNotifyPropertyChanged("OverrideBladeThickness");
            }
        }

        #region PRICE properties

        /// <summary>
        /// Read converts the stored per-square-millimetre price through the calculator; write
        /// converts back and stores it, so this is a view and owns no state.
        /// </summary>
        public decimal PricePerSquareFoot
        {
            get { return _materialValueCalculator.GetAmountPerSquareFoot(PricePerSquareMillimeter); }
            set 
            {
                // Comparing with the current converted value first avoids rewriting the base
                // field, and raising its whole set of notifications, when the screen sends back
                // the value it just showed.
                if (value == PricePerSquareFoot) return;
                PricePerSquareMillimeter = _materialValueCalculator.GetAmountPerSquareMillimeterFromAmountPerSquareFoot(value);
            }
        }
        
        public decimal PricePerSquareInch
        {
            get { return _materialValueCalculator.GetAmountPerSquareInch(PricePerSquareMillimeter); }
            set
            {
                if (value == PricePerSquareInch) return;
                 PricePerSquareMillimeter = _materialValueCalculator.GetAmountPerSquareMillimeterFromAmountPerSquareInch(value);                
            }
        }

        public decimal PricePerSquareYard
        {
            get { return _materialValueCalculator.GetAmountPerSquareYard(PricePerSquareMillimeter); }
            set
            {
                if (value == PricePerSquareYard) return;
                PricePerSquareMillimeter = _materialValueCalculator.GetAmountPerSquareMillimeterFromAmountPerSquareYard(value);
            }
        }


        /// <summary>
        /// The one stored selling rate; every other price view, including PricePerFullSheet, reads
        /// from here.
        /// </summary>
        public decimal PricePerSquareMillimeter
        {
            get { return _pricePerSquareMillimeter; }
            set
            {
                // Equal values return early, so setting a unit view to an amount that converts to
                // the current base rate raises nothing.
                if (_pricePerSquareMillimeter == value) return;
                _pricePerSquareMillimeter = value;
                // Raises the names of the derived views and PricingDescription, since each is
                // computed from this field and has no change event of its own.
                OnNotifyPropertyChanged("PricePerSquareMillimeter");
                OnNotifyPropertyChanged("PricePerSquareFoot");
                OnNotifyPropertyChanged("PricePerFullSheet");
                OnNotifyPropertyChanged("PricePerSquareInch");
                OnNotifyPropertyChanged("PricePerSquareYard");
                OnNotifyPropertyChanged("PricePerSquareMeter");
                OnNotifyPropertyChanged("PricePerSquareUnit");
                OnNotifyPropertyChanged("PricingDescription");
            }
        }

        public decimal PricePerSquareMeter
        {
            get { return _materialValueCalculator.GetAmountPerSquareMeter(PricePerSquareMillimeter); }
            set
            {
                if (value == PricePerSquareMeter) return;
                PricePerSquareMillimeter = _materialValueCalculator.GetAmountPerSquareMillimeterFromAmountPerSquareMeter(value);
            }
        }

        /// <summary>
        /// Reads and writes through the same per-square-metre conversions as PricePerSquareMeter,
        /// so the two always show the same number.
        /// </summary>
        public decimal PricePerSquareUnit
        {
            get { return _materialValueCalculator.GetAmountPerSquareMeter(PricePerSquareMillimeter); }
            set
            {
                if (value == PricePerSquareUnit) return;
                PricePerSquareMillimeter = _materialValueCalculator.GetAmountPerSquareMillimeterFromAmountPerSquareMeter(value);
            }
        }

        #endregion

        #region COST properties

        /// <summary>
        /// Cost views follow the price pattern exactly, but convert CostPerSquareMillimeter
        /// instead.
        /// </summary>
        public decimal CostPerSquareFoot
        {
            get { return _materialValueCalculator.GetAmountPerSquareFoot(CostPerSquareMillimeter); }
            set
            {
                if (value == CostPerSquareFoot) return;
                CostPerSquareMillimeter = _materialValueCalculator.GetAmountPerSquareMillimeterFromAmountPerSquareFoot(value);
            }
        }

        public decimal CostPerSquareInch
        {
            get { return _materialValueCalculator.GetAmountPerSquareInch(CostPerSquareMillimeter); }
            set
            {
                if (value == CostPerSquareInch) return;
                CostPerSquareMillimeter = _materialValueCalculator.GetAmountPerSquareMillimeterFromAmountPerSquareInch(value);
            }
        }

        public decimal CostPerSquareYard
        {
            get { return _materialValueCalculator.GetAmountPerSquareYard(CostPerSquareMillimeter); }
            set
            {
                if (value == CostPerSquareYard) return;
                CostPerSquareMillimeter = _materialValueCalculator.GetAmountPerSquareMillimeterFromAmountPerSquareYard(value);
            }
        }

        /// <summary>
        /// The one stored buying rate; setting any cost view lands here and raises the cost view
        /// names.
        /// </summary>
        public decimal CostPerSquareMillimeter
        {
            get { return _costPerSquareMillimeter; }
            set
            {
                if (_costPerSquareMillimeter == value) return;
                _costPerSquareMillimeter = value;
                OnNotifyPropertyChanged("CostPerSquareMillimeter");
                OnNotifyPropertyChanged("CostPerSquareFoot");
                OnNotifyPropertyChanged("CostPerFullSheet");
                OnNotifyPropertyChanged("CostPerSquareInch");
                OnNotifyPropertyChanged("CostPerSquareYard");
                OnNotifyPropertyChanged("CostPerSquareMeter");
                OnNotifyPropertyChanged("CostPerSquareUnit");
                OnNotifyPropertyChanged("PricingDescription");
            }
        }

        public decimal CostPerSquareMeter
        {
            get { return _materialValueCalculator.GetAmountPerSquareMeter(CostPerSquareMillimeter); }
            set
            {
                if (value == CostPerSquareMeter) return;
                CostPerSquareMillimeter = _materialValueCalculator.GetAmountPerSquareMillimeterFromAmountPerSquareMeter(value);
            }
        }

        /// <summary>
        /// Uses the same per-square-metre conversions as CostPerSquareMeter, so both always agree.
        /// </summary>
        public decimal CostPerSquareUnit
        {
            get { return _materialValueCalculator.GetAmountPerSquareMeter(CostPerSquareMillimeter); }
            set
            {
                if (value == CostPerSquareUnit) return;
                CostPerSquareMillimeter = _materialValueCalculator.GetAmountPerSquareMillimeterFromAmountPerSquareMeter(value);
            }
        }

        #endregion

         #region Cutting cost properties

        #region Cutting price/cost properties

        /// <summary>
        /// Base field for cutting price per length; changing it raises every cutting-price length
        /// view so all unit displays refresh together.
        /// </summary>
        public decimal CuttingPricePerMillimeter
        {
            get { return _cuttingPricePerMillimeter; }
            set
            {
                if (_cuttingPricePerMillimeter == value) return;
                _cuttingPricePerMillimeter = value;

                OnNotifyPropertyChanged("CuttingPricePerMillimeter");
                OnNotifyPropertyChanged("CuttingPricePerFoot");
                OnNotifyPropertyChanged("CuttingPricePerInch");
                OnNotifyPropertyChanged("CuttingPricePerYard");
                OnNotifyPropertyChanged("CuttingPricePerMeter");           
                OnNotifyPropertyChanged("CuttingPricePerUnit");
            }
        }
        
        /// <summary>
        /// Converts with GetAmountPerUnit on read and GetAmountPerMillimeterFromAmountPerMeter on
        /// write, the same pair CuttingPricePerMeter uses.
        /// </summary>
        public decimal CuttingPricePerUnit
        {
            get { return _materialValueCalculator.GetAmountPerUnit(CuttingPricePerMillimeter); }
            set
            {
                if (CuttingPricePerUnit == value) return;
                CuttingPricePerMillimeter = _materialValueCalculator.GetAmountPerMillimeterFromAmountPerMeter(value);
            }
        }

        /// <summary>
        /// Shares both conversions with CuttingPricePerUnit, so setting either changes the other.
        /// </summary>
        public decimal CuttingPricePerMeter
        {
            get { return _materialValueCalculator.GetAmountPerUnit(CuttingPricePerMillimeter); }
            set
            {
                if (CuttingPricePerMeter == value) return;
                CuttingPricePerMillimeter = _materialValueCalculator.GetAmountPerMillimeterFromAmountPerMeter(value);
            }
        }

        public decimal CuttingPricePerYard
        {
            get { return _materialValueCalculator.GetAmountPerYard(CuttingPricePerMillimeter); }
            set
            {
                if (CuttingPricePerYard == value) return;
                CuttingPricePerMillimeter = _materialValueCalculator.GetAmountPerMillimeterFromAmountPerYard(value);
            }
        }

        public  decimal CuttingPricePerFoot
        {
            get { return _materialValueCalculator.GetAmountPerFoot(CuttingPricePerMillimeter); }
            set
            {
                if (CuttingPricePerFoot == value) return;
                CuttingPricePerMillimeter = _materialValueCalculator.GetAmountPerMillimeterFromAmountPerFoot(value);
            }
        }

        public decimal CuttingPricePerInch
        {
            get { return _materialValueCalculator.GetAmountPerInch(CuttingPricePerMillimeter); }
            set
            {
                if (CuttingPricePerInch == value) return;
                CuttingPricePerMillimeter = _materialValueCalculator.GetAmountPerMillimeterFromAmountPerInch(value);
            }
        }

        /// <summary>
        /// Flag for charging cutting by length; it is stored independently of the per-length
        /// amounts, which keep their values when it is off.
        /// </summary>
        public bool CuttingChargePerUnitLength
        {
            get { return _cuttingChargePerUnitLength; }
            set
            {
                if (_cuttingChargePerUnitLength == value) return;
                _cuttingChargePerUnitLength = value;
                OnNotifyPropertyChanged("CuttingChargePerUnitLength");
            }
        }

        /// <summary>
        /// Cost twin of CuttingPricePerMillimeter: the only stored cutting cost per length, with
        /// the same notification set.
        /// </summary>
        public decimal CuttingCostPerMillimeter
        {
            get { return _cuttingCostPerMillimeter; }
            set
            {
                if (_cuttingCostPerMillimeter == value) return;
                _cuttingCostPerMillimeter = value;

                OnNotifyPropertyChanged("CuttingCostPerMillimeter");
                OnNotifyPropertyChanged("CuttingCostPerFoot");
                OnNotifyPropertyChanged("CuttingCostPerInch");
                OnNotifyPropertyChanged("CuttingCostPerYard");
                OnNotifyPropertyChanged("CuttingCostPerMeter");
                OnNotifyPropertyChanged("CuttingCostPerUnit");
            }
        }

        /// <summary>
        /// Same conversion pair as CuttingCostPerMeter, so the two views always agree.
        /// </summary>
        public decimal CuttingCostPerUnit
        {
            get { return _materialValueCalculator.GetAmountPerUnit(CuttingCostPerMillimeter); }
            set
            {
                if (CuttingCostPerUnit == value) return;
                CuttingCostPerMillimeter = _materialValueCalculator.GetAmountPerMillimeterFromAmountPerMeter(value);
            }
        }

        public decimal CuttingCostPerMeter
        {
            get { return _materialValueCalculator.GetAmountPerUnit(CuttingCostPerMillimeter); }
            set
            {
                if (CuttingCostPerMeter == value) return;
                CuttingCostPerMillimeter = _materialValueCalculator.GetAmountPerMillimeterFromAmountPerMeter(value);
            }
        }

        public decimal CuttingCostPerYard
        {
            get { return _materialValueCalculator.GetAmountPerYard(CuttingCostPerMillimeter); }
            set
            {
                if (CuttingCostPerYard == value) return;
                CuttingCostPerMillimeter = _materialValueCalculator.GetAmountPerMillimeterFromAmountPerYard(value);
            }
        }

        public decimal CuttingCostPerFoot
        {
            get { return _materialValueCalculator.GetAmountPerFoot(CuttingCostPerMillimeter); }
            set
            {
                if (CuttingCostPerFoot == value) return;
                CuttingCostPerMillimeter = _materialValueCalculator.GetAmountPerMillimeterFromAmountPerFoot(value);
            }
        }

        public decimal CuttingCostPerInch
        {
            get { return _materialValueCalculator.GetAmountPerInch(CuttingCostPerMillimeter); }
            set
            {
                if (CuttingCostPerInch == value) return;
                CuttingCostPerMillimeter = _materialValueCalculator.GetAmountPerMillimeterFromAmountPerInch(value);
            }
        }

        #endregion

        /// <summary>
        /// Raises only its own name; no computed property here depends on the tax flags.
        /// </summary>
        public bool Tax1Apply
        {
            get { return _tax1Apply; }
            set
            {
                if (_tax1Apply == value) return;
                _tax1Apply = value;
                OnNotifyPropertyChanged("Tax1Apply");
            }
        }

        public bool Tax2Apply
        {
            get { return _tax2Apply; }
            set
            {
                if (_tax2Apply == value) return;
                _tax2Apply = value;
                OnNotifyPropertyChanged("Tax2Apply");
            }
        }

        /// <summary>
        /// Per-sheet and per-cut amounts below are plain stored values with no unit conversion,
        /// each raising only its own name.
        /// </summary>
        public bool CuttingChargePerSheet
        {
            get { return _cuttingChargePerSheet; }
            set
            {
                if (_cuttingChargePerSheet == value) return;
                _cuttingChargePerSheet = value;
                OnNotifyPropertyChanged("CuttingChargePerSheet");
            }
        }

        public bool CuttingChargePerCut
        {
            get { return _cuttingChargePerCut; }
            set
            {
                if (_cuttingChargePerCut == value) return;
                _cuttingChargePerCut = value;
                OnNotifyPropertyChanged("CuttingChargePerCut");
            }
        }

        public decimal CuttingPricePerSheet
        {
            get { return _cuttingPricePerSheet; }
            set
            {
                if (_cuttingPricePerSheet == value) return;
                _cuttingPricePerSheet = value;
                OnNotifyPropertyChanged("CuttingPricePerSheet");
            }
        }

        public decimal CuttingPricePerCut
        {
            get { return _cuttingPricePerCut; }
            set
            {
                if (_cuttingPricePerCut == value) return;
                _cuttingPricePerCut = value;
                OnNotifyPropertyChanged("CuttingPricePerCut");
            }
        }

        public decimal CuttingCostPerSheet
        {
            get { return _cuttingCostPerSheet; }
            set
            {
                if (_cuttingCostPerSheet == value) return;
                _cuttingCostPerSheet = value;
                OnNotifyPropertyChanged("CuttingCostPerSheet");
            }
        }

        public decimal CuttingCostPerCut
        {
            get { return _cuttingCostPerCut; }
            set
            {
                if (_cuttingCostPerCut == value) return;
                _cuttingCostPerCut = value;
                OnNotifyPropertyChanged("CuttingCostPerCut");
            }
        }

        #endregion 

        /// <summary>
        /// Returns "Has Grain" when HasGrain is true and "-" otherwise; the dash stands in whenever
        /// nothing was written, so the text is never empty.
        /// </summary>
        public string AdditonalInfo
        {
            get
            {
                var output = new StringWriter();

                if (HasGrain) output.Write("Has Grain");

                // Checks the text written so far, so any future additions also fall back to "-"
                // only when none of them wrote anything.
                if (output.ToString() == "") output.Write("-");

                return output.ToString();
            }
        }

        /// <summary>
        /// Text shown for the active pricing method: the relevant amount with two decimals, a
        /// slash, then a localized unit label from the resources.
        /// </summary>
        public string PricingDescription
        {
            get
            {
                // FullSheet shows PricePerFullSheet, for example 29.77 plus the per-full-sheet
                // label; PerSquareMeter shows the per-square-metre price.
                switch (PriceMethod)
                {
                    case SheetPricingMethod.FullSheet: 
                        return PricePerFullSheet.ToString("F2") + " / " + Resources.PerFullSheet;
                    
                    case SheetPricingMethod.PerSquareMeter: 
                        return PricePerSquareMeter.ToString("F2") + " / " + Resources.perSQM;
                }
                
                // Any other PriceMethod value falls through to a dash.
                return "-";
            }      
        }

        /// <summary>
        /// Dynamic
        /// Calculates the price of a full sheet in the materials according to the price per square millimeter
        /// </summary>
        public decimal PricePerFullSheet
        {
            get
            {
                // A zero or negative length or width returns zero, so a blank sheet size never
                // produces a negative or meaningless amount.
                if (Size.Length <= 0) return decimal.Zero;
                if (Size.Width <= 0) return decimal.Zero;
                var price = PricePerSquareMillimeter;
                // Multiplies the base rate by length and then width. Example: 0.00001 with Length
                // 2440 and Width 1220 gives 0.0244 and then 0.029768 times 1000, i.e. 29.768.
                price *= Convert.ToDecimal(Size.Length);
                price *= Convert.ToDecimal(Size.Width);
                return price;
            }
            set
            {
                // With no usable size the input is ignored, which also avoids dividing by zero
                // below.
                if (Size.Length <= 0 || Size.Width <= 0) return;
                // Divides by length then width, the inverse of the getter. Example: 29.768 / 2440
                // = 0.0122, then / 1220 = 0.00001 stored as PricePerSquareMillimeter.
                var furtherDigit = value/Convert.ToDecimal(Size.Length);
                PricePerSquareMillimeter = furtherDigit/Convert.ToDecimal(Size.Width);
            }
        }



        /// <summary>
        /// Dynamic
        /// Calculates the cost of a full sheet in the materials according to the cost per square millimeter
        /// </summary>
        public decimal CostPerFullSheet
        {
            get
            {
                // Same guards and multiplication as PricePerFullSheet, using the stored cost rate
                // instead.
                if (Size.Length <= 0) return decimal.Zero;
                if (Size.Width <= 0) return decimal.Zero;
                var cost = CostPerSquareMillimeter;
                cost *= Convert.ToDecimal(Size.Length);
                cost *= Convert.ToDecimal(Size.Width);
                return cost;
            }
            set
            {
                // Ignores input when the size is not positive, then divides by length and width to
                // derive CostPerSquareMillimeter.
                if (Size.Length <= 0 || Size.Width <= 0) return;
                var furtherDigit = value / Convert.ToDecimal(Size.Length);
                CostPerSquareMillimeter = furtherDigit / Convert.ToDecimal(Size.Width);
            }
        }

        /// <summary>
        /// Chooses which amount PricingDescription shows; it does not change any stored price.
        /// </summary>
        public SheetPricingMethod PriceMethod
        {
            get { return _priceMethod; }
            set
            {
                if (_priceMethod == value) return;
                _priceMethod = value;
                OnNotifyPropertyChanged("PriceMethod");
                // PricingDescription is raised as well, because its text depends on the method.
                OnNotifyPropertyChanged("PricingDescription");
            }
        }

        /// <summary>
        /// property defines whether material has been selected for stock sheeting
        /// </summary>
        public bool IsSelected
        {
            get { return _isSelected; }
            set
            {
                // Raises only when the flag actually changes.
                if (_isSelected == value) return;
                _isSelected = value;
                OnNotifyPropertyChanged("IsSelected");
            }
        }

        /// <summary>
        /// Defines report tags associated with sheet
        /// </summary>
        public string ReportTags
        {
            get { return _reportTags; }
            set
            {
                // No equality check, so every assignment raises ReportTags, even with the same
                // text.
                _reportTags = value;
                OnNotifyPropertyChanged("ReportTags");
            }
        }
    }
}
