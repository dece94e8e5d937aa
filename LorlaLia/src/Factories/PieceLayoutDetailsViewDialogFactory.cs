/*
 * Shows the piece layout details window for an input item and returns its view model once the
 * window has closed.
 */
using LorlaLia.InputItems;
using LorlaLia.InputItems.Interfaces;

namespace LorlaLia.Factories
{
    public class PieceLayoutDetailsViewDialogFactory : IPieceLayoutDetailsViewDialogFactory
    {
        public PieceLayoutDetailsViewModel Create(IJobInputItem selectedInputItem)
        {
            var viewModel = new PieceLayoutDetailsViewModel(selectedInputItem);
            var view = new PieceLayoutDetailsView { DataContext = viewModel };
            view.ShowDialogModal();
            return viewModel;
        }
    }
}
