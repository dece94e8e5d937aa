/*
 * Builds the column values of one hardware item's CSV export row as a list of 35 objects. It
 * follows the clipboard row's order, but the first column is empty, the material name comes from
 * the item's own MaterialName, and there are extra empty columns around the material tag.
 */
using System.Collections.Generic;
using LorlaLia.Settings.Interfaces;

namespace LorlaLia.InputItems.Plugins.Hardware
{
    public class HardwareItemCollectionGenerator
    {
        private readonly HardwareInputItem _inputItem;
        private readonly ISettingsCsv _settingsCsv;

        public HardwareItemCollectionGenerator(HardwareInputItem inputItem,ISettingsCsv settingsCsv)
        {
            _inputItem = inputItem;
            _settingsCsv = settingsCsv;
        }

        public IEnumerable<object> Create(int index,int parentId)
        {
            // Report tags are wrapped in single quotes when a QuoteChar is set and
            // ExportIncludeQuoteFields is true, and in double quotes otherwise. For example, tags
            // a,b become 'a,b' or "a,b".
            var encapsulationChar = !string.IsNullOrEmpty(_settingsCsv.QuoteChar) && _settingsCsv.ExportIncludeQuoteFields ? '\'' : '"';

           var items = new List<object>();

            items.Add("");
            items.Add(_inputItem.Name);
            items.Add("");
            items.Add("");
            items.Add(_inputItem.Quantity.ToString());
            items.Add(_inputItem.Notes);
            items.Add("");
            items.Add(_inputItem.MaterialName);
            items.Add("");
            items.Add("");
            items.Add("");
            items.Add("");
            items.Add("");

            items.Add(_inputItem.Note1);
            items.Add(_inputItem.Note2);
            items.Add(_inputItem.Note3);
            items.Add(_inputItem.Note4);
            items.Add(_inputItem.Group);
            items.Add(encapsulationChar + _inputItem.ReportTags + encapsulationChar);
            // The index and parent id are added as boxed ints, not strings.
            items.Add(index);
            items.Add(parentId);
            items.Add("");
            items.Add("");
            items.Add("");
            items.Add("");
            items.Add("");
            items.Add("");
            items.Add("");
            items.Add("");
            items.Add("");
            items.Add(_inputItem.MaterialTag);

            items.Add("");
            items.Add("");
            items.Add("");
            items.Add("");

            return items;
        }
    }
}
