/*
 * Builds sheet materials in three ways: as copies of an existing material, as blank materials with
 * a fresh UID, or by reading one XML element whose child tags fill each property. Every path
 * constructs a SheetMaterial with the same three injected services, so any material these methods
 * return carries the same text conversion, localization settings and value calculator. Copying
 * goes through AutoMapper's static Mapper, whose configuration is rebuilt on every call, and the
 * XML path substitutes a fixed default for each missing tag.
 */
using System.Xml.Linq;
using AutoMapper;
using LorlaLia.Domain.Materials.Interfaces;
using LorlaLia.Infrastructure.Interfaces;
using LorlaLia.Measurements.Interfaces;
using LorlaLia.Optimize.Interfaces;
using LorlaLia.Settings.Interfaces;

namespace LorlaLia.Domain.Materials
{
	public class SheetMaterialFactory : IMaterialFactory<ISheetMaterial>
	{
		private readonly IUIDFactory _uidFactory;
		private readonly ISheetSizesFactory _sheetSizesFactory;
		private readonly IConvertMeasurementToText _convertMeasurementToText;
        private readonly ISettingsLocalization _settings;
	    private readonly IMaterialValueCalculator _materialValueCalculator;

	    /// <summary>
	    /// Every dependency is held for the factory's lifetime, and the three passed into
	    /// SheetMaterial are shared by all materials it builds.
	    /// </summary>
	    public SheetMaterialFactory(IConvertMeasurementToText convertMeasurementToText, IUIDFactory uidFactory, ISheetSizesFactory sheetSizesFactory, ISettingsLocalization settings, IMaterialValueCalculator materialValueCalculator)
		{
		    this._materialValueCalculator = materialValueCalculator;
		    this._convertMeasurementToText = convertMeasurementToText;
			this._uidFactory = uidFactory;
			this._sheetSizesFactory = sheetSizesFactory;
            this._settings = settings;
		}

        public ISheetMaterial CopyExisting(ISheetMaterial original)
		{
			// The map is defined again on every call because its constructor lambda captures this
			// call's original and sheetSizes; Reset clears the application-wide static
			// configuration first.
			Mapper.Reset();
			// The copy below is given these copies of the original's sub-sheets, not its objects.
			var sheetSizes = _sheetSizesFactory.CopyExisting(original.SubSheets);
			Mapper.CreateMap<ISheetMaterial, ISheetMaterial>()
				.ConstructUsing(x =>
									{
                                        // AutoMapper uses this object as the destination and then
                                        // maps the original's members onto it.
                                        ISheetMaterial m = new SheetMaterial(this._convertMeasurementToText, this._settings, _materialValueCalculator);
										foreach (var subSheetSize in sheetSizes)
											m.SubSheets.Add(subSheetSize);

										// Size is updated through its own method on the new object
										// rather than being taken from the original.
										m.Size.Update(original.Size);

										return m;
									});
		    
			return Mapper.Map<ISheetMaterial, ISheetMaterial>(original);
		}

		/// <summary>
		/// Gives the copy a new UID from the factory so it can sit beside the original as a
		/// distinct material.
		/// </summary>
		public ISheetMaterial CreateNewBasedOffExisting(ISheetMaterial original)
		{
            var material = CopyExisting(original);
		    material.UID = _uidFactory.Create();
			return material;
		}

        public ISheetMaterial Create()
		{
            ISheetMaterial material = new SheetMaterial(this._convertMeasurementToText, this._settings, _materialValueCalculator);
		    material.UID = _uidFactory.Create();
			return material;
		}

	    /// <summary>
	    /// XElement.Parse throws on malformed XML, and a numeric or boolean tag whose text cannot
	    /// be converted makes its explicit cast throw.
	    /// </summary>
	    public ISheetMaterial CreateFromServiceXmlString(string xmlString)
	    {
		    var doc = XElement.Parse(xmlString);
            ISheetMaterial sheetMaterial = new SheetMaterial(this._convertMeasurementToText, this._settings, _materialValueCalculator);
            
            // Casting a missing element to string or a nullable type yields null, so each `??`
            // below supplies that property's default.
            string importCode = (string)doc.Element(ApplicationStrings.ItemNumberTag);
            // The item number serves as both UID and ImportCode, and a new UID is generated only
            // when the tag is absent.
            sheetMaterial.UID = importCode ?? _uidFactory.Create();
            sheetMaterial.Name = (string)doc.Element(ApplicationStrings.PartNameTag) ?? "";
            sheetMaterial.ImportCode = (string)doc.Element(ApplicationStrings.ItemNumberTag) ?? "";
            sheetMaterial.BladeThickness = (double?)doc.Element(ApplicationStrings.BladeThicknessTag) ?? 0;
            sheetMaterial.Size.SetLength((double?)doc.Element(ApplicationStrings.LengthTag) ?? 0);
            sheetMaterial.Size.SetWidth((double?)doc.Element(ApplicationStrings.WidthTag) ?? 0);
            sheetMaterial.Thickness = (double?)doc.Element(ApplicationStrings.ThicknessTag) ?? 0;
            sheetMaterial.HasGrain = (bool?)doc.Element(ApplicationStrings.HasGrainTag) ?? false;
            sheetMaterial.UseAnyAvailableSubSheets = (bool?)doc.Element(ApplicationStrings.GrainPrivilegedTag) ?? true;
            sheetMaterial.OverrideBladeThickness = (bool?)doc.Element(ApplicationStrings.OverrideMinimumBladeAllowanceTag) ?? false;
            sheetMaterial.ShortName = (string)doc.Element(ApplicationStrings.ShortNameTag) ?? "";
            sheetMaterial.SupplierWebsite = (string)doc.Element(ApplicationStrings.SupplierWebsiteTag) ?? "";
            sheetMaterial.WasteagePercent = (double?)doc.Element(ApplicationStrings.WasteageTag) ?? 0;
            sheetMaterial.PricePerSquareMillimeter = (decimal?)doc.Element(ApplicationStrings.PricePerSheetTag) ?? 0.0M;
            // When the cost tag is missing, cost falls back to the price just read; for example, a
            // price of 0.5 and no cost tag gives a cost of 0.5.
            sheetMaterial.CostPerSquareMillimeter = (decimal?)doc.Element(ApplicationStrings.CostPerSheetTag) ?? sheetMaterial.PricePerSquareMillimeter;
            sheetMaterial.CuttingPricePerSheet = (decimal?)doc.Element(ApplicationStrings.CuttingPricePerSheetTag) ?? 0.0M;
            sheetMaterial.CuttingCostPerSheet = (decimal?)doc.Element(ApplicationStrings.CuttingCostPerSheetTag) ?? 0.0M;
            sheetMaterial.CuttingPricePerCut = (decimal?)doc.Element(ApplicationStrings.CuttingPricePerCutTag) ?? 0.0M;
            sheetMaterial.CuttingCostPerCut = (decimal?)doc.Element(ApplicationStrings.CuttingCostPerCutTag) ?? 0.0M;
            sheetMaterial.CuttingChargePerSheet = (bool?) doc.Element(ApplicationStrings.ChargeForSheetCutTag) ?? false;
            sheetMaterial.CuttingChargePerCut = (bool?) doc.Element(ApplicationStrings.ChargeForPieceCutTag) ?? false;
            // The per-millimetre price is read from the price tag and the per-millimetre cost from
            // the cost tag.
            sheetMaterial.CuttingPricePerMillimeter = (decimal?)doc.Element(ApplicationStrings.PricePerLinearMillimeterTag) ?? 0.0M;
            sheetMaterial.CuttingCostPerMillimeter = (decimal?)doc.Element(ApplicationStrings.CostPerLinearMillimeterTag) ?? 0.0M;
            sheetMaterial.CuttingChargePerUnitLength = (bool?)doc.Element(ApplicationStrings.ChargeByLinearMillimetersTag) ?? false;
            sheetMaterial.Tax1Apply = (bool?) doc.Element(ApplicationStrings.ApplyTax1Tag) ?? true;
            sheetMaterial.Tax2Apply = (bool?)doc.Element(ApplicationStrings.ApplyTax2Tag) ?? true;
            // The tag is read as an integer and cast to the enum, so any integer is accepted; an
            // absent tag gives SheetDimensions.
            sheetMaterial.PriceMethod = (SheetPricingMethod?)(int?)doc.Element(ApplicationStrings.PricingBasisTag) ?? SheetPricingMethod.SheetDimensions;
            sheetMaterial.ReportTags = (string)doc.Element(ApplicationStrings.ReportTagsTag) ?? "";

	        return sheetMaterial;
	    }
	}
}
