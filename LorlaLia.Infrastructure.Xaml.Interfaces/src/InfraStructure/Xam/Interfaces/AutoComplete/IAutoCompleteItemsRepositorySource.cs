/*
 * Storage for autocomplete entries: Load returns stored entries, and Save receives the whole
 * sequence to keep.
 */
using System.Collections.Generic;

namespace LorlaLia.InfraStructure.Xam.Interfaces.AutoComplete
{
    public interface IAutoCompleteItemsRepositorySource
    {
        IEnumerable<IAutoCompleteItem> Load();

        void Save(IEnumerable<IAutoCompleteItem> autoCompletes);
    }
}
