/*
 * Collects the distinct material tags used by edging items, for lookup against edging materials.
 * Parse skips items that are not EdgingInputItem, that have a null or empty MaterialTag, or whose
 * tag and UID pair is already listed. The first occurrence of each pair is kept, in input order.
 * For example, the pairs (A,1), (A,2), (A,1) yield two wrappers.
 */
using LorlaLia.Domain.Materials.Interfaces;
using LorlaLia.InputItems.Interfaces;
using LorlaLia.Materials;
using System.Collections.Generic;
using System.Linq;

namespace LorlaLia.InputItems.Plugins.Edging
{
    public class EdgingTagParser:ITagParser
    {
        public IEnumerable<IMaterialTagWrapper> Parse(IEnumerable<IJobInputItem> items)
        {
            var tagList = new List<IMaterialTagWrapper>();
            foreach(var item in items)
            {
                var mitem = item as EdgingInputItem;
                if (mitem == null) continue;
                if (IsUnspecifiedTag(mitem)) continue;
                if (TagAndUIDAlreadyExist(tagList, mitem)) continue;
                // Every wrapper is typed to IEdgingMaterial, so its tag resolves against edging
                // materials only.
                var tagWrapper = new MaterialTagWrapper(mitem.MaterialTag, mitem.MaterialUID, mitem.MaterialName,typeof(IEdgingMaterial));

                tagList.Add(tagWrapper);
            }
            return tagList;
        }

        static bool IsUnspecifiedTag(EdgingInputItem edgingInputItem)
        {
            return string.IsNullOrEmpty(edgingInputItem.MaterialTag);
        }
        /// <summary>
        /// The tag and the UID are matched together, so an entry is skipped only when
        /// a single wrapper has both.
        /// </summary>
        static bool TagAndUIDAlreadyExist(IEnumerable<IMaterialTagWrapper> tagWrappers, EdgingInputItem edgingInputItem)
        {
            return tagWrappers.Any(t => t.Tag == edgingInputItem.MaterialTag &&
                                        t.MaterialUID == edgingInputItem.MaterialUID);
        }

    }
}
