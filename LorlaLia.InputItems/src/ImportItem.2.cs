/*
 * Holds one imported row: its raw text, position, split cells, a library item name and the library
 * item matched to it. SetReplacementCommand stores whatever item it receives as its parameter in
 * MatchingLibraryItem, letting a view bind the replacement choice.
 */
#region Using Directives

using System.Collections.Generic;
using Microsoft.Practices.Prism.Commands;
using LorlaLia.InputItems.Interfaces;

#endregion

namespace LorlaLia.InputItems
{
    public class ImportItem : IImportItem
    {
        public ImportItem()
        {
            SetReplacementCommand = new DelegateCommand<IDisplayItem>(OnSetReplacement);
        }

        void OnSetReplacement(IDisplayItem obj)
        {
            MatchingLibraryItem = obj;
        }

        public string LibraryItemName { get; set; }
        public IDisplayItem MatchingLibraryItem { get; set; }
        public int Index { get; set; }
        public string Row { get; set; }
        public IEnumerable<string> Cells { get; set; }
        public DelegateCommand<IDisplayItem> SetReplacementCommand { get; private set; }
    }
}
