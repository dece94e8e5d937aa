/*
 * Backs the material-tag dialog: it holds the panel being edited and turns the injected
 * auto-complete entries into plain strings for name suggestions.
 */
using System.Collections.Generic;
using System.Linq;
using LorlaLia.InfraStructure.Xam.Interfaces.AutoComplete;
using LorlaLia.Infrastrucutre.Xaml.Interfaces.AutoComplete;
using LorlaLia.Dialog;

namespace LorlaLia.InputItems.Plugins.Panel
{
    public class PanelMaterialTagsViewModel : DialogViewModelBase
    {
        private readonly PanelInputItem _panelInputItem;
        private readonly IAutoCompleteItems _autoCompleteItems;

        public PanelMaterialTagsViewModel(PanelInputItem panelInputItem, IAutoCompleteItems autoCompleteItems)
        {
            _panelInputItem = panelInputItem;
            _autoCompleteItems = autoCompleteItems;
        }

        public PanelInputItem PanelInputItem
        {
            get { return _panelInputItem; }
        }

        /// <summary>
        /// A new list is built from each entry's Data on every read, so a binding gets a snapshot
        /// of the suggestions as they stand at that moment.
        /// </summary>
        public IEnumerable<string> PieceNameAutoCompleteItems
        {
            get
            {
                return new List<string>(_autoCompleteItems.Select(c => c.Data));
            }
        }
    }
}
