/*
 * Contract for saving a sequence of display items in one call.
 */
using System.Collections.Generic;
using LorlaLia.InputItems.Interfaces;

namespace LorlaLia.Domain.Job
{
    public interface InputItemsWriter
    {
        void Save(IEnumerable<IDisplayItem> items);
    }
}
