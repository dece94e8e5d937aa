/*
 * Turns the outcome of a panel size mass-change view model into a plain response. The factory
 * builds the view model from the caller's items and header. Show then reads DialogResult: a false
 * result is collapsed into an empty size list with ReplaceAll cleared.
 */
using System.Collections.Generic;
using LorlaLia.InputItems.Interfaces;

namespace LorlaLia.MassAction.ChangeAllMaterials
{
    public class ReplacePanelSizesDialog : IReplacePanelSizesDialog
    {
        private readonly IPanelSizeMassChangeDialogFactory _panelSizeMassChangeDialogFactory;

        public ReplacePanelSizesDialog(IPanelSizeMassChangeDialogFactory panelSizeMassChangeDialogFactory)
        {
            _panelSizeMassChangeDialogFactory = panelSizeMassChangeDialogFactory;
        }

        public ReplacePanelSizesResponse Show(IEnumerable<IJobInputItem> allItems, IEnumerable<IJobInputItem> selectedItems, string header)
        {
            var viewModel = _panelSizeMassChangeDialogFactory.Create(allItems, selectedItems, header);
            // A false DialogResult yields an empty, non-null list and ReplaceAll false, so callers
            // need no null check. Only a true result passes the view model's sizes and its own
            // ReplaceAll flag on.
            return new ReplacePanelSizesResponse
            {
                SizeReplacementWrappers = !viewModel.DialogResult ? new List<ISizeReplacementWrapper>() : viewModel.ReplacementSizes,
                ReplaceAll = viewModel.DialogResult && viewModel.ReplaceAll
            };
        }
    }
}
