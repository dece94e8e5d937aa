/*
 * Makes the view model for choosing an input item type and binds it as the DataContext of a new
 * prompt window. It then shows that window with ShowDialogModal and returns the view model to the
 * caller.
 */
using LorlaLia.Domain.Job.Interfaces;
using LorlaLia.InputItems.Annotations;
using LorlaLia.Settings.Interfaces;

namespace LorlaLia.InputItems
{
    [UsedImplicitly]
    public class JobInputItemTypePromptViewDialogFactory
    {
        private readonly IAvailableInputItemPlugins _availableJobInputItemPlugins;
        private readonly ISettingsInputItems _settingsInputItems;
        private readonly AddItemsFactory _addItemsFactory;

        public JobInputItemTypePromptViewDialogFactory(IAvailableInputItemPlugins availableJobInputItemPlugins, ISettingsInputItems settingsInputItems, AddItemsFactory addItemsFactory)
        {
            _availableJobInputItemPlugins = availableJobInputItemPlugins;
            _settingsInputItems = settingsInputItems;
            _addItemsFactory = addItemsFactory;
        }

        public JobInputItemTypePromptViewModel Create()
        {
            // A new view model and window are made on each call, so no selection carries over from
            // one prompt to the next.
            var result = new JobInputItemTypePromptViewModel(_availableJobInputItemPlugins, _settingsInputItems, _addItemsFactory);
            var view = new JobInputItemTypePromptView {DataContext = result};
            view.ShowDialogModal();

            return result;
        }
    }
}
