/*
 * Builds the panel-size view model and shows it in a new view that uses it as its DataContext. It
 * then returns that same view model, so the caller can read the user's choices and the dialog
 * result from it once ShowDialogModal returns.
 */
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using LorlaLia.Domain.Job.Interfaces;
using LorlaLia.InputItems.Interfaces;
using LorlaLia.Settings.Interfaces;

namespace LorlaLia.MassAction.ChangeAllMaterials
{
    public class PanelSizeMassChangeDialogFactory : IPanelSizeMassChangeDialogFactory
    {
        private readonly IAvailableInputItemPlugins _availableInputItemPlugins;
        private readonly ISettingsInputItems _settingsInputItems;

        public PanelSizeMassChangeDialogFactory(IAvailableInputItemPlugins availableInputItemPlugins, ISettingsInputItems settingsInputItems)
        {
            _availableInputItemPlugins = availableInputItemPlugins;
            _settingsInputItems = settingsInputItems;
        }

        public PanelSizeMassChangeViewModel Create(IEnumerable<IJobInputItem> allItems, IEnumerable<IJobInputItem> selectedItems, string header)
        {
            var page = new PanelSizeMassChangeViewModel(allItems, selectedItems, _availableInputItemPlugins, _settingsInputItems, header);
            var view = new PanelSizeMassChangeView() { DataContext = page };
            // When a MassChangesSelectionView window is open, the first one is passed to
            // ShowDialogModal; otherwise the dialog is shown without it.
            if (Application.Current.Windows.OfType<MassChangesSelectionView>().Any())
            {
                view.ShowDialogModal(Application.Current.Windows.OfType<MassChangesSelectionView>().First());
            }
            else
            {
                view.ShowDialogModal();
            }
            return page;
        }


    }
}
