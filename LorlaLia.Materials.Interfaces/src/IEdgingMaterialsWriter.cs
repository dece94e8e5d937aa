/*
 * Saves edging materials to the file at the given path; the implementation chooses the format.
 */
using System.Collections.Generic;
using LorlaLia.Domain.Materials.Interfaces;

namespace LorlaLia.Materials.Interfaces
{
    public interface IEdgingMaterialsWriter
    {
        void WriteMaterials(string path, IEnumerable<IEdgingMaterial> materials);
    }
}
