/*
 * Turns one imported row into a job input item and places it in the result, either at top level or
 * under its group parent. A row whose plugin key is "EMPTY" is skipped and reported with false.
 * The parent is looked up among top-level items first, then recursively among the second-level
 * children of each group.
 */
namespace LorlaLia.ImportExport
{
    using System.Collections.Generic;
    using System.Linq;
    using LorlaLia.InputItems.Interfaces;
    using LorlaLia.Interfaces.Clipboard;
    using LorlaLia.Interfaces.ImportExport;
    using IJobInputItemFactory = LorlaLia.Interfaces.ImportExport.IJobInputItemFactory;

    public class InputItemImportService : IInputItemImportService
    {
        private readonly IJobInputItemFactory _jobInputItemFactory;

        public InputItemImportService(IJobInputItemFactory jobInputItemFactory)
        {
            _jobInputItemFactory = jobInputItemFactory;
        }

        public bool AddItem(IJobInputItemDetails plugin, IImportItem importItem, IInputItemData result)
        {
            if(plugin.UniqueKey == "EMPTY")
                return false;

            var inputItem = _jobInputItemFactory.Create(plugin, importItem);
            AddToGroupIfNecessary(result, inputItem);
            return true;
        }

        void AddToGroupIfNecessary(IInputItemData result, IDisplayItem inputItem)
        {
            if (IsNoGroup(inputItem))
            {
                // An item is ungrouped when either import ID is missing or it names itself as
                // parent. For example, ImportID "5" with parent "5" goes to the top level, while
                // ImportID "6" with parent "5" is placed under item "5".
                result.Add(inputItem);
            }
            else
            {
                var parent = Find(inputItem, result.Items);
                // If no parent has been added yet, for example when a child row comes before its
                // parent row, the item is not added anywhere.
                if (parent != null)
                    parent.Add(inputItem);
            }
        }

        static bool IsNoGroup(IDisplayItem inputItem)
        {
            if (string.IsNullOrEmpty(inputItem.ImportParentID) || string.IsNullOrEmpty(inputItem.ImportID))
                return true;

            return inputItem.ImportID == inputItem.ImportParentID;
        }

        IGroupInputItem Find(IDisplayItem inputItem, IEnumerable<IDisplayItem> iterateOver)
        {
            if (iterateOver.OfType<IGroupInputItem>().Any(fitem => fitem.ImportID == inputItem.ImportParentID))
            {
                return iterateOver.OfType<IGroupInputItem>().First(fitem => fitem.ImportID == inputItem.ImportParentID);
            }

            var groups = iterateOver.OfType<IGroupInputItem>();
            foreach (var group in groups)
            {
                // The search goes down only through children at Level.ParentChild, so a parent nested
                // below that level is not found.
                var foundItem = Find(inputItem, group.Items.Where(i => i.Level == Level.ParentChild));
                if (foundItem != null)
                    return foundItem;
            }

            return null;
        }
    }
}
