/*
 * Applies one tag-to-material replacement across job items and re-validates an item only when its
 * TryChangeMaterialByTag call reports success; items that return false are skipped unvalidated.
 */
using System.Collections.Generic;
using LorlaLia.Domain.Materials.Interfaces;
using LorlaLia.InputItems.Interfaces;

namespace LorlaLia.MassAction.ChangeAllMaterials
{
	public class MaterialTagMassChanger : IMaterialTagMassChanger
	{
		public MaterialTagMassChanger()
		{
		}

		public void ReplaceMaterialByTag(IEnumerable<IJobInputItem> items, IMaterialTagWrapper materialTag, string replacementMaterialUid)
		{
			foreach (IJobInputItem item in items)
			{
				if (!item.TryChangeMaterialByTag(item, materialTag, replacementMaterialUid))
				{
					continue;
				}
				
				item.Validate();
			}
		}
	}
}
