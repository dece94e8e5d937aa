/*
 * Turns a panel input item into a single-element list of size replacements whose numeric length
 * and width start as the panel's current Height and Width.
 */
using System.Collections.Generic;
using LorlaLia.InputItems.Interfaces;

namespace LorlaLia.InputItems.Plugins.Panel
{
   public  class PanelSizeParser  : IPanelSizeParser

    {
        public IEnumerable<ISizeReplacementWrapper> GetReplacementWrapper(IJobInputItem item)
        {
            var panelSize=new List<ISizeReplacementWrapper>();
            // A null item casts to null and gives an empty list, while any item that is not a
            // PanelInputItem makes this cast throw before the check is reached.
            var inputPanel = (PanelInputItem) item;
            if(inputPanel==null)return panelSize;
            var panelSizeWrapper=new PanelSizeWrapper(inputPanel);
            var replacement = new SizeReplacementWrapper(panelSizeWrapper,
                                                                     inputPanel.Height, inputPanel.Width);
            panelSize.Add(replacement);
            return panelSize;
        }
    }
}
