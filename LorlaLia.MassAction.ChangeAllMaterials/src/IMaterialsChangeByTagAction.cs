/*
 * Defines an action that runs a by-tag material replacement over job input items, taking the tag
 * and the replacement material UID.
 */
using System.Collections.Generic;
using LorlaLia.Domain.Materials.Interfaces;
using LorlaLia.InputItems.Interfaces;

namespace LorlaLia.MassAction.ChangeAllMaterials
{
    public interface IMaterialsChangeByTagAction
    {
        void Execute(IEnumerable<IJobInputItem> items, IMaterialTagWrapper materialTag, string materialReplacementUid);
    }
}
