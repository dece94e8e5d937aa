/*
 * Builds sub-size entries from length, width and maximum quantity, blank, or as
 * property-by-property copies of an existing entry, each given the converter supplied at
 * construction.
 */
using AutoMapper;
using LorlaLia.Domain.Materials.Interfaces;
using LorlaLia.Measurements.Interfaces;

namespace LorlaLia.Domain.Materials
{
    public class MaterialSubSizeFactory : IMaterialSubSizeFactory
    {
        private readonly IConvertMeasurementToText _convertMeasurementToText;

        public MaterialSubSizeFactory(IConvertMeasurementToText convertMeasurementToText)
        {
            _convertMeasurementToText = convertMeasurementToText;
        }
        #region Implementation of IMaterialSubSizeFactory

        public IMaterialSubSize CopyExisting(IMaterialSubSize original)
        {
            // Reset clears every map held by the static Mapper, so the self-map is rebuilt on each
            // call before mapping.
            Mapper.Reset();
            Mapper
                .CreateMap<IMaterialSubSize, IMaterialSubSize>()
                .ConstructUsing((ResolutionContext ir) => new MaterialSubSize(_convertMeasurementToText));
            return Mapper
                .Map<IMaterialSubSize, IMaterialSubSize>(original);
        }

        public IMaterialSubSize Create(double length, double width, int maxQty)
        {
            return new MaterialSubSize(length, width, maxQty, _convertMeasurementToText);
        }

        public IMaterialSubSize Create()
        {
            return new MaterialSubSize(_convertMeasurementToText);
        }

        #endregion
    }
}
