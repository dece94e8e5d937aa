/*
 * Declares a collection that accepts display items one at a time and exposes both display items
 * and job input items as read-only sequences.
 */
using System.Collections.Generic;

using LorlaLia.InputItems.Interfaces;

namespace LorlaLia.Interfaces.Clipboard
{
    public interface IInputItemData
    {
        void Add(IDisplayItem jobInputItem);

        IEnumerable<IDisplayItem> Items { get; }

        IEnumerable<IJobInputItem> JobItems { get; }
    }
}
