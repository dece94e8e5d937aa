/*
 * Shows the edging defaults dialog. Each ShowDialog builds a new view model from the panel-item
 * settings, which hold the edging defaults, and binds it to a new EdgingItemDefaultsView; the view
 * model writes the values back when the user selects.
 */
using LorlaLia.Presentation.Settings.Interfaces;
using LorlaLia.Settings.Interfaces;

namespace LorlaLia.Presentation.Settings
{
    public class EdgingItemDefaultsViewModelFactory : IEdgingItemDefaultsViewModelFactory
    {
        private readonly IInputItemPanelSettings _inputItemPanelSettings;

        public EdgingItemDefaultsViewModelFactory(IInputItemPanelSettings inputItemPanelSettings)
        {
            _inputItemPanelSettings = inputItemPanelSettings;
        }

        public void ShowDialog()
        {
            var viewModel = new EdgingItemDefaultsViewModel(_inputItemPanelSettings);
            var view = new EdgingItemDefaultsView { DataContext = viewModel };
            view.ShowDialogModal();
        }
    }
}
