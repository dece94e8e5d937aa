/*
 * Shows the edging-material window modally, bound to the given view model, and waits until it
 * closes, ignoring the dialog result.
 */
using LorlaLia.Materials.Interfaces;

// ReSharper disable once CheckNamespace
namespace LorlaLia.Materials
{
    public class EdgingMaterialViewDialogFactory
    {
        public void Create(EdgingMaterialViewModel materialViewModel)
        {
            var view = new EdgingMaterialView {DataContext = materialViewModel};

            view.ShowDialog();
        }
    }
}
