using System.Collections.Generic;

namespace LorlaLia.InputItems.Interfaces
{
    public interface IAddItems
    {
        IEnumerable<IAddItemPrompt> AvailableItems { get; }
        void Add(IJobInputItemDetails jobInputItemDetails);
    }
}
