/*
 * Collects the distinct material tags used by a set of panel items: one sheet tag plus up to four
 * edging tags per panel. Each tag is wrapped with its UID, its name and the material interface
 * type, so callers can tell sheet tags from edging tags. Items are visited in order, and entries
 * are appended in the order they are first seen.
 */
using System.Collections.Generic;
using System.Linq;
using LorlaLia.Domain.Materials.Interfaces;
using LorlaLia.InputItems.Interfaces;
using LorlaLia.Materials;

namespace LorlaLia.InputItems.Plugins.Panel
{
    public class PanelTagParser : ITagParser
    {
        public PanelTagParser()
        {
        }
   
        public IEnumerable<IMaterialTagWrapper> Parse(IEnumerable<IJobInputItem> items)
        {
            // A fresh list is made on each call; the parser keeps no state between calls.
            var list = new List<IMaterialTagWrapper>();

            foreach (var item in items)
            {
                var panelInputItem = (PanelInputItem)item;
                if (panelInputItem == null)
                    continue;

                // The sheet tag goes first, then width 1, width 2, length 1 and length 2; this
                // sets the order of the returned list.
                AddMaterialItem(panelInputItem, list);

                AddEdgeItem(panelInputItem.EdgingWidth1Tag, panelInputItem.EdgeWidth1MaterialUID, panelInputItem.EdgeWidth1MaterialName, list);
                AddEdgeItem(panelInputItem.EdgingWidth2Tag, panelInputItem.EdgeWidth2MaterialUID, panelInputItem.EdgeWidth2MaterialName, list);
                AddEdgeItem(panelInputItem.EdgingLength1Tag, panelInputItem.EdgeLength1MaterialUID, panelInputItem.EdgeLength1MaterialName, list);
                AddEdgeItem(panelInputItem.EdgingLength2Tag, panelInputItem.EdgeLength2MaterialUID, panelInputItem.EdgeLength2MaterialName, list);
            }
            return list;
        }

        private static void AddMaterialItem(PanelInputItem panelInputItem,
                                            ICollection<IMaterialTagWrapper> list)
        {
            // A panel with no sheet tag contributes nothing for its sheet.
            if (string.IsNullOrEmpty(panelInputItem.MaterialTag))
                return;
            var material = new MaterialTagWrapper(panelInputItem.MaterialTag, panelInputItem.MaterialUID, panelInputItem.MaterialName, typeof(ISheetMaterial));
            if (Exists(list, material)) return;
            list.Add(material);
        }

        private static void AddEdgeItem(string edgeTag, string edgeMaterialUid, string edgeMaterialName, ICollection<IMaterialTagWrapper> list)
        {
            // An edge without a tag adds nothing, so a panel with no edging contributes only its
            // sheet tag.
            if (string.IsNullOrEmpty(edgeTag))
                return;
            var materialTag = new MaterialTagWrapper(edgeTag, edgeMaterialUid, edgeMaterialName, typeof(IEdgingMaterial));
            if (Exists(list, materialTag))
                return;
            list.Add(materialTag);
        }

        private static bool Exists(IEnumerable<IMaterialTagWrapper> list, MaterialTagWrapper item)
        {
            return list.Any(c => c.Tag == item.Tag && c.MaterialUID == item.MaterialUID);
        }
    }
}
