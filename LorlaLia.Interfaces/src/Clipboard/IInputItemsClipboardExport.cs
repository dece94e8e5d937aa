/*
 * Implementations export a sequence of display items and return nothing.
 */
using System.Collections.Generic;

using LorlaLia.InputItems.Interfaces;

namespace LorlaLia.Interfaces.Clipboard
{
    public interface IInputItemsClipboardExport
    {
        void Execute(IEnumerable<IDisplayItem> jobItems);
    }
}
