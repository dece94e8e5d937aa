/*
 * Builds sheet material entries in three ways: a blank entry with a fresh id, a
 * property-by-property duplicate of an existing entry, or an entry read from one material element
 * of service XML. Every entry is constructed with the factory's measurement-text converter,
 * localization settings and value calculator. The id factory only supplies UIDs.
 * CreateNewBasedOffExisting calls CopyExisting and then replaces the UID, so the duplicate can sit
 * beside its source in a collection keyed by UID.
 */
using System.Collections.Generic;
using System.Xml.Linq;
using AutoMapper;
using LorlaLia.Domain.Materials.Interfaces;
using LorlaLia.Infrastructure.Interfaces;
using LorlaLia.Measurements;
using LorlaLia.Measurements.Interfaces;
using LorlaLia.Optimize.Interfaces;
using LorlaLia.Settings;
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


        public SheetMaterialFactory(IConvertMeasurementToText convertMeasurementToText, IUIDFactory uidFactory, ISheetSizesFactory sheetSizesFactory, ISettingsLocalization settings, IMaterialValueCalculator materialValueCalculator)
        {
            _materialValueCalculator = materialValueCalculator;
            _convertMeasurementToText = convertMeasurementToText;
            _uidFactory = uidFactory;
            _sheetSizesFactory = sheetSizesFactory;
            _settings = settings;
        }

        public ISheetMaterial CopyExisting(ISheetMaterial original)
        {

            // AutoMapper's static configuration is cleared and rebuilt on every call, so the map
            // defined below is the one in force for the Map call that follows.
            Mapper.Reset();
            var subSheets = _sheetSizesFactory.CopyExisting(original.SubSheets);
            // The target is built through SheetMaterial's own constructor, given copies of the
            // source's sub-sheet entries and sized from the source; Mapper.Map then fills the remaining
            // matching properties, so the result is a new object whose UID equals the original's.
            Mapper.CreateMap<ISheetMaterial, ISheetMaterial>().ConstructUsing((ResolutionContext e) =>
            {
                var m = new SheetMaterial(_convertMeasurementToText, _settings, _materialValueCalculator);

                foreach (var subSheet in subSheets)
                {
                    m.SubSheets.Add(subSheet);
                }
                m.Size.Update(original.Size);
                
                return m;
            });
            
            var obj = Mapper.Map<ISheetMaterial, ISheetMaterial>(original);
            return obj;
        }
        
        public ISheetMaterial CreateNewBasedOffExisting(ISheetMaterial original)
        {
            ISheetMaterial newMaterial = CopyExisting(original);
            // A fresh UID is required because SheetMaterials keys entries by UID and its Add
            // throws when the key is already present.
            newMaterial.UID = _uidFactory.Create();

            return newMaterial;
        }

        public ISheetMaterial CreateNewBasedOffExistingWithUniqueName(ISheetMaterial original, IEnumerable<ISheetMaterial> materials)
        {
            ISheetMaterial newMaterial = CreateNewBasedOffExisting(original);
            newMaterial.Name = new UniqueMaterialNameGenerator<ISheetMaterial>().GenerateUniqueName(original.Name, materials);
            return newMaterial;
        }

        public ISheetMaterial Create()
        {
            ISheetMaterial newMaterial = new SheetMaterial(_convertMeasurementToText, _settings, _materialValueCalculator);
            newMaterial.UID = _uidFactory.Create();

            return newMaterial;
        }

        public ISheetMaterial CreateFromServiceXmlString(string xmlString)
        {
            // Parse throws on malformed XML. Below, each explicit XElement cast yields null for an
            // absent element, so the ?? default is used; a present element whose text cannot be
            // read as the target type throws instead.
            XElement material = XElement.Parse(xmlString);

            ISheetMaterial sheetMaterial = new SheetMaterial(_convertMeasurementToText, _settings, _materialValueCalculator);

            // Id feeds both the UID and ImportCode; when Id is absent the UID gets a newly made
            // id, but ImportCode stays empty.
            sheetMaterial.UID = (string)material.Element("Id") ?? _uidFactory.Create();
            sheetMaterial.Name = (string) material.Element("Name") ?? "";
            sheetMaterial.ImportCode = (string)material.Element("Id") ?? "";


            // XML names and property names differ here and below (BladeWidth to BladeThickness,
            // SupplierLink to SupplierWebsite, WastagePercent to WasteagePercent), so renaming
            // either side breaks the read.
            sheetMaterial.BladeThickness = (double?) material.Element("BladeWidth") ?? 0;

            sheetMaterial.Size.SetLength((double?) material.Element("ActualLength") ?? 0);
            sheetMaterial.Size.SetWidth((double?) material.Element("ActualWidth") ?? 0);

            sheetMaterial.Thickness = (double?) material.Element("ActualThickness") ?? 0;

            sheetMaterial.HasGrain = (bool?) material.Element("HasGrain") ?? false;
            sheetMaterial.UseAnyAvailableSubSheets = (bool?) material.Element("UseAnyAvailableSubSheets") ?? true; // If no value, defaulting answer to yes.
            sheetMaterial.OverrideBladeThickness = (bool?) material.Element("OverrideBladeThickness") ?? false;
            sheetMaterial.ShortName = (string) material.Element("ShortName") ?? "";
            sheetMaterial.SupplierWebsite = (string) material.Element("SupplierLink") ?? "";
            sheetMaterial.WasteagePercent = (double?) material.Element("WastagePercent") ?? 0;

            sheetMaterial.PricePerSquareMillimeter = (decimal?) material.Element("Price") ?? decimal.Zero;
            // Cost falls back to the price just read, so XML with Price 0.002 and no Cost gives
            // both values 0.002; with neither present, both are zero.
            sheetMaterial.CostPerSquareMillimeter = (decimal?) material.Element("Cost") ?? sheetMaterial.PricePerSquareMillimeter;
            
            sheetMaterial.CuttingPricePerSheet = (decimal?) material.Element("CutPrice") ?? decimal.Zero;
            sheetMaterial.CuttingCostPerSheet = (decimal?) material.Element("CutCost") ?? decimal.Zero;

            sheetMaterial.CuttingPricePerCut = (decimal?) material.Element("CutPricePerCut") ?? decimal.Zero;           
            sheetMaterial.CuttingCostPerCut = (decimal?) material.Element("CutCostPerCut") ?? decimal.Zero;

            // These flags, together with CutPriceCheckPerUnitLength, choose the cutting charge
            // basis: per sheet, per cut or per millimetre. Each flag defaults to off.
            sheetMaterial.CuttingChargePerSheet = (bool?) material.Element("CutPriceCheck") ?? false;
            sheetMaterial.CuttingChargePerCut = (bool?) material.Element("CutPriceCheckPerCut") ?? false;

            sheetMaterial.CuttingPricePerMillimeter = (decimal?) material.Element("CutPricePerMm") ?? decimal.Zero;           
            sheetMaterial.CuttingCostPerMillimeter = (decimal?) material.Element("CutCostPerMm") ?? decimal.Zero;
            sheetMaterial.CuttingChargePerUnitLength = (bool?) material.Element("CutPriceCheckPerUnitLength") ?? false;

            sheetMaterial.Tax1Apply = (bool?) material.Element("Tax1Apply") ?? true;
            sheetMaterial.Tax2Apply = (bool?) material.Element("Tax2Apply") ?? true;

            // PricingType is read as an integer and cast to the enum; when it is absent the result
            // is default(SheetPricingMethod), the value zero.
            sheetMaterial.PriceMethod = (SheetPricingMethod?) ((int?) material.Element("PricingType")) ?? default(SheetPricingMethod);


            sheetMaterial.ReportTags = (string) material.Element("ReportTags") ?? "";

            return sheetMaterial;
        }


    }
}
