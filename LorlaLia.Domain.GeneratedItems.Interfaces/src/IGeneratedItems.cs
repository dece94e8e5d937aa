/*
 * A collection of produced items that can be enumerated, added to one item at a time, and cleared.
 */
using System.Collections.Generic;

namespace LorlaLia.Domain.GeneratedItems.Interfaces
{
    public interface IGeneratedItems : IEnumerable<IGeneratedItem>
    {
        void Clear();
        void Add(IGeneratedItem generatedItem);
    }
}
