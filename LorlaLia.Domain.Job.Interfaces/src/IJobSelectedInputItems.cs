/*
 * Enumerates the selected job input items and reports whether any exist and the selected item's
 * index.
 */
using System.Collections.Generic;
using LorlaLia.InputItems.Interfaces;

namespace LorlaLia.Domain.Job.Interfaces
{
    public interface IJobSelectedInputItems : IEnumerable<IJobInputItem>
    {
        int GetSelectedItemIndex();
        bool HasSelectedItems { get; }
    }
}
