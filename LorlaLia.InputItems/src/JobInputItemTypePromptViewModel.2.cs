/*
 * Drives the dialog in which the user picks which kind of input item to add, ending with
 * SelectedItemType holding the chosen type's unique key. The constructor loads the available input
 * item types, offers each one as an add prompt, and seeds DontAskAgain from the stored prompt
 * setting. A choice comes either from the selected prompt through SelectCommand, which also writes
 * DontAskAgain back to settings, or from a shortcut character through InputItemAddCommand; both
 * set SelectedItemType before calling DialogOk.
 */
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.ViewModel;
using LorlaLia.Dialog;
using LorlaLia.Domain.Job.Interfaces;
using LorlaLia.Domain.Materials.Interfaces;
using LorlaLia.InputItems.Interfaces;
using LorlaLia.Settings.Interfaces;

namespace LorlaLia.InputItems
{
    [SuppressMessage("Microsoft.Maintainability", "CA1506:AvoidExcessiveClassCoupling", Justification = ".")]
    public class JobInputItemTypePromptViewModel : DialogViewModelBase
    {
        private readonly ISettingsInputItems _settingsInputItems;
        private IAddItemPrompt _selectedPromptItem;
        private readonly IAddItems _addItems;
        readonly List<IJobInputItemDetails> _inputItems;
        private bool _dontAskAgain;

        public JobInputItemTypePromptViewModel(IAvailableInputItemPlugins availableJobInputItemPlugins, ISettingsInputItems settingsInputItems, IAddItemsFactory addItemsFactory)
        {
            _addItems = addItemsFactory.Create();
            _inputItems = availableJobInputItemPlugins.InputItemTypes;
            _settingsInputItems = settingsInputItems;
            DontAskAgain = _settingsInputItems.ShowInputItemTypePromptDialogOnAdd;
            InitSelectedItemType();
            InitSelectCommand();
            FillAddItems();
        }

        public string SelectedItemType { get; private set; }

        /// <summary>
        /// Sorted by DisplayIndex on every read, so the view sees prompts in that order whatever
        /// order they were added in.
        /// </summary>
        public IEnumerable<IAddItemPrompt> AddItemPrompts { get { return _addItems.AvailableItems.OrderBy(c => c.DisplayIndex); } }

        public IAddItemPrompt SelectedPromptItem
        {
            get
            {
                return _selectedPromptItem;
            }
            set
            {
                // Unchanged values are skipped; otherwise SelectCommand's enabled state is
                // refreshed, which needs SelectCommand to exist already, so this setter must not
                // run before InitSelectCommand.
                if (_selectedPromptItem == value) return;

                _selectedPromptItem = value;
                SelectCommand.RaiseCanExecuteChanged();
                OnPropertyChanged("SelectedPromptItem");
            }
        }

        public bool DontAskAgain
        {
            get
            {
                return _dontAskAgain;
            }
            set
            {
                if (_dontAskAgain == value) return;

                _dontAskAgain = value;
                OnPropertyChanged("DontAskAgain");
            }
        }

        public DelegateCommand<object> SelectCommand { get; private set; }
        public DelegateCommand<object> CancelCommand { get; private set; }

        public DelegateCommand<object> InputItemAddCommand { get; private set; }

        void InitSelectedItemType()
        {
            SelectedItemType = string.Empty;
        }

        void InitSelectCommand()
        {
            // Enabled only while a prompt is selected, so OnItemTypeSelected can read
            // SelectedPromptItem without a null check.
            SelectCommand = new DelegateCommand<object>(c => OnSelectActions(), c => SelectedPromptItem != null);
            InputItemAddCommand = new DelegateCommand<object>(OnInputItemAdd, c => true);
        }

        void OnInputItemAdd(object c)
        {
            foreach (var t in _inputItems)
            {
                // Only the parameter's first character is compared, so the parameter must be
                // non-null and non-empty; the first matching type wins, and a key with no match
                // leaves the dialog open.
                if (t.ShortCutKey == c.ToString()[0])
                {
                    SelectedItemType = t.UniqueKey;
                    DialogOk();
                    break;
                }
            }
        }

        void FillAddItems()
        {
            foreach (var inputItem in _inputItems)
            {
                _addItems.Add(inputItem);
            }
        }

        void OnSelectActions(object c=null)
        {
            // Settings are saved first, then the key is set before DialogOk so the result is ready
            // when the dialog reports OK, and CloseWindow is raised last.
            SaveInSettings();
            OnItemTypeSelected();
            OnCancel();
        }

        void OnItemTypeSelected()
        {
            SelectedItemType = SelectedPromptItem.JobInputItemDetails.UniqueKey;
            DialogOk();
        }

        void SaveInSettings()
        {
            _settingsInputItems.ShowInputItemTypePromptDialogOnAdd = DontAskAgain;
        }

        void OnCancel()
        {
            CloseWindow = true;
        }
    }
}
