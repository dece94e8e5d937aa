namespace LorlaLia.Domain.Materials
{
    using System;
    using System.ComponentModel;

    using LorlaLia.Domain.Materials.Interfaces;
    using LorlaLia.Languages.Properties;
    using LorlaLia.Measurements.Interfaces;

    /// <summary>
    /// The band.
    /// </summary>
    public class EdgingMaterial : IEdgingMaterial
    {
        #region Constructors and Destructors

        /// <summary>
        /// Initializes a new instance of the <see cref="EdgingMaterial"/> class.
        /// </summary>
        /// <param name="convertMeasurementToText">
        /// The convert Measurement To Text.
        /// </param>
        /// <param name="measurementConverter">
        /// The measurement Converter.
        /// </param>
        public EdgingMaterial(IConvertMeasurementToText convertMeasurementToText, IMeasurementConverter measurementConverter)
        {
            // Both collaborators are stored without a null check; the first conversion property or
            // thickness string read will fail if either is null.
            this.convertMeasurementToText = convertMeasurementToText;
            this.measurementConverter = measurementConverter;
            // Text fields start as empty strings rather than null, so bound views and string
            // comparisons see a value from the start.
            this.UID = string.Empty;
            this.Name = string.Empty;
            this.ShortName = string.Empty;
            this.SupplierWebsite = string.Empty;
            this.ImportCode = string.Empty;
            this.ReportTags = string.Empty;

            // Both taxes apply by default; the guarded setters raise no notification here because
            // the backing fields already changed from false.
            this.Tax1Apply = true;
            this.Tax2Apply = true;
            
            // Thickness goes through its setter and so raises Thickness, ThicknessString and
            // AdditonalInfo before any view can be listening.
            this.Thickness = 0.0000000d;
            this.wasteagePercent = 0.0000000d;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="EdgingMaterial"/> class.
        /// </summary>
        /// <param name="convertMeasurementToText">
        /// The convert Measurement To Text.
        /// </param>
        /// <param name="measurementConverter">
        /// The measurement Converter.
        /// </param>
        /// <param name="material">
        /// The material.
        /// </param>
        public EdgingMaterial(IConvertMeasurementToText convertMeasurementToText, IMeasurementConverter measurementConverter, IMaterial material)
        {
            this.convertMeasurementToText = convertMeasurementToText;
            this.measurementConverter = measurementConverter;
            // Only UID, Name and SupplierWebsite are taken from the material; short name, import
            // code and report tags still start empty.
            this.UID = material.UID;
            this.Name = material.Name;
            this.ShortName = string.Empty;
            this.SupplierWebsite = material.SupplierWebsite;
            this.ImportCode = string.Empty;
            this.ReportTags = string.Empty;

            this.Tax1Apply = true;
            this.Tax2Apply = true;

            this.Thickness = 0.0000000d;
            this.wasteagePercent = 0.0000000d;
        }

        #endregion

        /// <summary>
        /// Occurs when [property changed].
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Called when [property changed].
        /// </summary>
        /// <param name="propertyName">
        /// Name of the property.
        /// </param>
        private void OnPropertyChanged(string propertyName)
        {
            // Copying the delegate to a local keeps a handler removed on another thread between
            // the null check and the call from causing a null reference.
            PropertyChangedEventHandler handler = this.PropertyChanged;
            if (handler != null)
            {
                handler(this, new PropertyChangedEventArgs(propertyName));
            }
        }

        #region Interface

        /// <summary>
        /// Gets or sets the uid.
        /// </summary>
        /// <value>
        /// The uid.
        /// </value>
        public string UID
        {
            get
            {
                return this.uid;
            }

            set
            {
                // Unlike the guarded setters, this one raises a notification even when the same
                // value is assigned again.
                this.uid = value;
                this.OnPropertyChanged("UID");
            }
        }

        /// <summary>
        /// Gets or sets the wastage percent.
        /// </summary>
        /// <value>
        /// The wastage percent.
        /// </value>
        public double WasteagePercent
        {
            get
            {
                return this.wasteagePercent;
            }

            set
            {
                this.wasteagePercent = value;
                this.OnPropertyChanged("WasteagePercent");                
            }
        } 

        /// <summary>
        /// Gets or sets the WastagePerEdging.
        /// </summary>
        /// <value>
        /// The wastage per edging.
        /// </value>
        public double WastagePerEdging
        {
            get
            {
                return this.wastageLength;
            }

            set
            {
                this.wastageLength = value;
                this.OnPropertyChanged("WastagePerEdging");
            }
        } 


        /// <summary>
        /// Gets or sets the supplier website.
        /// </summary>
        /// <value>
        /// The supplier website.
        /// </value>
        public string SupplierWebsite
        {
            get
            {
                return this.supplierWebsite;
            }

            set
            {
                if (this.supplierWebsite == value)
                {
                    return;
                }

                this.supplierWebsite = value;
                this.OnPropertyChanged("SupplierWebsite");
            }
        }

        /// <summary>
        /// Gets the dimensions.
        /// </summary>
        /// <value>
        /// The dimensions.
        /// </value>
        public string Dimensions
        {
            get
            {
                // RollLength uses the default double formatting while thickness goes through the
                // text converter, so the two halves may show different unit styles.
                return this.RollLength.ToString() + " × " + this.ThicknessString;
            }
        }

        /// <summary>
        /// Gets or sets the name.
        /// </summary>
        /// <value>
        /// The name.
        /// </value>
        public string Name
        {
            get
            {
                return this.name;
            }

            set
            {
                this.name = value;
                this.OnPropertyChanged("Name");
            }
        }

        /// <summary>
        /// Gets or sets the short name.
        /// </summary>
        /// <value>
        /// The short name.
        /// </value>
        public string ShortName
        {
            get
            {
                return this.shortName;
            }

            set
            {
                this.shortName = value;
                this.OnPropertyChanged("ShortName");
            }
        }

        /// <summary>
        /// Gets or sets the import code.
        /// </summary>
        /// <value>
        /// The import code.
        /// </value>
        public string ImportCode
        {
            get
            {
                return this.importCode;
            }

            set
            {
                this.importCode = value;
                this.OnPropertyChanged("ImportCode");
            }
        }

        /// <summary>
        /// Gets or sets the roll length.
        /// </summary>
        /// <value>
        /// The roll length.
        /// </value>
        public double RollLength
        {
            get
            {
                return this.rollLength;
            }

            set
            {
                // No equality guard here; every assignment notifies, including the derived
                // full-roll price that depends on this length.
                this.rollLength = value;
                this.OnPropertyChanged("RollLength");
                this.OnPropertyChanged("PricePerFullRoll");
                this.OnPropertyChanged("CostPerFullRoll");
                this.OnPropertyChanged("PricingDescription");
                this.OnPropertyChanged("AdditonalInfo");
            }
        }

        /// <summary>
        /// Gets or sets the price per mm.
        /// </summary>
        /// <value>
        /// The price per mm.
        /// </value>
        public decimal PricePerMillimeter
        {
            get
            {
                return this.pricePerMillimeter;
            }

            set
            {
                // The guard stops repeated notifications when a derived-unit setter writes back
                // the same per-millimetre value.
                if (this.pricePerMillimeter == value)
                {
                    return;
                }

                // Millimetre is the single stored unit for selling price; every other price
                // property reads and writes through it, so each one needs a notification here.
                this.pricePerMillimeter = value;
                this.OnPropertyChanged("PricePerMillimeter");
                this.OnPropertyChanged("PricePerFoot");
                this.OnPropertyChanged("PricePerInch");
                this.OnPropertyChanged("PricePerMeter");
                this.OnPropertyChanged("PricePerFullRoll");
                this.OnPropertyChanged("PricingDescription");
                this.OnPropertyChanged("PricePerYard");
                this.OnPropertyChanged("PricePerUnit");
            }
        }

        /// <summary>
        /// Gets or sets the tax1 apply.
        /// </summary>
        /// <value>
        /// The tax1 apply.
        /// </value>
        public bool Tax1Apply
        {
            get
            {
                return this.tax1Apply;
            }

            set
            {
                if (this.tax1Apply == value)
                {
                    return;
                }

                this.tax1Apply = value;
                this.OnPropertyChanged("Tax1Apply");
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether tax2 apply.
        /// </summary>
        /// <value>
        ///   <c>true</c> if tax2 apply; otherwise, <c>false</c>.
        /// </value>
        public bool Tax2Apply
        {
            get
            {
                return this.tax2Apply;
            }

            set
            {
                if (this.tax2Apply == value)
                {
                    return;
                }

                this.tax2Apply = value;
                this.OnPropertyChanged("Tax2Apply");
            }
        }

        /// <summary>
        /// Gets the differentiating info.
        /// </summary>
        /// <value>
        /// The differentiating info.
        /// </value>
        public string AdditonalInfo
        {
            get
            {
                // This value does not change, yet RollLength, Thickness and ThicknessDisplay still
                // raise a notification for it.
                return "Test";
            }
        }

        /// <summary>
        /// Gets the description.
        /// </summary>
        /// <value>
        /// The description.
        /// </value>
        public string PricingDescription
        {
            get
            {
                // Only the roll and millimetre methods get a priced text; any other enum value
                // falls through to the default resource string.
                switch (this.PriceMethod)
                {
                    case EdgingPricingMethod.PerRoll:
                        // "n2" gives two decimals with group separators in the current culture,
                        // e.g. 12.5 on a 50000 mm roll reads "(625,000.00 ...)" under a culture
                        // using commas for thousands.
                        return string.Format("({0} {1})", this.PricePerFullRoll.ToString("n2"), Resources.PerRoll);
                    case EdgingPricingMethod.PerUnitMeasure:
                        return string.Format("({0} {1})", this.PricePerMillimeter.ToString("n2"), Resources.perMMMeasure);
                }

                return Resources.PriceMethod;
            }
        }

        /// <summary>
        /// Gets or sets the machining price per yard.
        /// </summary>
        /// <value>
        /// The machining price per yard.
        /// </value>
        public decimal MachiningPricePerYard
        {
            get
            {
                // Machining price holds no per-yard value of its own; it is converted from the
                // millimetre charge on every read.
                return this.measurementConverter.MillimeterToYardCharge(this.MachiningPricePerMillimeter);
            }

            set
            {
                // Comparing in yard terms avoids a round trip through the converter when the bound
                // view writes back the value it just read.
                if (this.MachiningPricePerYard == value)
                {
                    return;
                }

                // Setting the millimetre property raises the notifications for all machining price
                // units at once.
                this.MachiningPricePerMillimeter = this.measurementConverter.YardToMillimeterCharge(value);
            }
        }

        /// <summary>
        /// Gets or sets the machining price per foot.
        /// </summary>
        /// <value>
        /// The machining price per foot.
        /// </value>
        public decimal MachiningPricePerFoot
        {
            get
            {
                return this.measurementConverter.MillimeterToFootCharge(this.MachiningPricePerMillimeter);
            }

            set
            {
                if (this.MachiningPricePerFoot == value)
                {
                    return;
                }

                this.MachiningPricePerMillimeter = this.measurementConverter.FootToMillimeterCharge(value);
            }
        }

        /// <summary>
        /// Gets or sets the machining price per inch.
        /// </summary>
        /// <value>
        /// The machining price per inch.
        /// </value>
        public decimal MachiningPricePerInch
        {
            get
            {
                return this.measurementConverter.MillimeterToInchCharge(this.MachiningPricePerMillimeter);
            }

            set
            {
                if (this.MachiningPricePerInch == value)
                {
                    return;
                }

                this.MachiningPricePerMillimeter = this.measurementConverter.InchToMillimeterCharge(value);
            }
        }

        /// <summary>
        /// Gets or sets the machining price per meter.
        /// </summary>
        /// <value>
        /// The machining price per meter.
        /// </value>
        public decimal MachiningPricePerMeter
        {
            get
            {
                return this.measurementConverter.MillimeterToMeterCharge(this.MachiningPricePerMillimeter);
            }

            set
            {
                if (this.MachiningPricePerMeter == value)
                {
                    return;
                }

                this.MachiningPricePerMillimeter = this.measurementConverter.MeterToMillimeterCharge(value);
            }
        }

        /// <summary>
        /// Gets or sets the machining price per unit.
        /// </summary>
        /// <value>
        /// The machining price per unit.
        /// </value>
        public decimal MachiningPricePerUnit
        {
            get
            {
                // Unlike the length units, unit conversion here uses the non-Charge converter
                // methods.
                return this.measurementConverter.MillimeterToUnit(this.MachiningPricePerMillimeter);
            }

            set
            {
                if (this.MachiningPricePerUnit == value)
                {
                    return;
                }

                this.MachiningPricePerMillimeter = this.measurementConverter.UnitToMillimeter(value);
            }
        }

        /// <summary>
        /// Gets or sets the machining price per mm.
        /// </summary>
        /// <value>
        /// The machining price per mm.
        /// </value>
        public decimal MachiningPricePerMillimeter
        {
            get
            {
                return this.machiningPricePerMillimeter;
            }

            set
            {
                // Without this guard, a view writing back a converted value would trigger a fresh
                // round of notifications for every unit.
                if (this.machiningPricePerMillimeter == value)
                {
                    return;
                }

                // Per-unit machining price is in the notification list as well, so views bound to
                // it are told when this changes.
                this.machiningPricePerMillimeter = value;
                this.OnPropertyChanged("MachiningPricePerUnit");
                this.OnPropertyChanged("MachiningPricePerMillimeter");
                this.OnPropertyChanged("MachiningPricePerYard");
                this.OnPropertyChanged("MachiningPricePerFoot");
                this.OnPropertyChanged("MachiningPricePerInch");
                this.OnPropertyChanged("MachiningPricePerMeter");                
            }
        }

        /// <summary>
        /// Gets or sets the machining cost per yard.
        /// </summary>
        /// <value>
        /// The machining cost per yard.
        /// </value>
        public decimal MachiningCostPerYard
        {
            get
            {
                return this.measurementConverter.MillimeterToYardCharge(this.MachiningCostPerMillimeter);
            }

            set
            {
                if (this.MachiningCostPerYard == value)
                {
                    return;
                }

                this.MachiningCostPerMillimeter = this.measurementConverter.YardToMillimeterCharge(value);
            }
        }

        /// <summary>
        /// Gets or sets the machining cost per foot.
        /// </summary>
        /// <value>
        /// The machining cost per foot.
        /// </value>
        public decimal MachiningCostPerFoot
        {
            get
            {
                return this.measurementConverter.MillimeterToFootCharge(this.MachiningCostPerMillimeter);
            }

            set
            {
                if (this.MachiningCostPerFoot == value)
                {
                    return;
                }

                this.MachiningCostPerMillimeter = this.measurementConverter.FootToMillimeterCharge(value);
            }
        }

        /// <summary>
        /// Gets or sets the machining cost per inch.
        /// </summary>
        /// <value>
        /// The machining cost per inch.
        /// </value>
        public decimal MachiningCostPerInch
        {
            get
            {
                return this.measurementConverter.MillimeterToInchCharge(this.MachiningCostPerMillimeter);
            }

            set
            {
                if (this.MachiningCostPerInch == value)
                {
                    return;
                }

                this.MachiningCostPerMillimeter = this.measurementConverter.InchToMillimeterCharge(value);
            }
        }

        /// <summary>
        /// Gets or sets the machining cost per meter.
        /// </summary>
        /// <value>
        /// The machining cost per meter.
        /// </value>
        public decimal MachiningCostPerMeter
        {
            get
            {
                return this.measurementConverter.MillimeterToMeterCharge(this.MachiningCostPerMillimeter);
            }

            set
            {
                if (this.MachiningCostPerMeter == value)
                {
                    return;
                }

                this.MachiningCostPerMillimeter = this.measurementConverter.MeterToMillimeterCharge(value);
            }
        }

        /// <summary>
        /// Gets or sets the machining cost per unit.
        /// </summary>
        /// <value>
        /// The machining cost per unit.
        /// </value>
        public decimal MachiningCostPerUnit
        {
            get
            {
                return this.measurementConverter.MillimeterToUnit(this.MachiningCostPerMillimeter);
            }

            set
            {
                if (this.MachiningCostPerUnit == value)
                {
                    return;
                }

                this.MachiningCostPerMillimeter = this.measurementConverter.UnitToMillimeter(value);
            }
        }

        /// <summary>
        /// Gets or sets the machining cost per mm.
        /// </summary>
        /// <value>
        /// The machining cost per mm.
        /// </value>
        public decimal MachiningCostPerMillimeter
        {
            get
            {
                return this.machiningCostPerMillimeter;
            }

            set
            {
                if (this.machiningCostPerMillimeter == value)
                {
                    return;
                }

                // As with machining price, the per-unit cost is notified here too.
                this.machiningCostPerMillimeter = value;
                this.OnPropertyChanged("MachiningCostPerUnit");
                this.OnPropertyChanged("MachiningCostPerMillimeter");
                this.OnPropertyChanged("MachiningCostPerYard");
                this.OnPropertyChanged("MachiningCostPerFoot");
                this.OnPropertyChanged("MachiningCostPerInch");
                this.OnPropertyChanged("MachiningCostPerMeter");
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether machining charge apply.
        /// </summary>
        /// <value>
        ///   <c>true</c> if machining charge apply; otherwise, <c>false</c>.
        /// </value>
        public bool MachiningChargeApply
        {
            get
            {
                return this.machiningChargeApply;
            }

            set
            {
                if (this.machiningChargeApply == value)
                {
                    return;
                }

                this.machiningChargeApply = value;
                this.OnPropertyChanged("MachiningChargeApply");
            }
        }

        /// <summary>
        /// Gets or sets the price per full roll.
        /// </summary>
        /// <value>
        /// The price per full roll.
        /// </value>
        public decimal PricePerFullRoll
        {
            get
            {
                // A roll length of zero or less gives a full-roll price of zero instead of scaling
                // by a meaningless length.
                if (this.RollLength <= 0)
                {
                    return 0;
                }

                // Example: 0.002 per millimetre on a 50000 mm roll gives 100. Convert.ToDecimal
                // throws OverflowException when RollLength is beyond the decimal range.
                return this.PricePerMillimeter * Convert.ToDecimal(this.RollLength);
            }

            set
            {
                if (value == this.PricePerFullRoll)
                {
                    return;
                }

                // With no positive roll length there is nothing to divide by, so the assignment is
                // dropped silently.
                if (this.RollLength <= 0)
                {
                    return;
                }

                // Example: a full-roll price of 100 on a 50000 mm roll gives 0.002 per millimetre.
                // The cast throws OverflowException when RollLength is beyond the decimal range.
                decimal pricePerMM = value / (decimal)this.RollLength;
                
                if (this.PricePerMillimeter == pricePerMM)
                {
                    return;
                }

                // The full-roll price is not stored; it is recomputed from the per-millimetre
                // price and the roll length on each read.
                this.PricePerMillimeter = pricePerMM;
            }
        }        

        /// <summary>
        /// Gets or sets the price per foot.
        /// </summary>
        /// <value>
        /// The price per foot.
        /// </value>
        public decimal PricePerFoot
        {
            get
            {
                // Note the method naming: the getter turns the stored per-millimetre price into a
                // per-foot price by calling FootToMillimeter, and the setter uses the reverse
                // name; keep this pairing when editing.
                return this.measurementConverter.FootToMillimeter(this.PricePerMillimeter);
            }

            set
            {
                if (value == this.PricePerFoot)
                {
                    return;
                }

                this.PricePerMillimeter = this.measurementConverter.MillimeterToFoot(value);
            }
        }

        /// <summary>
        /// Gets or sets the price per inch.
        /// </summary>
        /// <value>
        /// The price per inch.
        /// </value>
        public decimal PricePerInch
        {
            get
            {
                return this.measurementConverter.InchToMillimeter(this.PricePerMillimeter);
            }

            set
            {
                if (value == this.PricePerInch)
                {
                    return;
                }

                this.PricePerMillimeter = this.measurementConverter.MillimeterToInch(value);
            }
        }

        /// <summary>
        /// Gets or sets the price per yard.
        /// </summary>
        /// <value>
        /// The price per yard.
        /// </value>
        public decimal PricePerYard
        {
            get
            {
                return this.measurementConverter.YardToMillimeter(this.PricePerMillimeter);
            }

            set
            {
                if (value == this.PricePerYard)
                {
                    return;
                }

                this.PricePerMillimeter = this.measurementConverter.MillimeterToYard(value);
            }
        }

        /// <summary>
        /// Gets or sets the price per meter.
        /// </summary>
        /// <value>
        /// The price per meter.
        /// </value>
        public decimal PricePerMeter
        {
            get
            {
                return this.measurementConverter.MeterToMillimeter(this.PricePerMillimeter);
            }

            set
            {
                if (value == this.PricePerMeter)
                {
                    return;
                }

                this.PricePerMillimeter = this.measurementConverter.MillimeterToMeter(value);
            }
        }

        /// <summary>
        /// Gets or sets the price per unit.
        /// </summary>
        /// <value>
        /// The price per unit.
        /// </value>
        public decimal PricePerUnit
        {
            get
            {
                // Unlike the length units, the per-unit read uses UnitToMillimeter while the write
                // uses MillimeterToUnitCharge, so the two directions go through differently named
                // converter methods.
                return this.measurementConverter.UnitToMillimeter(this.PricePerMillimeter);
            }

            set
            {
                if (value == this.PricePerUnit)
                {
                    return;
                }

                this.PricePerMillimeter = this.measurementConverter.MillimeterToUnitCharge(value);
            }
        }

        /// <summary>
        /// Gets or sets the cost per full roll.
        /// </summary>
        /// <value>
        /// The cost per full roll.
        /// </value>
        public decimal CostPerFullRoll
        {
            get
            {
                // Same rule as the full-roll price: a non-positive roll length gives a cost of
                // zero.
                if (this.RollLength <= 0)
                {
                    return 0;
                }

                return this.CostPerMillimeter * Convert.ToDecimal(this.RollLength);
            }

            set
            {
                if (value == this.CostPerFullRoll)
                {
                    return;
                }

                if (this.RollLength <= 0)
                {
                    return;
                }

                // Example: a full-roll cost of 80 on a 40000 mm roll stores 0.002 per millimetre.
                decimal pricePerMM = value / (decimal)this.RollLength;

                if (this.CostPerMillimeter == pricePerMM)
                {
                    return;
                }

                this.CostPerMillimeter = pricePerMM;
            }
        } 
        
        /// <summary>
        /// Gets or sets the cost per foot.
        /// </summary>
        /// <value>
        /// The cost per foot.
        /// </value>
        public decimal CostPerFoot
        {
            get
            {
                return this.measurementConverter.FootToMillimeter(this.CostPerMillimeter);
            }

            set
            {
                if (value == this.CostPerFoot)
                {
                    return;
                }

                this.CostPerMillimeter = this.measurementConverter.MillimeterToFoot(value);
            }
        }

        /// <summary>
        /// Gets or sets the cost per inch.
        /// </summary>
        /// <value>
        /// The cost per inch.
        /// </value>
        public decimal CostPerInch
        {
            get
            {
                return this.measurementConverter.InchToMillimeter(this.CostPerMillimeter);
            }

            set
            {
                if (value == this.CostPerInch)
                {
                    return;
                }

                this.CostPerMillimeter = this.measurementConverter.MillimeterToInch(value);
            }
        }

        /// <summary>
        /// Gets or sets the cost per yard.
        /// </summary>
        /// <value>
        /// The cost per yard.
        /// </value>
        public decimal CostPerYard
        {
            get
            {
                return this.measurementConverter.YardToMillimeter(this.CostPerMillimeter);
            }

            set
            {
                if (value == this.CostPerYard)
                {
                    return;
                }

                this.CostPerMillimeter = this.measurementConverter.MillimeterToYard(value);
            }
        }

        /// <summary>
        /// Gets or sets the cost per meter.
        /// </summary>
        /// <value>
        /// The cost per meter.
        /// </value>
        public decimal CostPerMeter
        {
            get
            {
                return this.measurementConverter.MeterToMillimeter(this.CostPerMillimeter);
            }

            set
            {
                if (value == this.CostPerMeter)
                {
                    return;
                }

                this.CostPerMillimeter = this.measurementConverter.MillimeterToMeter(value);
            }
        }

        /// <summary>
        /// Gets or sets the cost per unit.
        /// </summary>
        /// <value>
        /// The cost per unit.
        /// </value>
        public decimal CostPerUnit
        {
            get
            {
                return this.measurementConverter.UnitToMillimeter(this.CostPerMillimeter);
            }

            set
            {
                if (value == this.CostPerUnit)
                {
                    return;
                }

                this.CostPerMillimeter = this.measurementConverter.MillimeterToUnitCharge(value);
            }
        }

        /// <summary>
        /// Gets or sets the cost per mm.
        /// </summary>
        /// <value>
        /// The cost per mm.
        /// </value>
        public decimal CostPerMillimeter
        {
            get
            {
                return this.costPerMillimeter;
            }

            set
            {
                // The cost properties for every other unit derive from this field, so it is the
                // only place cost is stored.
                if (this.costPerMillimeter == value)
                {
                    return;
                }

                this.costPerMillimeter = value;
                this.OnPropertyChanged("CostPerMillimeter");
                this.OnPropertyChanged("CostPerFoot");
                this.OnPropertyChanged("CostPerInch");
                this.OnPropertyChanged("CostPerMeter");
                this.OnPropertyChanged("CostPerFullRoll");
                this.OnPropertyChanged("CostPerYard");
                this.OnPropertyChanged("CostPerUnit");
            }
        }

        /// <summary>
        /// Gets or sets the price pricing mode.
        /// </summary>
        /// <value>
        /// The price pricing mode.
        /// </value>
        public EdgingPricingMethod PriceMethod
        {
            get
            {
                return this.priceMethod;
            }

            set
            {
                if (this.priceMethod == value)
                {
                    return;
                }

                this.priceMethod = value;
                this.OnPropertyChanged("PriceMethod");
                // The description text depends on the method, so it has to be refreshed together
                // with it.
                this.OnPropertyChanged("PricingDescription");
            }
        }

        /// <summary>
        /// Gets or sets the width.
        /// </summary>
        /// <value>
        /// The width.
        /// </value>
        public double Width
        {
            get
            {
                return this.width;
            }

            set
            {
                this.width = value;
                this.OnPropertyChanged("Width");
            }
        }

        /// <summary>
        /// Gets or sets the display thickness.
        /// </summary>
        /// <value>
        /// The display thickness.
        /// </value>
        public double ThicknessDisplay
        {
            get
            {
                return this.thicknessDisplay;
            }
            
            set
            {
                this.thicknessDisplay = value;
                this.OnPropertyChanged("ThicknessDisplay");
                // The display string is derived through the text converter, so it needs its own
                // notification.
                this.OnPropertyChanged("ThicknessDisplayString");
                this.OnPropertyChanged("AdditonalInfo");
            }
        }

        /// <summary>
        /// Gets or sets the thickness.
        /// </summary>
        /// <value>
        /// The thickness.
        /// </value>
        public double Thickness
        {
            get
            {
                return this.thickness;
            }

            set
            {
                // No equality guard; three notifications go out on every assignment, even of the
                // same value.
                this.thickness = value;                
                this.OnPropertyChanged("Thickness");
                this.OnPropertyChanged("ThicknessString");
                this.OnPropertyChanged("AdditonalInfo");
            }
        }

        /// <summary>
        /// Gets the thickness display string.
        /// </summary>
        /// <value>
        /// The thickness display string.
        /// </value>
        public string ThicknessDisplayString
        {
            get
            {
                return this.convertMeasurementToText.ConvertBaseMeasureToString(this.ThicknessDisplay);
            }
        }

        /// <summary>
        /// Gets the thickness string.
        /// </summary>
        /// <value>
        /// The thickness string.
        /// </value>
        public string ThicknessString
        {
            get
            {
                // Formatting is left to the injected converter, which decides the unit and
                // precision of the text.
                return this.convertMeasurementToText.ConvertBaseMeasureToString(this.Thickness);
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether is selected.
        /// </summary>
        /// <value>
        ///   <c>true</c> if is selected; otherwise, <c>false</c>.
        /// </value>
        public bool IsSelected
        {
            get
            {
                return this.isSelected;
            }

            set
            {
                this.isSelected = value;
                this.OnPropertyChanged("IsSelected");
            }
        }

        /// <summary>
        /// Gets or sets the report tags.
        /// </summary>
        /// <value>
        /// The report tags.
        /// </value>
        public string ReportTags
        {
            get
            {
                return this.reportTags;
            }

            set
            {
                this.reportTags = value;
                this.OnPropertyChanged("ReportTags");
            }
        }

        #endregion

        #region BackingVariables

        /// <summary>
        /// The name.
        /// </summary>
        private string name;
        
        /// <summary>
        /// The short name.
        /// </summary>
        private string shortName;

        /// <summary>
        /// The uid.
        /// </summary>
        private string uid;

        /// <summary>
        /// The supplier website.
        /// </summary>
        private string supplierWebsite;

        /// <summary>
        /// The import code.
        /// </summary>
        private string importCode;

        /// <summary>
        /// The roll length.
        /// </summary>
        private double rollLength;

        /// <summary>
        /// The price per millimeter.
        /// </summary>
        private decimal pricePerMillimeter;

        /// <summary>
        /// The tax1 apply.
        /// </summary>
        private bool tax1Apply;

        /// <summary>
        /// The tax2 apply.
        /// </summary>
        private bool tax2Apply;

        /// <summary>
        /// The machining price per mm.
        /// </summary>
        private decimal machiningPricePerMillimeter;

        /// <summary>
        /// The machining cost per mm.
        /// </summary>
        private decimal machiningCostPerMillimeter;

        /// <summary>
        /// The machining charge apply.
        /// </summary>
        private bool machiningChargeApply;

        /// <summary>
        /// The cost per mm.
        /// </summary>
        private decimal costPerMillimeter;

        /// <summary>
        /// The price mode.
        /// </summary>
        private EdgingPricingMethod priceMethod;

        /// <summary>
        /// The width.
        /// </summary>
        private double width;

        /// <summary>
        /// The display thickness.
        /// </summary>
        private double thicknessDisplay;

        /// <summary>
        /// The thickness.
        /// </summary>
        private double thickness;

        /// <summary>
        /// The convert Measurement To Text.
        /// </summary>
        private readonly IConvertMeasurementToText convertMeasurementToText;

        /// <summary>
        /// The measurement Converter.
        /// </summary>
        private readonly IMeasurementConverter measurementConverter;

        /// <summary>
        /// The is seleccted.
        /// </summary>
        private bool isSelected;

        /// <summary>
        /// The report tags.
        /// </summary>
        private string reportTags;

        /// <summary>
        /// The wastage.
        /// </summary>
        private double wastageLength;

        /// <summary>
        /// The wastage Percent.
        /// </summary>
        private double wasteagePercent;
        #endregion
    }
}
