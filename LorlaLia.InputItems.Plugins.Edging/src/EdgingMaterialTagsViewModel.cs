/*
 * Dialog state for editing the material tags of one edging item, built on DialogViewModelBase. It
 * holds the item to edit plus a source of autocomplete suggestions, and exposes a save flag and a
 * close flag that the window can observe.
 */
using System.Collections.Generic;
using System.Linq;
using LorlaLia.Dialog;
using LorlaLia.InfraStructure.Xam.Interfaces.AutoComplete;
using LorlaLia.Infrastrucutre.Xaml.Interfaces.AutoComplete;

namespace LorlaLia.InputItems.Plugins.Edging
{
    public class EdgingMaterialTagsViewModel : DialogViewModelBase
    {
        private readonly EdgingInputItem _generatedEdgingItem;
        private readonly IAutoCompleteItems _autoCompleteItems;
        private bool _closeView;

        public EdgingMaterialTagsViewModel(EdgingInputItem generatedEdgingItem, IAutoCompleteItems autoCompleteItems)
        {
            _autoCompleteItems = autoCompleteItems;
            _generatedEdgingItem = generatedEdgingItem;
        }

        public bool IsSaved { get; set; }

        public EdgingInputItem GeneratedEdgingItem
        {
            get { return _generatedEdgingItem; }
        }

        /// <summary>
        /// The setter raises PropertyChanged on every assignment, even when the value is unchanged,
        /// so setting true again still notifies.
        /// </summary>
        public bool CloseAdvancedSettingsWindow
        {
            get { return _closeView; }
            set
            {
                _closeView = value;
                OnPropertyChanged("CloseAdvancedSettingsWindow");
            }
        }

        /// <summary>
        /// Builds a new list of each suggestion's Data on every read, so it reflects the current
        /// contents of the suggestion source.
        /// </summary>
        public IEnumerable<string> PieceNameAutoCompleteItems
        {
            get { return _autoCompleteItems.Select(c => c.Data).ToList(); }
        }

    }
}
