using System.ComponentModel;
using LorlaLia.Domain.Materials.Interfaces;

namespace LorlaLia.Domain.Materials
{
    /// <summary>
    /// Placeholder edging entry for a material not yet chosen; every field is settable so mapping
    /// or editing code can fill it like a real edging material.
    /// </summary>
    public class NotSelectedEdgingMaterial : INotSelectedEdgingMaterial
    {
        public NotSelectedEdgingMaterial()
        {
        }
        #region IMaterial Members

        public string UID { get; set; }

        public string Name { get; set; }

        public string SupplierWebsite { get; set; }

        #endregion

        #region INotifyPropertyChanged Members

        /// <summary>
        /// Only OnPropertyChanged raises this, and no setter here calls it, so bindings see changes
        /// only when a subclass or caller raises it.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;

        #endregion

        #region IEdgingMaterial Members

        public string ShortName { get; set; }

        public string ImportCode { get; set; }

        public double Width { get; set; }

        public double RollLength { get; set; }

        public double ThicknessDisplay { get; set; }

        /// <summary>
        /// Private setter with no assignment in this class, so this stays null unless a subclass
        /// sets it.
        /// </summary>
        public string ThicknessDisplayString { get; private set; }

        public double Thickness { get; set; }

        /// <summary>
        /// Also private-set and never assigned here, so it stays null alongside
        /// ThicknessDisplayString.
        /// </summary>
        public string ThicknessString { get; private set; }

        /// <summary>
        /// Not derived from Width, Thickness or RollLength; it stays null rather than reflecting
        /// them.
        /// </summary>
        public string Dimensions { get; private set; }

        /// <summary>
        /// Private setter and never assigned here, so this reads null.
        /// </summary>
        public string AdditonalInfo { get; private set; }

        /// <summary>
        /// Both wastage values default to zero, so an unset placeholder adds no waste.
        /// </summary>
        public double WasteagePercent { get; set; }

        public double WastagePerEdging { get; set; }

        #region Machining Charge

        /// <summary>
        /// Charge apply
        /// </summary>
        public bool MachiningChargeApply { get; set; }

        /// <summary>
        /// Charge per millimeter
        /// </summary>
        public decimal MachiningPricePerMillimeter { get; set; }

        /// <summary>
        /// Charge per meter
        /// </summary>
        public decimal MachiningPricePerMeter { get; set; }

        /// <summary>
        /// Charge per yard
        /// </summary>
        public decimal MachiningPricePerYard { get; set; }

        /// <summary>
        /// Charge per foot
        /// </summary>
        public decimal MachiningPricePerFoot { get; set; }

        /// <summary>
        /// Charge per inch
        /// </summary>
        public decimal MachiningPricePerInch { get; set; }

        /// <summary>
        /// Charge per unit
        /// </summary>
        public decimal MachiningPricePerUnit { get; set; }

        /// <summary>
        /// Cost values mirror the machining prices above; all start at zero until assigned.
        /// </summary>
        public decimal MachiningCostPerMillimeter { get; set; }

        public decimal MachiningCostPerMeter { get; set; }
        public decimal MachiningCostPerYard { get; set; }
        public decimal MachiningCostPerFoot { get; set; }
        public decimal MachiningCostPerInch { get; set; }

        public decimal MachiningCostPerUnit { get; set; }
        #endregion

        /// <summary>
        /// Price per millimeter
        /// </summary>
        public decimal PricePerMillimeter { get; set; }

        /// <summary>
        /// Price per full roll
        /// </summary>
        public decimal PricePerFullRoll { get; set; }

        /// <summary>
        /// Price per yard
        /// </summary>
        public decimal PricePerYard { get; set; }

        /// <summary>
        /// Price per foot
        /// </summary>
        public decimal PricePerFoot { get; set; }

        /// <summary>
        /// Price per meter
        /// </summary>
        public decimal PricePerMeter { get; set; }

        /// <summary>
        /// Price per inch
        /// </summary>
        public decimal PricePerInch { get; set; }

        /// <summary>
        /// Price per unit
        /// </summary>
        public decimal PricePerUnit { get; set; }

        /// <summary>
        /// Cost per millimeter
        /// </summary>
        public decimal CostPerMillimeter { get; set; }

        /// <summary>
        /// Cost per full roll
        /// </summary>
        public decimal CostPerFullRoll { get; set; }

        /// <summary>
        /// Cost per yard
        /// </summary>
        public decimal CostPerYard { get; set; }

        /// <summary>
        /// Cost per foot
        /// </summary>
        public decimal CostPerFoot { get; set; }

        /// <summary>
        /// Cost per meter
        /// </summary>
        public decimal CostPerMeter { get; set; }

        /// <summary>
        /// Cost per inch
        /// </summary>
        public decimal CostPerInch { get; set; }

        /// <summary>
        /// Cost per unit
        /// </summary>
        public decimal CostPerUnit { get; set; }

        /// <summary>
        /// Extra 1 charge apply
        /// </summary>
        public bool Tax1Apply { get; set; }

        /// <summary>
        /// Extra 2 charge apply
        /// </summary>
        public bool Tax2Apply { get; set; }

        /// <summary>
        /// Price method
        /// </summary>
        public EdgingPricingMethod PriceMethod { get; set; }

        /// <summary>
        /// Report tags
        /// </summary>
        public string ReportTags { get; set; }

        #endregion

        /// <summary>
        /// Raises the PropertyChanged event for the given property.
        /// </summary>
        /// <param name="propertyName"></param>
        [System.Diagnostics.CodeAnalysis.SuppressMessage(
            "Microsoft.Design",
            "CA1030:UseEventsWhereAppropriate",
            Justification = "Needed for WPF binding")]
        protected virtual void OnPropertyChanged(string propertyName)
        {
            // Copying the delegate first keeps a handler removed on another thread from turning
            // the null check and the call into a null dereference.
            PropertyChangedEventHandler handler = PropertyChanged;
            if (handler != null)
                handler(this, new PropertyChangedEventArgs(propertyName));
        }
    }
}
