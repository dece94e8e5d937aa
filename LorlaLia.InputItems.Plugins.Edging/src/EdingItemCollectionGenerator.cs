/*
 * Builds one CSV export row for an edging item as a list of 34 values in the same column order as
 * the clipboard text. The edging key, name, length, quantity, notes, material name, four notes,
 * group, report tags, index, parent id and material tag are filled in; the other columns are empty
 * strings. Report tags are the only field this class wraps in quote characters itself.
 */
using System.Collections.Generic;
using LorlaLia.Settings.Interfaces;

namespace LorlaLia.InputItems.Plugins.Edging
{
    public class EdingItemCollectionGenerator
    {
        private readonly EdgingInputItem _inputItem;
        private readonly ISettingsCsv _settingsCsv;

        public EdingItemCollectionGenerator(EdgingInputItem inputItem, ISettingsCsv settingsCsv)
        {
            _inputItem = inputItem;
            _settingsCsv = settingsCsv;
        }

        /// <summary>
        /// index and parentId go into the list as boxed ints, while the other entries are strings.
        /// </summary>
        public IEnumerable<object> Create(int index, int parentId)
        {
            // Only whether QuoteChar is empty is checked, not its value: when QuoteChar is set and
            // ExportIncludeQuoteFields is true, tags "a,b" become 'a,b'; otherwise they become
            // "a,b" in double quotes.
            char delimiter = !string.IsNullOrEmpty(_settingsCsv.QuoteChar) && _settingsCsv.ExportIncludeQuoteFields ? '\'' : '\"';

            // Null properties stay null in the list, but null ReportTags still yields two
            // delimiter characters, because concatenation treats null as empty.
            var collection = new List<object>
                                       {
                                           EdgingInputItemDetails.InputUniqueKey,
                                           _inputItem.Name,
                                           _inputItem.LengthString,
                                           "", // Width
                                           _inputItem.Quantity.ToString(),
                                           _inputItem.Notes,
                                           "", // Thickness
                                           _inputItem.MaterialName,
                                           "", // Core
                                           "", // Face
                                           "", // Edge
                                           "", // Back
                                           "", // Alt
                                           _inputItem.Note1,
                                           _inputItem.Note2,
                                           _inputItem.Note3,
                                           _inputItem.Note4,
                                           _inputItem.Group,
                                           delimiter + _inputItem.ReportTags + delimiter,
                                           index,
                                           parentId,
                                           "",
                                           "",
                                           "",
                                           "",
                                           "",
                                           "",
                                           "",
                                           "",
                                           "",
                                           _inputItem.MaterialTag,
                                           "",
                                           "",
                                           "",
                                           "",
                                        };
            return collection;
        }
    }
}
