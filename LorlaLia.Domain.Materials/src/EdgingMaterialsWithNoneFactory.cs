/*
 * Wraps a given edging-material collection in a new one and adds a material named with the
 * localized None text when no entry has that name yet.
 */
using System.Linq;
using LorlaLia.Domain.Materials.Interfaces;
using LorlaLia.Languages.Properties;
using LorlaLia.Measurements.Interfaces;

namespace LorlaLia.Domain.Materials
{
	public class EdgingMaterialsWithNoneFactory : IEdgingMaterialsWithNoneFactory
	{
		private readonly IConvertMeasurementToText _convertMeasurementToText;
		private readonly IMeasurementConverter _measurementConverter;
		private readonly IMaterialFactory<IEdgingMaterial> _materialFactory;

		public EdgingMaterialsWithNoneFactory(IConvertMeasurementToText convertMeasurementToText,
			IMeasurementConverter measurementConverter, IMaterialFactory<IEdgingMaterial> materialFactory)
		{
			_convertMeasurementToText = convertMeasurementToText;
			_measurementConverter = measurementConverter;
			_materialFactory = materialFactory;
		}

		public IMaterials<IEdgingMaterial> AddNoneMaterial(IMaterials<IEdgingMaterial> materials)
		{
			var none = new EdgingMaterial(_convertMeasurementToText, _measurementConverter) {Name = Resources.None};
			// The None check and any addition act on this new collection, which is what gets
			// returned.
			IMaterials<IEdgingMaterial> noneMaterials = new EdgingMaterials(_materialFactory, materials);
			// All is true for an empty collection, so None is added then; an existing None-named
			// entry prevents a duplicate.
			if (noneMaterials.All(material => material.Name != Resources.None))
			{
				noneMaterials.Add(none);
			}
			return noneMaterials;
		}
	}
}
