/*
 * Generated-item collection filled through Clear and Add; its GetEnumerator method lets foreach
 * run over it without it implementing IEnumerable.
 */
using System.Collections.Generic;
using LorlaLia.Domain.GeneratedItems.Interfaces;

namespace LorlaLia.Domain.Job.Interfaces
{
    public interface IJobGeneratedMaterialItems
    {
        void Clear();
        void Add(IGeneratedItem generatedItem);
        IEnumerator<IGeneratedItem> GetEnumerator();
        IEnumerable<IGeneratedItem> GetGeneratedMaterialItems();
    }
}
