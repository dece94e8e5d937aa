/*
 * Builds edging material objects in five ways: as a member-by-member copy of an existing one, as
 * that copy with a fresh UID, as that copy renamed to a name unique within a given collection, as
 * a blank material with a new UID, or from a service XML element. Every EdgingMaterial built here
 * is constructed with the two measurement services held by the factory. The copy methods chain,
 * with each one adding one change on top of the previous method's result.
 */
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using AutoMapper;
using LorlaLia.Domain.Materials.Interfaces;
using LorlaLia.Infrastructure.Interfaces;
using LorlaLia.Measurements.Interfaces;
using LorlaLia.Settings.Interfaces;

namespace LorlaLia.Domain.Materials
{
    /// <summary>
    /// Factory to create new EdgingMaterial instances
    /// </summary>
    public class EdgingMaterialFactory : IMaterialFactory<IEdgingMaterial>
    {
        #region Fields

        /// <summary>
        /// Both measurement services are handed to every EdgingMaterial this factory constructs,
        /// including the ones the mapper builds.
        /// </summary>
        private readonly IConvertMeasurementToText ConvertMeasurementToText;
        private readonly IMeasurementConverter MeasurementConverter;
        /// <summary>
        /// Supplies the UIDs for Create, for the new-UID copies, and for XML input that has no UID
        /// element.
        /// </summary>
        private readonly IUIDFactory _uidFactory;
        /// <summary>
        /// Used only by the unique-name copy, to pick a name not already in the supplied
        /// collection.
        /// </summary>
        private readonly IUniqueMaterialNameGenerator<IEdgingMaterial> _EdgingMaterialNameGenerator;
        #endregion

        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="EdgingMaterialFactory"/> class.
        /// </summary>
        /// <param name="convertMeasurementToText">The convert measurement to text.</param>
        /// <param name="measurementConverter">The measurement converter.</param>
        /// <param name="uidFactory">The uid factory.</param>
        /// <param name="uniqueMaterialNameGenerator">The unique material name generator.</param>
        public EdgingMaterialFactory( IConvertMeasurementToText convertMeasurementToText, IMeasurementConverter measurementConverter, IUIDFactory uidFactory, IUniqueMaterialNameGenerator<IEdgingMaterial> uniqueMaterialNameGenerator )
        {
            ConvertMeasurementToText = convertMeasurementToText;
            MeasurementConverter = measurementConverter;
            _uidFactory = uidFactory;
            _EdgingMaterialNameGenerator = uniqueMaterialNameGenerator;
        }

        #endregion

        #region IMaterialFactory<IEdgingMaterial> Members

        /// <summary>
        /// Copies the existing.
        /// </summary>
        /// <param name="original">The original.</param>
        /// <returns></returns>
        public IEdgingMaterial CopyExisting( IEdgingMaterial original )
        {
            // Reset clears AutoMapper's static configuration and the map is then registered again,
            // so each copy uses a map whose constructor closes over this factory's measurement
            // services.
            Mapper.Reset();
            Mapper.CreateMap<IEdgingMaterial, IEdgingMaterial>().ConstructUsing((ResolutionContext x) => new EdgingMaterial(ConvertMeasurementToText, MeasurementConverter));
            // The mapper builds the target through the ConstructUsing lambda and then copies
            // member values from the original onto it, so the result is a separate object that
            // still carries the original's UID.
            return Mapper.Map<IEdgingMaterial, IEdgingMaterial>( original );
        }

        /// <summary>
        /// Creates the new based off existing.
        /// </summary>
        /// <param name="original">The original.</param>
        /// <returns></returns>
        public IEdgingMaterial CreateNewBasedOffExisting( IEdgingMaterial original )
        {
            IEdgingMaterial material = CopyExisting( original );
            // Without this the copy would share the original's UID, and EdgingMaterials, which
            // keys materials by UID and adds them with a throwing Add, could not hold both.
            material.UID = _uidFactory.Create();
            return material;
        }

        /// <summary>
        /// Creates the new based off existing with unique name.
        /// </summary>
        /// <param name="original">The original.</param>
        /// <param name="_edgingMaterials"> </param>
        /// <returns></returns>
        public IEdgingMaterial CreateNewBasedOffExistingWithUniqueName( IEdgingMaterial original, IEnumerable<IEdgingMaterial> _edgingMaterials )
        {
            IEdgingMaterial material = CreateNewBasedOffExisting(original);
            // The new name is derived from the original's name and checked against the given
            // collection; the UID was already replaced by CreateNewBasedOffExisting.
            material.Name = _EdgingMaterialNameGenerator.GenerateUniqueName( original.Name, _edgingMaterials );
            return material;
        }   

        /// <summary>
        /// Creates this instance.
        /// </summary>
        /// <returns></returns>
        public IEdgingMaterial Create()
        {
        	 // Only the UID is set, and every other property keeps the EdgingMaterial
        	 // constructor's defaults.
        	 var newEdgingMaterial = new EdgingMaterial (ConvertMeasurementToText, MeasurementConverter) { UID = _uidFactory.Create () };
        	 return newEdgingMaterial;
        }

        /// <summary>
        /// Creates a material from a service xml element string
        /// </summary>
        /// <param name="xmlString">The XML string.</param>
        /// <returns></returns> 
        public IEdgingMaterial CreateFromServiceXmlString( string xmlString )
        {
            // Parse throws on malformed XML. Each property below reads a child of the root by
            // explicit conversion: a missing element converts to null and the ?? fallback applies,
            // while text that cannot be parsed as the target type makes the conversion throw.
            XElement rootEdgingMaterialEl = XElement.Parse( xmlString );
            // ImportCode is read from the UID element too, so input without a UID element gets a
            // new UID but an empty ImportCode. PriceMethod is always PerUnitMeasure whatever the
            // XML holds, and both tax flags default to true. For example, a root holding only Name
            // Oak yields Name Oak, a new UID, empty strings, zero numbers and both taxes applied.
            var material = new EdgingMaterial (ConvertMeasurementToText, MeasurementConverter)
                {
                    UID = (string)rootEdgingMaterialEl.Element("UID") ?? _uidFactory.Create(),
                    Name = (string)rootEdgingMaterialEl.Element("Name") ?? "",
                    ImportCode = (string)rootEdgingMaterialEl.Element("UID") ?? "",
                    RollLength = (double?)rootEdgingMaterialEl.Element("RollLength") ?? 0,
                    Thickness = (double?)rootEdgingMaterialEl.Element("Thickness") ?? 0,
                    ShortName = (string)rootEdgingMaterialEl.Element("ShortName") ?? "",
                    Width = (double?)rootEdgingMaterialEl.Element("Width") ?? 0,
                    WasteagePercent = (double?)rootEdgingMaterialEl.Element ("WasteagePercent") ?? 0,
                    WastagePerEdging = (double?)rootEdgingMaterialEl.Element("WastagePerEdging") ?? 0, 

                    PricePerMillimeter = (decimal?)rootEdgingMaterialEl.Element("PricePerMillimeter") ?? 0, 
                    MachiningPricePerMillimeter = (decimal?)rootEdgingMaterialEl.Element ("MachiningPricePerMillimeter") ?? 0,
                    MachiningCostPerMillimeter = (decimal?)rootEdgingMaterialEl.Element("MachiningCostPerMillimeter") ?? 0,

                    MachiningChargeApply = (bool?)rootEdgingMaterialEl.Element("MachiningChargeApply") ?? false,
                    
                    PriceMethod = EdgingPricingMethod.PerUnitMeasure,
                    ThicknessDisplay = (double?)rootEdgingMaterialEl.Element("ThicknessDisplay") ?? 0,
                    ReportTags = (string)rootEdgingMaterialEl.Element("ReportTags") ?? "" ,
                    Tax1Apply = (bool?)rootEdgingMaterialEl.Element("Tax1Apply") ?? true,
                    Tax2Apply = (bool?)rootEdgingMaterialEl.Element("Tax2Apply") ?? true,
                    SupplierWebsite = (string)rootEdgingMaterialEl.Element("SupplierWebsite") ?? "",
                };
            return material;
        }

        #endregion
    }
}
