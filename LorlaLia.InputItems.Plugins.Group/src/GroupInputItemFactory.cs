/*
 * Builds group items for the input list: blank ones, deep copies, and items parsed from clipboard
 * cells, from CSV cells located through the import column mapping, or from legacy XML. Every parse
 * path starts from the same defaults as Create and overwrites only the fields the input supplies,
 * so absent values leave an empty name, empty notes and a quantity of 1. Child items are not
 * parsed here, and copying brings them along by calling each child's own Copy.
 * CreateNewItemOffExisting chooses between a fresh blank item and a copy with a new UID.
 */
namespace LorlaLia.InputItems.Plugins.Group
{
    using LorlaLia.InputItems.Interfaces;
    using LorlaLia.Settings.Interfaces;

    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Text.RegularExpressions;
    using System.Xml.Linq;
    using LorlaLia.Services;

    /// <summary>
    /// Defines the <see cref="GroupInputItemFactory" />
    /// </summary>
    public class GroupInputItemFactory : IJobInputItemFactory
    {
        /// <summary>
        /// Defines the _importColumns
        /// </summary>
        private readonly IImportColumns _importColumns;

        /// <summary>
        /// Initializes a new instance of the <see cref="GroupInputItemFactory" /> class.
        /// </summary>
        /// <param name="importColumns">The importColumns<see cref="IImportColumns" /></param>
        public GroupInputItemFactory(IImportColumns importColumns)
        {
            this._importColumns = importColumns;
        }

        /// <summary>
        /// Casts to IGroupInputItem, so any other item type throws InvalidCastException. The copy
        /// keeps the original UID, parent, name, quantity and notes, and each child is added as the
        /// result of that child's own Copy.
        /// </summary>
        public IDisplayItem CopyExisting(IDisplayItem original)
        {
            IGroupInputItem item = (IGroupInputItem)original;

            GroupInputItem NewItem = new GroupInputItem(item.Name, item.Parent, item.Quantity, item.Notes)
            {
                UID = item.UID,
            };

            foreach (IDisplayItem items in item.Items)
            {
                NewItem.Add(items.Copy());
            }

            return NewItem;
        }

        /// <summary>
        /// The CreateFromClipboardString
        /// </summary>
        /// <param name="cells">The cells<see cref="IEnumerable{string}" /></param>
        /// <returns>The <see cref="IDisplayItem" /></returns>
        public IDisplayItem CreateFromClipboardString(IEnumerable<string> cells)
        {
            IGroupInputItem inputItem = (IGroupInputItem)this.Create();

            return SetupInputItem(cells, inputItem);
        }

        /// <summary>
        /// Reads fixed positions that match the clipboard writer: cell 1 name, 4 quantity, 5 notes,
        /// 19 import id and 20 import parent id. A row of 6 cells sets the name, quantity and notes
        /// and leaves both import ids unset.
        /// </summary>
        private IDisplayItem SetupInputItem(IEnumerable<string> cells, IGroupInputItem inputItem)
        {
            if (cells.Count() >= 2)
                inputItem.Name = LorlaLiaConversion.ToString(cells.ElementAt(1));

            if (cells.Count() >= 5)
                inputItem.Quantity = LorlaLiaConversion.ToInt32(cells.ElementAt(4));

            if (cells.Count() >= 6)
                inputItem.Notes = (LorlaLiaConversion.ToString(cells.ElementAt(5)));

            if (cells.Count() >= 20)
                inputItem.ImportID = cells.ElementAt(19);

            if (cells.Count() >= 21)
                inputItem.ImportParentID = cells.ElementAt(20);

            return inputItem;
        }

        /// <summary>
        /// The CreateFromCsvString
        /// </summary>
        /// <param name="text">The text<see cref="IEnumerable{string}" /></param>
        /// <returns>The <see cref="IDisplayItem" /></returns>
        public IDisplayItem CreateFromCsvString(IEnumerable<string> text)
        {
            IGroupInputItem inputItem = (IGroupInputItem)this.Create();

            // Materialises the cells once so that the repeated Count and ElementAt calls in the
            // lookup do not re-enumerate a lazy sequence.
            IList<string> list = text as IList<string> ?? text.ToList();

            inputItem.ImportID = LorlaLiaConversion.ToString(GetImportValueForColumnType(ImportColumnType.ImportId, list));

            var quantity = GetImportValueForColumnType(ImportColumnType.Quantity, list, "1");
            // A missing or unmapped quantity column yields "1", and an empty cell is also treated
            // as 1 rather than passed to the converter.
            inputItem.Quantity = string.IsNullOrEmpty(quantity) ? 1 : LorlaLiaConversion.ToInt32(quantity);
            
            inputItem.ImportParentID = LorlaLiaConversion.ToString(GetImportValueForColumnType(ImportColumnType.ParentId, list));
            inputItem.Name = LorlaLiaConversion.ToString(GetImportValueForColumnType(ImportColumnType.Name, list));
            inputItem.Notes = LorlaLiaConversion.ToString(GetImportValueForColumnType(ImportColumnType.Notes, list));

            return inputItem;
        }
        
        /// <summary>
        /// Returns the cell at the mapped index, or the default when the row is too short or the
        /// type has no mapping (-1). For index 3 and a 3-cell row, 3 - 1 = 2 &lt; 3, so the default
        /// is returned.
        /// </summary>
        private string GetImportValueForColumnType(ImportColumnType importColumnType, IEnumerable<string> list, string defaultValue = "")
        {
            int importColumnIndex = GetImportColumnIndex(importColumnType);

            // If we dont have enough columns just return the default value
            if (list.Count() - 1 < importColumnIndex)
                return defaultValue;

            // if we dont have an index, just return the default value
            return importColumnIndex == -1  ? defaultValue : list.ElementAt(importColumnIndex);
        }

        private int GetImportColumnIndex(ImportColumnType importColumnType)
        {
            return this._importColumns.GetIndexForColumnType(importColumnType);
        }

        public IDisplayItem Create()
        {
            return new GroupInputItem("", null, 1, "");
        }

        public IDisplayItem CreateFromServiceXmlString(string xmlString, string materialCode)
        {
            return null;
        }

        public IDisplayItem CreateFromXmlString(string xmlString, IDisplayItem parent)
        {
            GroupInputItem item = this.ReadXmlString(XElement.Parse(xmlString));
            item.SetParent(parent);
            return item;
        }

        /// <summary>
        /// The UID, Name and Notes elements must exist because their Value is read directly, and
        /// only Quantity falls back to "1" when it is absent.
        /// </summary>
        private GroupInputItem ReadXmlString(XElement nameNode)
        {
            GroupInputItem item = new GroupInputItem("", null, 1, "");
            item.UID = nameNode.Element(AttributeDevelopment.UID).Value;
            item.Name = nameNode.Element(AttributeDevelopment.Name).Value;
            item.Notes = nameNode.Element(AttributeDevelopment.Notes).Value;
            item.Quantity = LorlaLiaConversion.ToInt32(TryGetElementValue(nameNode, AttributeDevelopment.Quantity, "1"));
            return item;
        }

        /// <summary>
        /// Returns the value of the first direct child with that name, or defaultValue when there
        /// is none.
        /// </summary>
        public string TryGetElementValue(XElement parentEl, string elementName, string defaultValue = null)
        {

            var el = parentEl.Element(elementName);
            if (el != null)
            {
                return el.Value;
            }

            return defaultValue;
        }

        public IDisplayItem CreateLegacyFromXmlString(string xmlString)
        {
            // XElement.Parse throws XmlException on malformed text, and the parsed root is the
            // node whose child elements hold the fields.
            XElement nameNode = XElement.Parse(xmlString);
            GroupInputItem item = this.ReadXmlString(nameNode);

            return item;
        }
        private string GenerateUid()
        {
            return Guid.NewGuid().ToString();
        }

        /// <summary>
        /// Compares the identifier case-insensitively against the fixed group identifier.
        /// </summary>
        private static bool ItemIsOfSameType(IDisplayItem item)
        {
            // Hard code this, as the base item classes should not inherit DisplayItem as its not relevant for them to do so
            const string groupInputItemTypeIdentifier = "groupinputitem";
            return item.InputItemTypeIdentifier.ToLowerInvariant() == groupInputItemTypeIdentifier;
        }

        /// <summary>
        /// An original of any other type gets a blank item from Create. A group original is copied through
        /// CopyExisting and given a fresh GUID so that the copy does not share the original's UID.
        /// </summary>
        public IDisplayItem CreateNewItemOffExisting(IDisplayItem original)
        {
            if (!ItemIsOfSameType(original))
            {
                // Call the normal create function, as the New Item Factory doesn't care about the parameter, certainly NOT could it 'hard code'
                // plugin dependancies..
                return this.Create();
            }
            else
            {
                IDisplayItem CopiedItem = this.CopyExisting(original);
                CopiedItem.UID = this.GenerateUid();

                return CopiedItem;
            }
        }
    }
}
