/*
 * Defines an operation that gives job input items carrying a given material tag the material
 * identified by a replacement UID.
 */
using System.Collections.Generic;
using LorlaLia.Domain.Materials.Interfaces;
using LorlaLia.InputItems.Interfaces;

namespace LorlaLia.MassAction.ChangeAllMaterials
{
    public interface IMaterialTagMassChanger
    {
        void ReplaceMaterialByTag(IEnumerable<IJobInputItem> items, IMaterialTagWrapper materialTag, string replacementMaterialUid);
    }
}
