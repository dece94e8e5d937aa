/*
 * Implementations check a sequence of job input items for materials that are missing.
 */
using System.Collections.Generic;

using LorlaLia.InputItems.Interfaces;

namespace LorlaLia.Interfaces
{
    public interface IInputItemsMissingMaterials
    {
        void CheckMissingMaterials(IEnumerable<IJobInputItem> pasteToInputCells);
    }
}
