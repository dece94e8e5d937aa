/*
 * Copies display items to the clipboard as tab-separated rows, one line per item, each written by
 * its plug-in. Every item gets an import id and names itself as parent; a group numbers its
 * children after its own id, so a paste rebuilds the same groups.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using LorlaLia.InputItems.Interfaces;
using LorlaLia.Interfaces.Clipboard;

namespace LorlaLia.ImportExport.Clipboard
{
    public class InputItemsClipboardExport : IInputItemsClipboardExport
    {
        public void Execute(IEnumerable<IDisplayItem> jobItems)
        {
            var text = CreateText(jobItems);
            if (text.Length > 0)
                System.Windows.Clipboard.SetText(text);
        }

        private string CreateText(IEnumerable<IDisplayItem> jobItems)
        {
            var text = new StringBuilder();
            var importId = 1;
            foreach (var item in jobItems)
            {
                text.Append(item.CreateClipboardText(importId, importId)).Append(Environment.NewLine);
                // The ids a group gives its children are passed over, as the CSV export does.
                importId += item.CreateExportItems(importId, importId).Count();
            }
            return text.ToString();
        }
    }
}
