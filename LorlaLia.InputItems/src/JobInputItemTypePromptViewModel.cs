/*
 * Lets the user choose which kind of input item to add, either by picking an entry from the list
 * or by pressing a plugin's shortcut key. Either way, the chosen plugin's UniqueKey is stored in
 * SelectedItemType and the dialog is confirmed. The constructor wraps every available plugin in
 * the add-items collection, which the view reads sorted by DisplayIndex. The don't-ask-again flag
 * starts from the settings value and is written back to settings only when an entry is picked from
 * the list, not when a shortcut is used.
 */
using System.Collections.Generic;
using System.Linq;
using LorlaLia.Domain.Job.Interfaces;
using LorlaLia.InputItems.Interfaces;
using LorlaLia.Settings.Interfaces;
using Microsoft.Practices.Prism.Commands;

namespace LorlaLia.InputItems
{
    public class JobInputItemTypePromptViewModel : LorlaLia.Dialog.DialogViewModelBase
    {
        readonly ISettingsInputItems _settingsInputItems;
        IAddItemPrompt _selectedPromptItem;
        readonly IAddItems _addItems;
        readonly List<IJobInputItemDetails> _availableJobInputItemPlugins;
        bool _dontAskAgain;
        /// <summary>
        /// The commands must exist before anything assigns SelectedPromptItem, because its setter
        /// calls SelectCommand.RaiseCanExecuteChanged; the collection from the factory is filled
        /// last.
        /// </summary>
        public JobInputItemTypePromptViewModel(IAvailableInputItemPlugins availableJobInputItemPlugins, ISettingsInputItems settingsInputItems, IAddItemsFactory addItemsFactory)
        {
            _addItems = addItemsFactory.Create();
            _availableJobInputItemPlugins = availableJobInputItemPlugins.InputItemTypes;
            _settingsInputItems = settingsInputItems;
            DontAskAgain = _settingsInputItems.ShowInputItemTypePromptDialogOnAdd;
            CreateProperties();
            CreateCommands();
            AddItems();
        }

        public string SelectedItemType { get; private set; }

        /// <summary>
        /// The list is re-sorted on every read, so a plugin with DisplayIndex 4.0 appears after one
        /// with 1.0 whatever order they were added in.
        /// </summary>
        public IEnumerable<IAddItemPrompt> AddItemPrompts
        {
            get { return _addItems.AvailableItems.OrderBy(c => c.DisplayIndex); }
        }

        public IAddItemPrompt SelectedPromptItem
        {
            get { return _selectedPromptItem; }
            set
            {
                if (_selectedPromptItem == value) return;
                _selectedPromptItem = value;
                SelectCommand.RaiseCanExecuteChanged();
                OnPropertyChanged(() => SelectedPromptItem);
            }
        }

        public bool DontAskAgain
        {
            get { return _dontAskAgain; }
            set
            {
                if (_dontAskAgain == value) return;
                _dontAskAgain = value;
                OnPropertyChanged(() => DontAskAgain);
            }
        }

        private void CreateProperties()
        {
            SelectedItemType = string.Empty;
        }

        public DelegateCommand<object> SelectCommand { get; private set; }
        public DelegateCommand<object> CancelCommand { get; private set; }
        public DelegateCommand<object> InputItemAddCommand { get; private set; }

        private void CreateCommands()
        {
            SelectCommand = new DelegateCommand<object>(SelectCommandExec, p => SelectedPromptItem != null);
            InputItemAddCommand = new DelegateCommand<object>(p => InputItemAddCommandExec(p),
                                                              p => { return true; });
        }

        /// <summary>
        /// The first plugin whose ShortCutKey equals the first character of the parameter's string
        /// form wins. The parameter must be non-null with a non-empty string form, and if no plugin
        /// matches, the dialog stays open and SelectedItemType stays empty.
        /// </summary>
        private void InputItemAddCommandExec(object sender)
        {
            foreach (IJobInputItemDetails component in _availableJobInputItemPlugins)
            {
                if (component.ShortCutKey != sender.ToString()[0]) continue;
                {
                    SelectedItemType = component.UniqueKey;
                    DialogOk();
                    break;
                }
            }
        }

        void AddItems()
        {
            foreach (IJobInputItemDetails component in _availableJobInputItemPlugins)
            {
                _addItems.Add(component);
            }
        }

        /// <summary>
        /// Order matters here: the setting is saved first, then SelectedPromptItem must be non-null
        /// so its UniqueKey can be read, and CloseWindow is set only after DialogOk.
        /// </summary>
        private void SelectCommandExec(object obj)
        {
            UpdateDontAskAgain();
            SetSelectedItemType();
            CancelCommandExecute();
        }

        void SetSelectedItemType()
        {
            SelectedItemType = SelectedPromptItem.JobInputItemDetails.UniqueKey;
            DialogOk();
        }

        private void UpdateDontAskAgain()
        {
            _settingsInputItems.ShowInputItemTypePromptDialogOnAdd = DontAskAgain;
        }

        private void CancelCommandExecute()
        {
            CloseWindow = true;
        }
    }
}
