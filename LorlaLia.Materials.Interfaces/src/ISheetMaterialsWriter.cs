/*
 * Saves sheet materials to the file at the given path.
 */
using System.Collections.Generic;
using LorlaLia.Domain.Materials.Interfaces;

namespace LorlaLia.Materials.Interfaces
{
    public interface ISheetMaterialsWriter
    {
        void WriteMaterials(string path, IEnumerable<ISheetMaterial> materials);
    }
}
