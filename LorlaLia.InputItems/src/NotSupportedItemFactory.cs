/*
 * Creates and copies placeholder NullInputItem objects for the unsupported item type. Clipboard
 * rows use fixed cell positions, while CSV rows use the column positions from the import column
 * settings. XML input supplies the name and, except for the service format, the UID. Copies are
 * made with AutoMapper, and a copy made as a new item gets a fresh UID.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using AutoMapper;
using LorlaLia.Domain.Job.Interfaces;
using LorlaLia.InputItems.Interfaces;
using LorlaLia.Services;
using LorlaLia.Settings.Interfaces;

namespace LorlaLia.InputItems
{
    public class NotSupportedItemFactory : IJobInputItemFactory
    {
        readonly IImportColumns _importColumns;

        public NotSupportedItemFactory(IInputItemDetails inputItemDetails)
        {
            _importColumns = inputItemDetails.ImportColumns;
        }

        public IDisplayItem CopyExisting(IDisplayItem original)
        {
            // Mapper is the static, process-wide AutoMapper configuration, so Reset discards maps
            // registered anywhere else before these two are defined; the cast throws
            // InvalidCastException if original is not a NullInputItem.
            Mapper.Reset();
            Mapper.CreateMap<NullInputItem, NullInputItem>()
                .ConstructUsing((ResolutionContext c) => new NullInputItem());
            Mapper.CreateMap<IJobInputItemOptimizationsDetails, IJobInputItemOptimizationsDetails>();
            return Mapper.Map<NullInputItem, NullInputItem>((NullInputItem)original);
        }

        public IDisplayItem CreateFromClipboardString(IEnumerable<string> cells)
        {
            return WithCellValues((NullInputItem)Create(), cells);
        }

        /// <summary>
        /// Cell 1 is the name and cell 4 the quantity: for the cells "a", "Panel", "b", "c", "3",
        /// the name becomes Panel and the quantity 3, while fewer than two cells leave the item
        /// unchanged.
        /// </summary>
        private IDisplayItem WithCellValues(NullInputItem item, IEnumerable<string> inItems)
        {
            if (inItems.Count() >= 2) item.Name = LorlaLiaConversion.ToString(inItems.ElementAt(1));
            if (inItems.Count() >= 5) item.Quantity = LorlaLiaConversion.ToInt32(inItems.ElementAt(4));
            return item;
        }

        public IDisplayItem CreateFromCsvString(IEnumerable<string> text)
        {
            var item = (NullInputItem)Create();
            // The cells are materialised once because FromItems counts and indexes them for each
            // column.
            IList<string> texts = text as IList<string> ?? text.ToList();
            item.Name = LorlaLiaConversion.ToString(FromItems(ImportColumnType.Name, texts));
            item.Quantity = LorlaLiaConversion.ToInt32(FromItems(ImportColumnType.Quantity, texts));
            return item;
        }

        string FromItems(ImportColumnType importColumnType, IEnumerable<string> inItems,
                                          string defaultValue = "")
        {
            // A missing column (index -1) or one past the last cell yields defaultValue: with
            // three cells and index 5, 2 < 5, so "" is returned.
            int indexForColumnType = IndexForColumnType(importColumnType);
            return inItems.Count() - 1 < indexForColumnType
                       ? defaultValue
                       : indexForColumnType == -1 ? defaultValue : inItems.ElementAt(indexForColumnType);
        }

        int IndexForColumnType(ImportColumnType importColumnType)
        {
            return _importColumns.GetIndexForColumnType(importColumnType);
        }

        public IDisplayItem Create()
        {
            return new NullInputItem();
        }

        public IDisplayItem CreateFromServiceXmlString(string xmlString, string materialCode)
        {
            // A fresh UID is generated rather than read, and a missing Name element throws
            // NullReferenceException.
            XElement xElement = XElement.Parse(xmlString);
            var nullInputItem = new NullInputItem();
            nullInputItem.Name = xElement.Element("Name").Value;
            nullInputItem.UID = Guid.NewGuid().ToString();
            return nullInputItem;
        }

        public IDisplayItem CreateFromXmlString(string xmlString, IDisplayItem parent)
        {
            XElement value = XElement.Parse(xmlString);
            NullInputItem nullInputItem = NewItemFromXmlString(value);
            return nullInputItem;
        }

        /// <summary>
        /// Keeps the UID stored in the XML, so the item keeps its identity; both the UID and Name
        /// elements must exist.
        /// </summary>
        private NullInputItem NewItemFromXmlString(XElement value)
        {
            var nullInputItem = new NullInputItem();
            nullInputItem.UID = value.Element("UID").Value;
            nullInputItem.Name = value.Element("Name").Value;
            return nullInputItem;
        }

        public IDisplayItem CreateLegacyFromXmlString(string xmlString)
        {
            XElement value = XElement.Parse(xmlString);
            NullInputItem nullInputItem = NewItemFromXmlString(value);
            return nullInputItem;
        }

        string NewGuid()
        {
            return Guid.NewGuid().ToString();
        }

        static bool IsNewTypeOfNotSupportedItem(IDisplayItem displayItem)
        {
            return displayItem.InputItemTypeIdentifier.ToLowerInvariant() == LorlaLia.InputItems.NotSupportedItemDetails.InputUniqueKey;
        }

        /// <summary>
        /// Otherwise the item is copied and given a new UID, so the copy is distinct from the
        /// original.
        /// </summary>
        public IDisplayItem CreateNewItemOffExisting(IDisplayItem original)
        {
            if (IsNewTypeOfNotSupportedItem(original)) return Create();
            IDisplayItem newItem = CopyExisting(original);
            newItem.UID = NewGuid();
            return newItem;
        }
    }
}
