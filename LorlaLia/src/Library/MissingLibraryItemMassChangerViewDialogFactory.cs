/*
 * Shows the missing library items dialog and returns its view model once the window has closed, so
 * the caller reads the user's answer from DialogResult.
 */
using System.Collections.Generic;
using LorlaLia.Domain.Library.Interfaces;
using LorlaLia.InputItems.Interfaces;

namespace LorlaLia.Library
{
    public class MissingLibraryItemMassChangerViewDialogFactory : IMissingLibraryItemMassChangerViewDialogFactory
    {
        public MissingLibraryItemMassChangerViewModel Create(IEnumerable<IImportItem> missingLibraryItems, ILibraryItems libraryItems)
        {
            var viewModel = new MissingLibraryItemMassChangerViewModel(missingLibraryItems, libraryItems);
            var view = new MissingLibraryItemMassChangerView { DataContext = viewModel };
            view.ShowDialogModal();
            return viewModel;
        }
    }
}
