/*
 * Backs the panel's advanced-settings dialog, which edits the open panel itself: its notes, group,
 * report tags and import ids.
 */
using LorlaLia.Dialog;
using LorlaLia.Infrastrucutre.Xaml.Interfaces.AutoComplete;
using Microsoft.Practices.Prism.Events;

namespace LorlaLia.InputItems.Plugins.Panel
{
    public class PanelItemAdvancedViewModel : DialogViewModelBase
    {
        public PanelItemAdvancedViewModel(PanelInputItem panelInputItem, IAutoCompleteItems autoCompleteItems, IEventAggregator eventAggregator,
            PanelItemViewModelFactory panelItemViewModelFactory)
        {
            PanelInputItem = panelInputItem;
        }

        public PanelInputItem PanelInputItem { get; private set; }
    }
}
