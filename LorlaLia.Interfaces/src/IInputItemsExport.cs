/*
 * Implementations export a sequence of job input items and return nothing.
 */
using System.Collections.Generic;

using LorlaLia.InputItems.Interfaces;

namespace LorlaLia.Interfaces
{
    public interface IInputItemsExport
    {
        void Export(IEnumerable<IJobInputItem> jobItems);
    }
}
