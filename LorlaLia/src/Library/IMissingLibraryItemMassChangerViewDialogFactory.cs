/*
 * Contract that builds the missing library item mass change view model from import items and
 * library items.
 */
using System.Collections.Generic;
using LorlaLia.Domain.Library.Interfaces;
using LorlaLia.InputItems.Interfaces;

namespace LorlaLia.Library
{
	public interface IMissingLibraryItemMassChangerViewDialogFactory
	{
		MissingLibraryItemMassChangerViewModel Create(IEnumerable<IImportItem> missingLibraryItems, ILibraryItems libraryItems);
	}
}
