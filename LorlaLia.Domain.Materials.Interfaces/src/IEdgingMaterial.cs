/*
 * Defines the contract for an edging material: the shared IMaterial identity plus short name,
 * width, roll length, thickness, wastage, machining charges, sale prices and costs per length unit
 * and per full roll, tax flags and report tags. It also raises PropertyChanged, so bound views can
 * follow edits. The EdgingPricingMethod enum declared here is the type of PriceMethod.
 */
using System;
using System.ComponentModel;
using LorlaLia.Domain.Materials;

namespace LorlaLia.Domain.Materials.Interfaces
{
    /// <summary>
    /// Only two pricing modes exist: a whole roll, or a length measured in units.
    /// </summary>
    public enum EdgingPricingMethod
    {
        PerRoll,
        PerUnitMeasure
    }

    public interface IEdgingMaterial : IMaterial, INotifyPropertyChanged
    {
        string ShortName { get; set; }
        double Width { get; set; }
        double RollLength { get; set; }
        double ThicknessDisplay { get; set; }
        /// <summary>
        /// ThicknessDisplayString, ThicknessString, Dimensions and AdditonalInfo have no setters,
        /// so callers can read this text but never assign it.
        /// </summary>
        string ThicknessDisplayString { get; }
        double Thickness { get; set; }
        string ThicknessString { get; }
        string Dimensions { get; }
        String AdditonalInfo { get; }
        /// <summary>
        /// Wastage can be given as a percentage and as a separate amount per edging; each is set on
        /// its own.
        /// </summary>
        double WasteagePercent { get; set; }
        double WastagePerEdging { get; set; }
        bool MachiningChargeApply { get; set; }
        /// <summary>
        /// Machining price and cost are each kept for every length unit rather than converted from
        /// one stored value.
        /// </summary>
        decimal MachiningPricePerMillimeter { get; set; }
        decimal MachiningPricePerMeter { get; set; }
        decimal MachiningPricePerYard { get; set; }
        decimal MachiningPricePerFoot { get; set; }
        decimal MachiningPricePerInch { get; set; }
        decimal MachiningPricePerUnit { get; set; }
        decimal MachiningCostPerMillimeter { get; set; }
        decimal MachiningCostPerMeter { get; set; }
        decimal MachiningCostPerYard { get; set; }
        decimal MachiningCostPerFoot { get; set; }
        decimal MachiningCostPerInch { get; set; }
        decimal MachiningCostPerUnit { get; set; }
        decimal PricePerMillimeter { get; set; }
        decimal PricePerFullRoll { get; set; }
        decimal PricePerYard { get; set; }
        decimal PricePerFoot { get; set; }
        decimal PricePerMeter { get; set; }
        decimal PricePerInch { get; set; }
        decimal PricePerUnit { get; set; }
        decimal CostPerMillimeter { get; set; }
        decimal CostPerFullRoll { get; set; }
        decimal CostPerYard { get; set; }
        decimal CostPerFoot { get; set; }
        decimal CostPerMeter { get; set; }
        decimal CostPerInch { get; set; }
        decimal CostPerUnit { get; set; }
        bool Tax1Apply { get; set; }
        bool Tax2Apply { get; set; }
        /// <summary>
        /// Holds one of the two EdgingPricingMethod values, PerRoll or PerUnitMeasure.
        /// </summary>
        EdgingPricingMethod PriceMethod { get; set; }
        string ReportTags { get; set; }
    }
}
