/*
 * Supplies the fallback input item type: a factory hands out a details object whose keys and name
 * all come from one localized value, and that details object carries an item factory that builds
 * NullInputItem instances. The item factory turns clipboard cells, CSV cells and XML into such
 * items, reading only a name, a quantity or a UID. CSV columns are found through the import column
 * mapping taken from the injected details, while clipboard cells use fixed positions.
 */
#region

using System;
using System.Collections.Generic;
using System.Linq;
using AutoMapper;
using LorlaLia.Domain.Job.Interfaces;
using LorlaLia.InputItems.Interfaces;
using LorlaLia.Languages.Properties;
using LorlaLia.Measurements.Interfaces;
using LorlaLia.Services;
using LorlaLia.Settings.Interfaces;

#endregion

namespace LorlaLia.InputItems
{
    /// <summary>
    /// Each Create call returns a new details object, and all of them share the one injected
    /// IInputItemDetails.
    /// </summary>
    public class NotSupportedInputItemDetailsFactory : INotSupportedInputItemDetailsFactory
    {
        private readonly IInputItemDetails _inputItemDetails;

        public NotSupportedInputItemDetailsFactory(IInputItemDetails itemDetails)
        {
            _inputItemDetails = itemDetails;
        }

        public IJobInputItemDetails Create()
        {
            return new NotSupportedItemDetails(_inputItemDetails);
        }
    }

    public class NotSupportedItemDetails : IJobInputItemDetails
    {
        /// <summary>
        /// Public and writable, so changing it changes UniqueKey, LegacyUniqueKey and Name
        /// together; it starts as the localized None text.
        /// </summary>
        public string InputUniqueKey = Resources.None;

        public NotSupportedItemDetails(IInputItemDetails inputItemDetails)
        {
            // The item factory gets the same details, so its CSV parsing follows that details
            // object's import column layout.
            JobInputItemFactory = new NotSupportedItemFactory(inputItemDetails);
        }

        public string UniqueKey
        {
            get
            {
                return InputUniqueKey;
            }
        }

        public string LegacyUniqueKey
        {
            get
            {
                return InputUniqueKey;
            }
        }

        public string Name
        {
            get
            {
                return InputUniqueKey;
            }
        }

        public string ImagePath
        {
            get
            {
                return "";
            }
        }

        public char ShortCutKey
        {
            get
            {
                return '5';
            }
        }

        public double DisplayIndex
        {
            get
            {
                return 4;
            }
        }

        public IJobInputItemFactory JobInputItemFactory { get; private set; }
        public IInputItemAddSelector ItemAddSelector { get; private set; }
        public IInputItemEditSelector ItemEditSelector { get; set; }
        public IJobInputItemStringSerializer StringSerializer { get; private set; }
        public ITagParser TagParser { get; private set; }
        public ISizeParser SizeParser { get; private set; }

    }

    public class NotSupportedItemFactory : IJobInputItemFactory
    {
        private readonly IImportColumns _importColumns;

        public NotSupportedItemFactory(IInputItemDetails inputItemDetails)
        {
            // The column mapping is read once here, so a later change to the details object's
            // ImportColumns reference is not seen by this factory.
            _importColumns = inputItemDetails.ImportColumns;
        }

        public IDisplayItem CopyExisting(IDisplayItem original)
        {
            // Mapper is AutoMapper's static configuration, so Reset drops every map registered
            // elsewhere before these two are added, and each copy rebuilds them.
            Mapper.Reset();
            Mapper.CreateMap<NullInputItem, NullInputItem>().ConstructUsing((ResolutionContext c) => new NullInputItem());
            Mapper.CreateMap<IJobInputItemOptimizationsDetails, IJobInputItemOptimizationsDetails>();
            // The cast requires original to be a NullInputItem; any other IDisplayItem throws
            // InvalidCastException here.
            var model = Mapper.Map<NullInputItem, NullInputItem>((NullInputItem)original);
            return model;
        }

        public IDisplayItem CreateFromClipboardString(IEnumerable<string> cells)
        {
            var model = (NullInputItem)Create();
            return CreateFromClipboardText(cells, model);
        }

        IDisplayItem CreateFromClipboardText(IEnumerable<string> cells, NullInputItem model)
        {
            // Clipboard cells use fixed positions, the second cell for the name and the fifth for
            // the quantity; for example, three cells set only the name and leave the quantity as
            // Create made it.
            if (cells.Count() >= 2)
                model.Name = LorlaLiaConversion.ToString(cells.ElementAt(1));

            if (cells.Count() >= 5)
                model.Quantity = LorlaLiaConversion.ToInt32(cells.ElementAt(4));

            return model;
        }

        public IDisplayItem CreateFromCsvString(IEnumerable<string> text)
        {
            var model = (NullInputItem)Create();

            // Reuses the sequence when it is already a list, so the Count and ElementAt calls in
            // GetValueOrDefault index it directly instead of enumerating it again.
            IList<string> cells = text as IList<string> ?? text.ToList();
            model.Name = LorlaLiaConversion.ToString(GetValueOrDefault(ImportColumnType.ItemName, cells));
            model.Quantity = LorlaLiaConversion.ToInt32(GetValueOrDefault(ImportColumnType.Quantity, cells));

            return model;
        }

        string GetValueOrDefault(ImportColumnType column, IEnumerable<string> cells, string defaultValue = "")
        {
            var index = GetIndexFor(column);
            // An index past the row's end or -1 (column not mapped) gives the default; for
            // example, index 5 with four cells gives 3 < 5 and returns the empty string, while an
            // empty row with index -1 fails this test and is caught by the -1 check.
            if (cells.Count() - 1 < index) return defaultValue;
            return index == -1 ? defaultValue : cells.ElementAt(index);
        }

        int GetIndexFor(ImportColumnType column)
        {
            return _importColumns.GetIndexForColumnType(column);
        }

        public IDisplayItem Create()
        {
            return new NullInputItem();
        }

        public IDisplayItem CreateFromServiceXmlString(string xmlString,string materialCode)
        {
            // Unlike the other XML paths, this one ignores any stored UID and assigns a fresh
            // GUID; a missing Name element makes Element return null, so reading Value throws.
            var element = System.Xml.Linq.XElement.Parse(xmlString);
            var nullInputItem = new NullInputItem();
            nullInputItem.Name = element.Element("Name").Value;
            nullInputItem.UID = System.Guid.NewGuid().ToString();
            return nullInputItem;
        }

        public IDisplayItem CreateFromXmlString(string xmlString,IDisplayItem parent)
        {
            var element = System.Xml.Linq.XElement.Parse(xmlString);
            var model = CreateFromXElement(element);
            return model;
        }

        /// <summary>
        /// Shared by the current and legacy XML paths, which therefore read the same UID and Name
        /// elements and keep the stored UID.
        /// </summary>
        NullInputItem CreateFromXElement(System.Xml.Linq.XElement xElement)
        {
            var model = new NullInputItem();
            model.UID = xElement.Element("UID").Value;
            model.Name = xElement.Element("Name").Value;
            return model;
        }

        public IDisplayItem CreateLegacyFromXmlString(string xmlString)
        {
            var element = System.Xml.Linq.XElement.Parse(xmlString);
            var model = CreateFromXElement(element);
            return model;
        }

        string GetNewUID()
        {
            return Guid.NewGuid().ToString();
        }

        /// <summary>
        /// Compares the item's type identifier case-insensitively with "n"; a null identifier
        /// throws.
        /// </summary>
        static bool ObjectIsNotSupported(IDisplayItem original)
        {
            return original.InputItemTypeIdentifier.ToLowerInvariant() == "n";
        }

        public IDisplayItem CreateNewItemOffExisting(IDisplayItem original)
        {
            // Items with that identifier get a blank item instead of a copy; others are copied
            // through AutoMapper and given a new GUID so the copy does not share the original's
            // UID.
            if (ObjectIsNotSupported(original)) return Create();

            var result = CopyExisting(original);
            result.UID = GetNewUID();
            return result;
        }
    }
}
