/*
 * Keeps one sheet material's editable settings and announces each change through PropertyChanged
 * so bound views refresh. Each price and cost is stored once as an amount per square millimetre,
 * and each cutting charge once per millimetre. Every other unit is computed on read by the
 * injected value calculator and converted back to that stored value on write. Writing a stored
 * value raises notices for all of its derived names, so screens showing several units update
 * together. Text views such as Dimensions and ThicknessString are formatted fresh on every read
 * from the converter and localisation settings, with nothing cached.
 */
using System;
using System.IO;
using AutoMapper;
using LorlaLia.Domain.Materials.Interfaces;
using LorlaLia.Measurements.Interfaces;
using LorlaLia.Infrastructure.Interfaces;
using LorlaLia.Languages.Properties;
using LorlaLia.Optimize;
using LorlaLia.Optimize.Interfaces;
using LorlaLia.Settings.Interfaces;
using LorlaLia.Xml.Interfaces;

namespace LorlaLia.Domain.Materials
{
    /// <summary>
    /// Most setters return early when the value is unchanged, so listeners hear only real changes.
    /// BladeThickness, OverrideBladeThickness, ReportTags and the trim members raise a notice on
    /// every assignment, even when the value is the same.
    /// </summary>
    public class SheetMaterial : ISheetMaterial
    {
        /// <summary>
        /// Formats base measures (thickness, length, width) as display text for the *String
        /// properties and Dimensions.
        /// </summary>
        private readonly IConvertMeasurementToText _convertMeasurementToText;
        /// <summary>
        /// Read only by Dimensions, to choose whether length or width is shown first.
        /// </summary>
        private readonly ISettingsLocalization _settingsLocalization;
        /// <summary>
        /// Does every unit conversion for the area and length amounts. Each derived getter and
        /// setter here delegates to it and does no arithmetic of its own.
        /// </summary>
        private readonly IMaterialValueCalculator _materialValueCalculator;

        /// <summary>
        /// Copies only UID, Name and SupplierWebsite from the given material and resets every other
        /// setting to a default. A null material throws NullReferenceException at the first read.
        /// Trims, IsSelected and the trim flags keep their field defaults of 0 or false.
        /// </summary>
        public SheetMaterial(IConvertMeasurementToText convertMeasurementToText, IMaterial material, ISettingsLocalization settingsLocalization, IMaterialValueCalculator materialValueCalculator)
        {
            _materialValueCalculator = materialValueCalculator;
            _convertMeasurementToText = convertMeasurementToText;

            // Assignments go through the property setters. They raise no events because no handler
            // can be attached before the constructor returns.
            UID = material.UID;
            Name = material.Name;
            ShortName = "";
            SupplierWebsite = material.SupplierWebsite;
            ImportCode = String.Empty;
            BladeThickness = 0.0;
            Thickness = 0.0;
            HasGrain = false;
            UseAnyAvailableSubSheets = true;
            OverrideBladeThickness = false;
            CuttingPricePerSheet = 0;
            CuttingCostPerSheet = 0;
            CuttingPricePerCut = 0;
            CuttingCostPerCut = 0;
            CuttingChargePerSheet = false;
            CuttingChargePerCut = false;
            CuttingPricePerMillimeter = 0;
            CuttingChargePerUnitLength = false;
            Tax1Apply = true;
            Tax2Apply = true;
            PricePerSquareMillimeter = 0.0M;
            CostPerSquareMillimeter = 0.0M;
            PriceMethod = SheetPricingMethod.PerSqm;
            WasteagePercent = 0.0;
            ReportTags = String.Empty;
            // A zero-sized sheet makes PricePerFullSheet and CostPerFullSheet read as 0 and ignore
            // writes until the size has a positive length and width.
            Size = new SheetSize(0, 0, 0, 0, null);
            SubSheets = new SheetSizes();
            // Assigned last. Only Dimensions reads it, and nothing in the constructor reads
            // Dimensions, so the order causes no null access.
            _settingsLocalization = settingsLocalization;
        }

        /// <summary>
        /// Builds a blank material with empty strings and the same defaults as the other
        /// constructor.
        /// </summary>
        public SheetMaterial(IConvertMeasurementToText convertMeasurementToText, ISettingsLocalization settingsLocalization, IMaterialValueCalculator materialValueCalculator)
        {
            _materialValueCalculator = materialValueCalculator;
            _convertMeasurementToText = convertMeasurementToText;

            UID = "";
            Name = "";
            ShortName = "";
            SupplierWebsite = "";
            ImportCode = "";
            BladeThickness = 0.0;
            Thickness = 0.0;
            HasGrain = false;
            OverrideBladeThickness = false;
            UseAnyAvailableSubSheets = true;
            CuttingPricePerSheet = 0;
            CuttingPricePerCut = 0;
            CuttingCostPerSheet = 0;
            CuttingCostPerCut = 0;
            CuttingChargePerSheet = false;
            CuttingChargePerCut = false;
            CuttingPricePerMillimeter = 0;
            CuttingChargePerUnitLength = false;
            Tax1Apply = true;
            Tax2Apply = true;
            PricePerSquareMillimeter = 0.0M;
            CostPerSquareMillimeter = 0.0M;
            PriceMethod = SheetPricingMethod.PerSqm;
            WasteagePercent = 0.0;
            ReportTags = "";
            Size = new SheetSize(0, 0, 0, 0, null);
            SubSheets = new SheetSizes();
            _settingsLocalization = settingsLocalization;
        }

        /// <summary>
        /// Raised with one property name per notice. Setters that affect derived values raise
        /// several notices in a row.
        /// </summary>
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        /// <summary>
        /// Does nothing while no handler is attached, which is always the case during construction.
        /// </summary>
        void NotifyPropertyChanged(String propertyName)
        {
            if (PropertyChanged != null)
                PropertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
        }
        #region IMaterial Members

        private ISheetSizes _subSheets;
        /// <summary>
        /// Replaced only in the constructors, since the setter is private. The collection itself is
        /// shared with callers through the getter.
        /// </summary>
        public ISheetSizes SubSheets
        {
            get { return _subSheets; }
            private set
            {
                // Compares references, so assigning the same collection raises no notice.
                if (_subSheets == value) return;
                _subSheets = value;
                NotifyPropertyChanged(@"SubSheets");
            }
        }

        private string _uid;
        /// <summary>
        /// Strings are compared by value with ==, so assigning equal text raises nothing.
        /// </summary>
        public string UID
        {
            get { return _uid; }
            set
            {
                if (_uid == value) return;
                _uid = value;
                NotifyPropertyChanged(@"UID");
            }
        }



        /// <summary>
        /// Formatted on every read, never stored. The Thickness setter raises this name so bound
        /// text follows changes.
        /// </summary>
        public string ThicknessString
        {
            get { return _convertMeasurementToText.ConvertBaseMeasureToString(Thickness); }
        }

        /// <summary>
        /// Reads Size.Length each time. This property has no notice of its own, because Size is
        /// fixed after construction.
        /// </summary>
        public string LengthString
        {
            get { return _convertMeasurementToText.ConvertBaseMeasureToString(Size.Length); }
        }

        public string WidthString
        {
            get { return _convertMeasurementToText.ConvertBaseMeasureToString(Size.Width); }
        }

        private string _name;
        public string Name
        {
            get { return _name; }
            set
            {
                if (_name == value) return;
                _name = value;
                NotifyPropertyChanged(@"Name");
            }
        }

        private string _shortName;
        public string ShortName
        {
            get { return _shortName; }
            set
            {
                if (_shortName == value) return;
                _shortName = value;
                NotifyPropertyChanged(@"ShortName");
            }
        }

        private string _supplierWebsite;
        public string SupplierWebsite
        {
            get { return _supplierWebsite; }
            set
            {
                if (_supplierWebsite == value) return;
                _supplierWebsite = value;
                NotifyPropertyChanged(@"SupplierWebsite");
            }
        }

        private string _importCode;
        public string ImportCode
        {
            get { return _importCode; }
            set
            {
                if (_importCode == value) return;
                _importCode = value;
                NotifyPropertyChanged(@"ImportCode");
            }
        }


        
        private double _bladeThickness;
        /// <summary>
        /// Holds the value as given, without range checks. Every assignment notifies, even an
        /// unchanged one.
        /// </summary>
        public double BladeThickness
        {

            get { return _bladeThickness; }
            set
            {
                _bladeThickness = value;
                NotifyPropertyChanged(@"BladeThickness");
            }
        }
        

        private double _thickness;
        public double Thickness
        {
            get { return _thickness; }
            set
            {
                // Differences no larger than float.Epsilon are treated as no change. NaN makes the
                // comparison false, so a NaN is never stored. A real change also refreshes
                // ThicknessString and Dimensions, which are built from it.
                if (Math.Abs(_thickness - value) > float.Epsilon)
                {
                    _thickness = value;
                    NotifyPropertyChanged(@"Thickness");
                    NotifyPropertyChanged(@"ThicknessString");
                    NotifyPropertyChanged(@"Dimensions");
                }
            }
        }

        private ISheetSize _size;
        /// <summary>
        /// The private setter raises no notice, and only the constructors call it.
        /// </summary>
        public ISheetSize Size
        {
            get
            {
                return _size;
            }
            private set
            {
                _size = value;
            }
        }

        /// <summary>
        /// Shows length then width when DimensionsDisplayLengthFirst is true, otherwise width then
        /// length, with thickness always last. For example, length 2440, width 1220 and thickness
        /// 18 give "2440 x 1220 x 18" in the first case and "1220 x 2440 x 18" in the second. Each
        /// number's exact text comes from the converter.
        /// </summary>
        public string Dimensions
        {
            get { 
                  string s =  _settingsLocalization.DimensionsDisplayLengthFirst ? LengthString : WidthString;
                  string l = _settingsLocalization.DimensionsDisplayLengthFirst ? WidthString : LengthString;
                  return string.Format("{0} x {1} x {2}", s, l, ThicknessString); 
            }
        }

        private double _wasteagePercent;
        public double WasteagePercent
        {
            get { return _wasteagePercent; }
            set
            {
                // Only an exactly equal value, or one a single subnormal step away, is skipped.
                // NaN is never stored because the comparison is false.
                if (Math.Abs(_wasteagePercent - value) > double.Epsilon)
                {
                    _wasteagePercent = value;
                    NotifyPropertyChanged(@"WasteagePercent");
                }
            }
        }

        private bool _hasGrain;
        /// <summary>
        /// A change also refreshes AdditonalInfo, whose text depends on this flag.
        /// </summary>
        public bool HasGrain
        {
            get { return _hasGrain; }
            set
            {
                if (_hasGrain == value) return;
                _hasGrain = value;
                NotifyPropertyChanged(@"HasGrain");
                NotifyPropertyChanged(@"AdditonalInfo");
            }
        }


        private bool _useAnyAvailableSubSheets;
        public bool UseAnyAvailableSubSheets
        {
            get { return _useAnyAvailableSubSheets; }
            set
            {
                if (_useAnyAvailableSubSheets == value) return;
                _useAnyAvailableSubSheets = value;
                NotifyPropertyChanged(@"UseAnyAvailableSubSheets");
            }
        }


        private bool _overrideBladeThickness;
        /// <summary>
        /// Notifies on every assignment, even when the value is unchanged.
        /// </summary>
        public bool OverrideBladeThickness
        {
            get { return _overrideBladeThickness; }
            set
            {
                _overrideBladeThickness = value;
                NotifyPropertyChanged(@"OverrideBladeThickness");
            }
        }





       
        /// <summary>
        /// Computed from PricePerSquareMillimeter on each read, with no field of its own.
        /// </summary>
        public decimal PricePerSquareFoot
        {
            get 
            {
                return _materialValueCalculator.GetAmountPerSquareFoot(PricePerSquareMillimeter );
            }
            set
            {
                // Writing back the value the getter just produced leaves the stored per-mm² amount
                // untouched, so a round trip through foot units cannot shift it by rounding.
                if (value == PricePerSquareFoot)
                    return;
                // Assigning the converted amount raises the notices for every price unit and for
                // PricePerFullSheet.
                PricePerSquareMillimeter = _materialValueCalculator.GetAmountPerSquareMillimeterFromAmountPerSquareFoot(value);
            }
        }

        /// <summary>
        /// Same pattern as PricePerSquareFoot, using the calculator's square-inch conversions in
        /// both directions.
        /// </summary>
        public decimal PricePerSquareInch
        {
            get
            {
                return _materialValueCalculator.GetAmountPerSquareInch(PricePerSquareMillimeter);
            }
            set
            {
                if (value == PricePerSquareInch)
                    return;
                PricePerSquareMillimeter = _materialValueCalculator.GetAmountPerSquareMillimeterFromAmountPerSquareInch(value);
            }
        }

        /// <summary>
        /// Same pattern again, using the square-yard conversions.
        /// </summary>
        public decimal PricePerSquareYard
        {
            get
            {
                return _materialValueCalculator.GetAmountPerSquareYard(PricePerSquareMillimeter);
            }
            set
            {
                if (value == PricePerSquareYard)
                    return;
                PricePerSquareMillimeter = _materialValueCalculator.GetAmountPerSquareMillimeterFromAmountPerSquareYard(value);
            }
        }


        private decimal _priceSquareMillimeter;
        /// <summary>
        /// The one stored price. Every other price property reads and writes through it.
        /// </summary>
        public decimal PricePerSquareMillimeter
        {
            get { return _priceSquareMillimeter; }
            set
            {
                // Decimal equality keeps an unchanged value from raising notices. Any change
                // notifies every derived price name, including the full-sheet and per-unit views.
                if (_priceSquareMillimeter == value) return;
                _priceSquareMillimeter = value;
                NotifyPropertyChanged(@"PricePerSquareMillimeter");
                NotifyPropertyChanged(@"PricePerSquareMeter");
                NotifyPropertyChanged(@"PricePerFullSheet");
                NotifyPropertyChanged(@"PricePerSquareMeter");
                NotifyPropertyChanged(@"PricePerSquareFoot");
                NotifyPropertyChanged(@"PricePerSquareInch");
                NotifyPropertyChanged(@"PricePerSquareYard");
                NotifyPropertyChanged(@"PricePerSquareUnit");
            }
        }

        /// <summary>
        /// The per-square-metre view. This is also the figure PricingDescription shows for the
        /// SquareMeters method.
        /// </summary>
        public decimal PricePerSquareMeter
        {
            get
            {
                return _materialValueCalculator.GetAmountPerSquareMeter(PricePerSquareMillimeter);
            }
            set
            {
                if (value == PricePerSquareMeter)
                    return;
                PricePerSquareMillimeter = _materialValueCalculator.GetAmountPerSquareMillimeterFromAmountPerSquareMeter(value);
            }
        }

        /// <summary>
        /// Uses exactly the same square-metre conversions as PricePerSquareMeter, so both names
        /// always report the same number.
        /// </summary>
        public decimal PricePerSquareUnit
        {
            get
            {
                return _materialValueCalculator.GetAmountPerSquareMeter(PricePerSquareMillimeter);
            }
            set
            {
                if (value == PricePerSquareUnit)
                    return;
                PricePerSquareMillimeter = _materialValueCalculator.GetAmountPerSquareMillimeterFromAmountPerSquareMeter(value);
            }
        }


        /// <summary>
        /// The cost properties mirror the price properties one to one, but are stored in
        /// CostPerSquareMillimeter. Price and cost never affect each other.
        /// </summary>
        public decimal CostPerSquareFoot
        {
            get
            {
                return _materialValueCalculator.GetAmountPerSquareFoot(CostPerSquareMillimeter);
            }
            set
            {
                if (value == CostPerSquareFoot)
                    return;
                CostPerSquareMillimeter = _materialValueCalculator.GetAmountPerSquareMillimeterFromAmountPerSquareFoot(value);
            }
        }

        /// <summary>
        /// Converts through the square-inch methods of the calculator in both directions.
        /// </summary>
        public decimal CostPerSquareInch
        {
            get
            {
                return _materialValueCalculator.GetAmountPerSquareInch(CostPerSquareMillimeter);
            }
            set
            {
                if (value == CostPerSquareInch)
                    return;
                CostPerSquareMillimeter = _materialValueCalculator.GetAmountPerSquareMillimeterFromAmountPerSquareInch(value);
            }
        }
        /// <summary>
        /// Converts through the square-yard methods of the calculator in both directions.
        /// </summary>
        public decimal CostPerSquareYard
        {
            get
            {
                return _materialValueCalculator.GetAmountPerSquareYard(CostPerSquareMillimeter);
            }
            set
            {
                if (value == CostPerSquareYard)
                    return;
                CostPerSquareMillimeter = _materialValueCalculator.GetAmountPerSquareMillimeterFromAmountPerSquareYard(value);
            }
        }



        private decimal _costSquareMillimeter;
        /// <summary>
        /// The one stored cost. Setting it raises notices for every cost unit and CostPerFullSheet.
        /// </summary>
        public decimal CostPerSquareMillimeter
        {
            get { return _costSquareMillimeter; }
            set
            {
                if (_costSquareMillimeter == value) return;
                _costSquareMillimeter = value;
                NotifyPropertyChanged(@"CostPerSquareMillimeter");
                NotifyPropertyChanged(@"CostPerSquareMeter");
                NotifyPropertyChanged(@"CostPerFullSheet");
                NotifyPropertyChanged(@"CostPerSquareMeter");
                NotifyPropertyChanged(@"CostPerSquareFoot");
                NotifyPropertyChanged(@"CostPerSquareInch");
                NotifyPropertyChanged(@"CostPerSquareYard");
                NotifyPropertyChanged(@"CostPerSquareUnit");
            }
        }

        /// <summary>
        /// The per-square-metre cost view. A write that matches the current reading is ignored.
        /// </summary>
        public decimal CostPerSquareMeter
        {
            get
            {
                return _materialValueCalculator.GetAmountPerSquareMeter(CostPerSquareMillimeter);
            }
            set
            {
                if (value == CostPerSquareMeter)
                    return;
                CostPerSquareMillimeter = _materialValueCalculator.GetAmountPerSquareMillimeterFromAmountPerSquareMeter(value);
            }
        }

        /// <summary>
        /// Shares the square-metre conversion with CostPerSquareMeter, so both always agree.
        /// </summary>
        public decimal CostPerSquareUnit
        {
            get
            {
                return _materialValueCalculator.GetAmountPerSquareMeter(CostPerSquareMillimeter);
            }
            set
            {
                if (value == CostPerSquareUnit)
                    return;
                CostPerSquareMillimeter = _materialValueCalculator.GetAmountPerSquareMillimeterFromAmountPerSquareMeter(value);
            }
        }


        private decimal _cuttingPricePerMillimeter;
        /// <summary>
        /// The one stored cutting price per unit of cut length. Any change notifies all length
        /// views of it.
        /// </summary>
        public decimal CuttingPricePerMillimeter
        {
            get { return _cuttingPricePerMillimeter; }
            set
            {
                if (_cuttingPricePerMillimeter == value) return;
                _cuttingPricePerMillimeter = value;
                NotifyPropertyChanged(@"CuttingPricePerMillimeter");
                NotifyPropertyChanged(@"CuttingPricePerUnit");
                NotifyPropertyChanged(@"CuttingPricePerMeter");
                NotifyPropertyChanged(@"CuttingPricePerYard");
                NotifyPropertyChanged(@"CuttingPricePerFoot");
                NotifyPropertyChanged(@"CuttingPricePerInch");
            }
        }

        /// <summary>
        /// The getter goes through GetAmountPerUnit, while the setter converts with the per-metre
        /// method.
        /// </summary>
        public decimal CuttingPricePerUnit
        {
            get
            {
                return _materialValueCalculator.GetAmountPerUnit(CuttingPricePerMillimeter);
            }
            set
            {
                if (CuttingPricePerUnit == value)
                    return;
                CuttingPricePerMillimeter = _materialValueCalculator.GetAmountPerMillimeterFromAmountPerMeter(value);
            }
        }

        /// <summary>
        /// Its code is identical to CuttingPricePerUnit, so the two always read the same value.
        /// </summary>
        public decimal CuttingPricePerMeter
        {
            get
            {
                return _materialValueCalculator.GetAmountPerUnit(CuttingPricePerMillimeter);
            }
            set
            {
                if (CuttingPricePerMeter == value)
                    return;
                CuttingPricePerMillimeter = _materialValueCalculator.GetAmountPerMillimeterFromAmountPerMeter(value);
            }
        }

        /// <summary>
        /// A write equal to the current yard reading is ignored. Any other write stores the
        /// converted per-millimetre amount.
        /// </summary>
        public decimal CuttingPricePerYard
        {
            get { return _materialValueCalculator.GetAmountPerYard(CuttingPricePerMillimeter); }
            set
            {
                if (CuttingPricePerYard == value)
                    return;
                CuttingPricePerMillimeter = _materialValueCalculator.GetAmountPerMillimeterFromAmountPerYard(value);
            }
        }

        /// <summary>
        /// Foot view of the cutting price, converted in both directions by the calculator's foot
        /// methods.
        /// </summary>
        public decimal CuttingPricePerFoot
        {
            get { return _materialValueCalculator.GetAmountPerFoot(CuttingPricePerMillimeter); }
            set
            {
                if (CuttingPricePerFoot == value)
                    return;
                CuttingPricePerMillimeter = _materialValueCalculator.GetAmountPerMillimeterFromAmountPerFoot(value);
            }
        }

        /// <summary>
        /// Inch view of the cutting price, converted in both directions by the calculator's inch
        /// methods.
        /// </summary>
        public decimal CuttingPricePerInch
        {
            get { return _materialValueCalculator.GetAmountPerInch(CuttingPricePerMillimeter); }
            set
            {
                if (CuttingPricePerInch == value)
                    return;
                CuttingPricePerMillimeter = _materialValueCalculator.GetAmountPerMillimeterFromAmountPerInch(value);
            }
        }


        private bool _cuttingChargePerUnitLength;
        /// <summary>
        /// A flag only. Turning it on or off leaves the stored per-length amounts unchanged.
        /// </summary>
        public bool CuttingChargePerUnitLength
        {
            get { return _cuttingChargePerUnitLength; }
            set
            {
                if (_cuttingChargePerUnitLength == value) return;
                _cuttingChargePerUnitLength = value;
                NotifyPropertyChanged(@"CuttingChargePerUnitLength");
            }
        }

        private decimal _cuttingCostPerMillimeter;
        /// <summary>
        /// The one stored cutting cost per unit of length. It is kept apart from the cutting price
        /// and notifies all its length views on change.
        /// </summary>
        public decimal CuttingCostPerMillimeter
        {
            get { return _cuttingCostPerMillimeter; }
            set
            {
                if (_cuttingCostPerMillimeter == value) return;
                _cuttingCostPerMillimeter = value;
                NotifyPropertyChanged(@"CuttingCostPerMillimeter");
                NotifyPropertyChanged(@"CuttingCostPerUnit");
                NotifyPropertyChanged(@"CuttingCostPerMeter"); 
                NotifyPropertyChanged(@"CuttingCostPerYard");
                NotifyPropertyChanged(@"CuttingCostPerFoot");
                NotifyPropertyChanged(@"CuttingCostPerInch");
            }
        }

        /// <summary>
        /// Like CuttingPricePerUnit, the getter uses GetAmountPerUnit and the setter the per-metre
        /// conversion.
        /// </summary>
        public decimal CuttingCostPerUnit
        {
            get
            {
                return _materialValueCalculator.GetAmountPerUnit(CuttingCostPerMillimeter);
            }
            set
            {
                if (CuttingCostPerUnit == value)
                    return;
                CuttingCostPerMillimeter = _materialValueCalculator.GetAmountPerMillimeterFromAmountPerMeter(value);
            }
        }

        /// <summary>
        /// Identical to CuttingCostPerUnit, so the two names always match.
        /// </summary>
        public decimal CuttingCostPerMeter
        {
            get
            {
                return _materialValueCalculator.GetAmountPerUnit(CuttingCostPerMillimeter);
            }
            set
            {
                if (CuttingCostPerMeter == value)
                    return;
                CuttingCostPerMillimeter = _materialValueCalculator.GetAmountPerMillimeterFromAmountPerMeter(value);
            }
        }

        /// <summary>
        /// Converts through the calculator's yard methods in both directions.
        /// </summary>
        public decimal CuttingCostPerYard
        {
            get { return _materialValueCalculator.GetAmountPerYard(CuttingCostPerMillimeter); }
            set
            {
                if (CuttingCostPerYard == value)
                    return;
                CuttingCostPerMillimeter = _materialValueCalculator.GetAmountPerMillimeterFromAmountPerYard(value);
            }
        }

        /// <summary>
        /// Converts through the calculator's foot methods in both directions.
        /// </summary>
        public decimal CuttingCostPerFoot
        {
            get { return _materialValueCalculator.GetAmountPerFoot(CuttingCostPerMillimeter); }
            set
            {
                if (CuttingCostPerFoot == value)
                    return;
                CuttingCostPerMillimeter = _materialValueCalculator.GetAmountPerMillimeterFromAmountPerFoot(value);
            }
        }

        /// <summary>
        /// Converts through the calculator's inch methods in both directions.
        /// </summary>
        public decimal CuttingCostPerInch
        {
            get { return _materialValueCalculator.GetAmountPerInch(CuttingCostPerMillimeter); }
            set
            {
                if (CuttingCostPerInch == value)
                    return;
                CuttingCostPerMillimeter = _materialValueCalculator.GetAmountPerMillimeterFromAmountPerInch(value);
            }
        }




        private bool _tax1Apply;
        /// <summary>
        /// Both tax flags default to true in the constructors and notify only on real change.
        /// </summary>
        public bool Tax1Apply
        {
            get { return _tax1Apply; }
            set
            {
                if (_tax1Apply == value) return;
                _tax1Apply = value;
                NotifyPropertyChanged(@"Tax1Apply");
            }
        }

        private bool _tax2Apply;
        public bool Tax2Apply
        {
            get { return _tax2Apply; }
            set
            {
                if (_tax2Apply == value) return;
                _tax2Apply = value;
                NotifyPropertyChanged(@"Tax2Apply");
            }
        }

        
        private bool _cuttingChargePerSheet;
        /// <summary>
        /// The per-sheet, per-cut and per-length charge flags are independent, so any mix of them
        /// can be on together.
        /// </summary>
        public bool CuttingChargePerSheet
        {
            get { return _cuttingChargePerSheet; }
            set
            {
                if (_cuttingChargePerSheet == value) return;
                _cuttingChargePerSheet = value;
                NotifyPropertyChanged(@"CuttingChargePerSheet");
            }
        }

        private bool _cuttingChargePerCut;
        public bool CuttingChargePerCut
        {
            get { return _cuttingChargePerCut; }
            set
            {
                if (_cuttingChargePerCut == value) return;
                _cuttingChargePerCut = value;
                NotifyPropertyChanged(@"CuttingChargePerCut");
            }
        }

        private decimal _cuttingPricePerSheet;
        /// <summary>
        /// Per-sheet and per-cut amounts are stored as entered, with no unit conversion and no
        /// derived views.
        /// </summary>
        public decimal CuttingPricePerSheet
        {
            get { return _cuttingPricePerSheet; }
            set
            {
                if (_cuttingPricePerSheet == value) return;
                _cuttingPricePerSheet = value;
                NotifyPropertyChanged(@"CuttingPricePerSheet");
            }
        }

        private decimal _cuttingPricePerCut;
        public decimal CuttingPricePerCut
        {
            get { return _cuttingPricePerCut; }
            set
            {
                if (_cuttingPricePerCut == value) return;
                _cuttingPricePerCut = value;
                NotifyPropertyChanged(@"CuttingPricePerCut");
            }
        }

        private decimal _cuttingCostPerSheet;
        public decimal CuttingCostPerSheet
        {
            get { return _cuttingCostPerSheet; }
            set
            {
                if (_cuttingCostPerSheet == value) return;
                _cuttingCostPerSheet = value;
                NotifyPropertyChanged(@"CuttingCostPerSheet");
            }
        }

        private decimal _cuttingCostPerCut;
        public decimal CuttingCostPerCut
        {
            get { return _cuttingCostPerCut; }
            set
            {
                if (_cuttingCostPerCut == value) return;
                _cuttingCostPerCut = value;
                NotifyPropertyChanged(@"CuttingCostPerCut");
            }
        }


        /// <summary>
        /// Returns the localised grain text when HasGrain is true, otherwise "-". If that text is
        /// empty, the second check also yields "-", so the result is never empty.
        /// </summary>
        public string AdditonalInfo
        {
            get
            {
                StringWriter sw = new StringWriter();
                if (HasGrain) sw.Write(Resources.HasGrain);
                if (sw.ToString() == "") sw.Write("-");

                return sw.ToString();
            }
        }

        /// <summary>
        /// Formats with "F", the fixed-point format of the current culture. For example, 29.768
        /// shows as "29.77" where the culture uses two decimals. Any method other than PerFullSheet or
        /// PerSqm shows "N/A".
        /// </summary>
        public string PricingDescription
        {
            get
            {
                switch (PriceMethod)
                {
                    case SheetPricingMethod.PerFullSheet:
                        return PricePerFullSheet.ToString("F") + "/" + Resources.PerFullSheet;
                    case SheetPricingMethod.PerSqm:
                        return PricePerSquareMeter.ToString("F") + "/" + Resources.perSQM;
                    default:
                        return "N/A";
                }
            }
        }

        /// <summary>
        /// Multiplies the per-mm² price by length and width. For example, 0.00001 × 2440 × 1220
        /// gives 29.768. A non-positive side gives 0 rather than a negative or zero-area total.
        /// </summary>
        public decimal PricePerFullSheet
        {
            get
            {
                if (Size.Length <= 0.0) return 0.0M;
                if (Size.Width <= 0.0) return 0.0M;

                decimal s = PricePerSquareMillimeter;
                // Convert.ToDecimal throws OverflowException for a NaN, infinite or out-of-range
                // side.
                s = s * Convert.ToDecimal(Size.Length);
                s = s * Convert.ToDecimal(Size.Width);
                return s;
            }
            set
            {
                // A write is dropped while either side is non-positive, which also avoids dividing
                // by zero.
                if (Size.Length <= 0.0 || Size.Width <= 0.0) return;
                // Divides by each side in turn. For example, 29.768 / 2440 = 0.0122, then / 1220 =
                // 0.00001 per mm².
                decimal area = value / Convert.ToDecimal(Size.Length);
                PricePerSquareMillimeter = area / Convert.ToDecimal(Size.Width);
            }
        }

        /// <summary>
        /// Same arithmetic as PricePerFullSheet, applied to CostPerSquareMillimeter.
        /// </summary>
        public decimal CostPerFullSheet
        {
            get
            {
                if (Size.Length <= 0.0) return 0.0M;
                if (Size.Width <=0.0) return 0.0M;

                decimal s = CostPerSquareMillimeter;
                s = s * Convert.ToDecimal(Size.Length);
                s = s * Convert.ToDecimal(Size.Width);
                return s;
            }
            set
            {
                // Ignored for a zero or negative side, so no division by zero can occur.
                if (Size.Length <= 0.0 || Size.Width <= 0.0) return;
                decimal area = value / Convert.ToDecimal(Size.Length);
                CostPerSquareMillimeter = area / Convert.ToDecimal(Size.Width);
            }
        }



        private SheetPricingMethod _priceMethod;
        /// <summary>
        /// A change also refreshes PricingDescription, whose wording depends on the method.
        /// </summary>
        public SheetPricingMethod PriceMethod
        {
            get { return _priceMethod; }
            set
            {
                if (_priceMethod == value) return;
                _priceMethod = value;
                NotifyPropertyChanged(@"PriceMethod");
                NotifyPropertyChanged(@"PricingDescription");
            }
        }

        private bool _isSelected;
        /// <summary>
        /// Selection state only. It is not set in the constructors, so it starts false.
        /// </summary>
        public bool IsSelected
        {
            get { return _isSelected; }
            set
            {
                if (_isSelected == value) return;
                _isSelected = value;
                NotifyPropertyChanged(@"IsSelected");
            }
        }

        private string _reportTags;
        /// <summary>
        /// Notifies on every assignment, even one with the same text.
        /// </summary>
        public string ReportTags
        {
            get { return _reportTags; }
            set
            {
                _reportTags = value;
                NotifyPropertyChanged(@"ReportTags");
            }
        }
        #endregion


        private double _sheetimTrimTop;
        /// <summary>
        /// Each trim edge is a plain double, with no range check and no link to Size or any price.
        /// Every assignment notifies.
        /// </summary>
        public double SheetTrimTop
        {
            get { return _sheetimTrimTop; }
            set
            {
                _sheetimTrimTop = value;
                NotifyPropertyChanged(@"SheetTrimTop");
            }
        }

        private double _sheetimTrimLeft;
        public double SheetTrimLeft
        {
            get { return _sheetimTrimLeft; }
            set
            {
                _sheetimTrimLeft = value;
                NotifyPropertyChanged(@"SheetTrimLeft");
            }
        }

        private double _sheetimTrimBottom;
        public double SheetTrimBottom
        {
            get { return _sheetimTrimBottom; }
            set
            {
                _sheetimTrimBottom = value;
                NotifyPropertyChanged(@"SheetTrimBottom");
            }
        }

        private double _sheetimTrimRight;
        public double SheetTrimRight
        {
            get { return _sheetimTrimRight; }
            set
            {
                _sheetimTrimRight = value;
                NotifyPropertyChanged(@"SheetTrimRight");
            }
        }

        private bool _excludeTrimFromCuttingPrice;
        /// <summary>
        /// Flag held as given. Every assignment raises a notice.
        /// </summary>
        public bool ExcludeTrimFromCuttingPrice
        {
            get { return _excludeTrimFromCuttingPrice; }
            set
            {
                _excludeTrimFromCuttingPrice = value;
                NotifyPropertyChanged(@"ExcludeTrimFromCuttingPrice");
            }
        }

        private bool _overrideGlobalSheetTrim;
        /// <summary>
        /// Flag held as given. Every assignment raises a notice, and it starts false because
        /// neither constructor sets it.
        /// </summary>
        public bool OverrideGlobalSheetTrim
        {
            get { return _overrideGlobalSheetTrim; }
            set
            {
                _overrideGlobalSheetTrim = value;
                NotifyPropertyChanged(@"OverrideGlobalSheetTrim");
            }
        }
    }
}
