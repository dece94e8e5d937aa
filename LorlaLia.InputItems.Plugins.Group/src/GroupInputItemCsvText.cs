/*
 * Builds one spreadsheet export row for a group as a 35-column list: the type identifier, name,
 * quantity and notes near the front, the two import ids in the middle, and empty strings
 * everywhere else, so the row lines up column for column with rows from other item types.
 * GroupInputItem creates one of these per group and calls Create from CreateExportItems.
 */
using System.Collections.Generic;

namespace LorlaLia.InputItems.Plugins.Group
{
    public class GroupInputItemCsvText
    {
        private readonly GroupInputItem groupInputItem;

        public GroupInputItemCsvText(GroupInputItem inputItem)
        {
            groupInputItem = inputItem;
        }

        public IEnumerable<object> Create(int importId, int importParentId)
        {
            var items = new List<object>();

            items.Add(groupInputItem.InputItemTypeIdentifier);
            items.Add(groupInputItem.Name);
            items.Add("");
            items.Add("");
            items.Add($"{groupInputItem.Quantity}");
            items.Add(groupInputItem.Notes);
            items.Add("");
            items.Add("");
            items.Add("");
            items.Add("");
            items.Add("");
            items.Add("");
            items.Add("");
            items.Add("");
            items.Add("");
            items.Add("");
            items.Add("");
            items.Add("");
            items.Add("");
            // Columns 20 and 21 hold the caller-assigned id of this row and the id of the row it
            // sits under; they are added as ints, while quantity above is added as text.
            items.Add(importId);
            items.Add(importParentId);
            items.Add("");
            items.Add("");
            items.Add("");
            items.Add("");
            items.Add("");
            items.Add("");
            items.Add("");
            items.Add("");
            items.Add("");
            items.Add("");
            items.Add("");
            items.Add("");
            items.Add("");
            items.Add("");

            return items;
        }
    }
}
