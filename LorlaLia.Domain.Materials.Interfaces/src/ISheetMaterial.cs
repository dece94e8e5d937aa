/*
 * Defines the contract for a sheet material: IMaterial identity plus thickness, blade thickness,
 * sheet size, grain, trims on all four sides, wastage, area prices and costs per unit, cutting
 * charges, tax flags, report tags and sub-sheets, with change notification. Area pricing is kept
 * per square unit in each measurement system, and cutting can be charged by length, per sheet or
 * per cut, each with its own flag and amounts. PriceMethod uses the SheetPricingMethod enum
 * declared here to choose area or full-sheet pricing. Full-sheet price and cost, sub-sheets and
 * size are get-only, so callers cannot assign them directly.
 */
using System;
using System.ComponentModel;
using LorlaLia.Domain.Materials;
using LorlaLia.Optimize.Interfaces;

namespace LorlaLia.Domain.Materials.Interfaces
{
    /// <summary>
    /// Two modes: per square metre, or per whole sheet.
    /// </summary>
    public enum SheetPricingMethod
    {
        PerSqm,
        PerFullSheet
    }

    public interface ISheetMaterial : IMaterial, INotifyPropertyChanged
    {
        string ShortName { get; set; }
        double Thickness { get; set; }
        /// <summary>
        /// Read together with OverrideBladeThickness, which marks when this sheet's own value is
        /// meant to be used.
        /// </summary>
        double BladeThickness { get; set; }
        /// <summary>
        /// Get-only here; callers change the size through the ISheetSize it returns, not by
        /// replacing it.
        /// </summary>
        ISheetSize Size { get; }
        String Dimensions { get; }
        String AdditonalInfo { get; }
        String LengthString { get; }
        String WidthString { get; }
        double WasteagePercent { get; set; }
        String ThicknessString { get; }
        bool HasGrain { get; set; }
        bool UseAnyAvailableSubSheets { get; set; }
        bool OverrideBladeThickness { get; set; }
        /// <summary>
        /// Trims are given per edge, so each side of the sheet can differ; OverrideGlobalSheetTrim
        /// marks when these values are to be used.
        /// </summary>
        double SheetTrimTop { get; set; }
        double SheetTrimLeft { get; set; }
        double SheetTrimBottom { get; set; }
        double SheetTrimRight { get; set; }
        /// <summary>
        /// Flag for leaving the trimmed edges out of the cutting price.
        /// </summary>
        bool ExcludeTrimFromCuttingPrice { get; set; }
        bool OverrideGlobalSheetTrim { get; set; }
        decimal PricePerSquareInch { get; set; }
        decimal PricePerSquareFoot { get; set; }
        decimal PricePerSquareYard { get; set; }
        decimal PricePerSquareMillimeter { get; set; }
        decimal PricePerSquareMeter { get; set; }
        decimal PricePerSquareUnit { get; set; }
        decimal CostPerSquareInch { get; set; }
        decimal CostPerSquareFoot { get; set; }
        decimal CostPerSquareYard { get; set; }
        decimal CostPerSquareMillimeter { get; set; }
        decimal CostPerSquareMeter { get; set; }
        decimal CostPerSquareUnit { get; set; }
        decimal CuttingPricePerMillimeter { get; set; }
        decimal CuttingPricePerMeter { get; set; }
        decimal CuttingPricePerYard { get; set; }
        decimal CuttingPricePerFoot { get; set; }
        decimal CuttingPricePerInch { get; set; }
        decimal CuttingPricePerUnit { get; set; }
        decimal CuttingCostPerMillimeter { get; set; }
        decimal CuttingCostPerMeter { get; set; }
        decimal CuttingCostPerYard { get; set; }
        decimal CuttingCostPerFoot { get; set; }
        decimal CuttingCostPerInch { get; set; }
        decimal CuttingCostPerUnit { get; set; }
        /// <summary>
        /// Three independent flags, one for each cutting charge mode, each with its own price and
        /// cost members.
        /// </summary>
        bool CuttingChargePerUnitLength { get; set; }
        bool CuttingChargePerSheet { get; set; }
        bool CuttingChargePerCut { get; set; }
        decimal CuttingPricePerSheet { get; set; }
        decimal CuttingPricePerCut { get; set; }
        decimal CuttingCostPerSheet { get; set; }
        decimal CuttingCostPerCut { get; set; }
        bool Tax1Apply { get; set; }
        bool Tax2Apply { get; set; }
        /// <summary>
        /// No setter, unlike the area prices, so callers cannot write these values.
        /// </summary>
        decimal PricePerFullSheet { get; }
        decimal CostPerFullSheet { get;}
        SheetPricingMethod PriceMethod { get; set; }
        string ReportTags { get; set; }
        /// <summary>
        /// Holds the sheet's own smaller sizes; UseAnyAvailableSubSheets is a separate flag for
        /// allowing any available sub-sheet.
        /// </summary>
        ISheetSizes SubSheets { get;  }
        string PricingDescription { get; }
    }
}
