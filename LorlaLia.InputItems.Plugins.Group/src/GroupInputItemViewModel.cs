using System;
using System.Collections.Generic;
using System.Linq;
using LorlaLia.InfraStructure.Xaml;
using LorlaLia.Infrastrucutre.Xaml.Interfaces.AutoComplete;
using Microsoft.Practices.Prism.Commands;

namespace LorlaLia.InputItems.Plugins.Group {
    /// <summary>
    /// Provides bindable properties and functions for a <see cref="GroupInputItem"/>.
    /// </summary>
    public class GroupInputItemViewModel : ViewModelBase {
        /// <summary>
        /// The copy made by the factory, so edits stay off the caller's item until it reads
        /// IsSaved.
        /// </summary>
        private readonly GroupInputItem _generatedGroupInputItem;
        private readonly IAutoCompleteItems _autoCompleteItems;

        /// <summary>
        /// Saves the dialog for this piece.
        /// </summary>
        public DelegateCommand<Object> SaveCommand { get; private set; }

        /// <summary>
        /// Cancels the dialog for this piece.
        /// </summary>
        public DelegateCommand<Object> CancelCommand { get; private set; }

        /// <summary>
        /// Initiates material changing.
        /// </summary>
        public DelegateCommand<Object> ChangeMaterialCommand { get; private set; }

        /// <summary>
        /// Displays the Advanced settings of this piece.
        /// </summary>
        public DelegateCommand<Object> ShowPieceAdvancedSettingsCommand { get; private set; }

        /// <summary>
        /// Removes the current input item from the name auto complete list.
        /// </summary>
        public DelegateCommand<Object> RemoveAutoCompleteCommand { get; private set; }

        /// <summary>
        /// Sets the focus to the element after the caller element.
        /// </summary>
        public DelegateCommand<Object> FocusNextElementCommand { get; private set; }

        /// <summary>
        /// Initializes a new instance of <see cref="GroupInputItemViewModel"/>
        /// </summary>
        /// <param name="generatedGroupInputItem"></param>
        /// <param name="autoCompleteItems">AutoCompleteItems that supply the suggestions for this piece's name.</param>
        public GroupInputItemViewModel(GroupInputItem generatedGroupInputItem, IAutoCompleteItems autoCompleteItems) {
            _generatedGroupInputItem = generatedGroupInputItem;
            _autoCompleteItems = autoCompleteItems;
            // Only Save, Cancel and FocusNextElement are created here; the other command
            // properties stay null.
            SaveCommand = new DelegateCommand<Object>(SaveCommandMethod, o => true);
            CancelCommand = new DelegateCommand<Object>(CancelCommandMethod, o => true);
            // FocusNextElement lives in ViewModelBase; it is bound so a key press can move focus
            // to the next field.
            FocusNextElementCommand = new DelegateCommand<Object>(FocusNextElement, o => true);
        }

        /// <summary>
        /// Gets the encapsulated group input item.
        /// </summary>
        public GroupInputItem GroupInputItem {
            get { return _generatedGroupInputItem; }
        }

        /// <summary>
        /// Gets the auto complete items for the piece name.
        /// </summary>
        public IEnumerable<String> PieceNameAutoCompleteItems {
            // A new list is built on each read, so the view gets a snapshot of the suggestions at
            // that moment.
            get { return new List<String>(_autoCompleteItems.Select(x => x.Data)); }
        }

        /// <summary>
        /// Gets whether the user has saved this this piece's dialog and its associated data.
        /// </summary>
        public Boolean IsSaved { get; private set; }

        /// <summary>
        /// Confirms the changes.
        /// </summary>
        private void SaveCommandMethod() {
            // Set before closing so the caller sees true once the modal dialog returns.
            IsSaved = true;
            this.CloseWindow = true;
        }

        /// <summary>
        /// Saves the changes.
        /// </summary>
        /// <param name="obj"></param>
        private void SaveCommandMethod(Object obj) {
            SaveCommandMethod();
        }

        /// <summary>
        /// Cancels the model changes.
        /// </summary>
        private void CancelCommandMethod() {
            // IsSaved stays false, which tells the caller to discard the copy.
            this.CloseWindow = true;
        }

        /// <summary>
        /// Cancels the changes.
        /// </summary>
        /// <param name="obj"></param>
        private void CancelCommandMethod(Object obj) {
            CancelCommandMethod();
        }
    }
}
