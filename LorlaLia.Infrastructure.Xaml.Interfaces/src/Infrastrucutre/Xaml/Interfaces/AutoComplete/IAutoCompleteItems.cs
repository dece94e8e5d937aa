/*
 * Enumerable set of autocomplete entries, added from plain text and removed by string key; Load
 * and Save take no arguments, so the storage they use belongs to the implementation.
 */
namespace LorlaLia.Infrastrucutre.Xaml.Interfaces.AutoComplete
{
    using System.Collections.Generic;
    using InfraStructure.Xam.Interfaces.AutoComplete;

    public interface IAutoCompleteItems : IEnumerable<IAutoCompleteItem>
    {
        void Add(string data);

        void Load();

        void Save();

        void Remove(string key);
    }
}
