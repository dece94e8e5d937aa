/*
 * Holds one imported row: its raw text, its split cells, its position and the library item name it
 * refers to, plus a command the view binds to so the user can pick which library item replaces the
 * match.
 */
using System.Collections.Generic;
using LorlaLia.InputItems.Interfaces;
using Microsoft.Practices.Prism.Commands;

namespace LorlaLia.InputItems
{
    public class ImportItem : IImportItem
    {
        public ImportItem()
        {
            SetReplacementCommand = new DelegateCommand<IDisplayItem>(SetReplacement);            
        }

        public string LibraryItemName { get; set; }
        public IDisplayItem MatchingLibraryItem { get; set; }
        public int Index { get; set; }
        public string Row { get; set; }
        public IEnumerable<string> Cells { get; set; }
        public DelegateCommand<IDisplayItem> SetReplacementCommand { get; private set; }
                
        void SetReplacement(IDisplayItem libraryItem)
        {
            MatchingLibraryItem = libraryItem;
        }
    }
}
