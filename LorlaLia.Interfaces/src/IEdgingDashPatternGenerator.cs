/*
 * Builds edging dash patterns for a set of edging materials, given either as material objects or
 * as uid strings, through two overloads with the same return type.
 */
using System.Collections.Generic;

using LorlaLia.Domain.Materials.Interfaces;
using LorlaLia.OptimizationRender.Interfaces;

namespace LorlaLia.Interfaces
{
    public interface IEdgingDashPatternGenerator
    {
        IEdgingDashPatterns Generate(IEnumerable<string> edgingMaterialUids);

        IEdgingDashPatterns Generate(IEnumerable<IEdgingMaterial> edgingMaterials);
    }
}
