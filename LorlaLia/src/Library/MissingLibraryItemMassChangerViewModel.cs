/*
 * Backs the dialog shown when imported rows name library items that the library lacks: for each such
 * row the user picks a library item to use instead, then confirms or cancels the import.
 */
using System.Collections.Generic;
using System.Linq;
using LorlaLia.Dialog;
using LorlaLia.Domain.Library.Interfaces;
using LorlaLia.InputItems.Interfaces;
using Microsoft.Practices.Prism.Commands;

namespace LorlaLia.Library
{
    public class MissingLibraryItemMassChangerViewModel : DialogViewModelBase
    {
        public MissingLibraryItemMassChangerViewModel(IEnumerable<IImportItem> missingLibraryItems, ILibraryItems libraryItems)
        {
            MissingLibraryItems = missingLibraryItems.ToList();
            LibraryDisplayItems = libraryItems.Where(l => !l.IsAddItemPrompt).Select(l => l.DisplayItem).ToList();
            UpdateCommand = new DelegateCommand<object>(x => DialogOk(), x => true);
            CancelCommand = new DelegateCommand<object>(x => DialogCancel(), x => true);
        }

        public IList<IImportItem> MissingLibraryItems { get; private set; }

        public IList<IDisplayItem> LibraryDisplayItems { get; private set; }

        public DelegateCommand<object> UpdateCommand { get; private set; }

        public DelegateCommand<object> CancelCommand { get; private set; }
    }
}
