/*
 * Shows the library's items, leaving out add-item prompt entries, as a name-sorted list filtered
 * by FilterText, and keeps the chosen item selected across each rebuild by matching its UID.
 * Typing restarts a 500 ms timer, so filtering runs once after the user pauses, not on every
 * keystroke. Edit, duplicate and remove are enabled only while an item is selected. Each of these,
 * and import, changes the library through the injected services and then calls RefreshLibraryItems
 * to rebuild the filtered list. Export only starts a backup and leaves the list as it is.
 */
using System;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows.Threading;
using LorlaLia.Domain.Library.Interfaces;
using LorlaLia.Dialog.Interfaces;
using LorlaLia.Infrastructure.Interfaces;
using LorlaLia.InfraStructure.Xaml;
using LorlaLia.InputItems;
using LorlaLia.InputItems.Interfaces;
using Microsoft.Practices.Prism;
using Microsoft.Practices.Prism.Commands;

namespace LorlaLia.Domain.Library
{
    public class LibraryManagerViewModel : ViewModelBase
    {
        private bool _keyboardFocusOnList;
        private ILibraryItem _SelectedLibraryItem;
        private readonly ILibraryItems _libraryItems;
        private readonly IPromptDialog _promptDialog;
        private readonly ILibraryItemFactory _libraryItemFactory;
        private readonly InputItemEditSelectorFactory _inputItemEditSelectorFactory;
        private DispatcherTimer _filterTimer;
        private bool _isFiltering;
        private ILibraryItems _filteredLibraryItems;
        private string _filterText = "";
        private bool _isBusy;
        private readonly ILibraryBackupService _backupService;
        private readonly ILibraryRestoreService _libraryRestoreService;
        private readonly ILorlaLiaEnvironment _lorlaLiaEnvironment;

        public LibraryManagerViewModel(ILibraryItems libraryItems, IPromptDialog promptDialog,
            ILibraryItemFactory libraryItemFactory,
            InputItemEditSelectorFactory inputItemEditSelectorFactory,
            ILorlaLiaEnvironment lorlaLiaEnvironment,
            ILibraryBackupService backupService,  ILibraryRestoreService restoreService)
        {
            _lorlaLiaEnvironment = lorlaLiaEnvironment;
            _libraryRestoreService = restoreService;
            _backupService = backupService;
            _libraryItems = libraryItems;
            _promptDialog = promptDialog;
            _libraryItemFactory = libraryItemFactory;
            _inputItemEditSelectorFactory = inputItemEditSelectorFactory;
            _libraryRestoreService = restoreService;
            // The commands must exist before InitViewModel runs, because changing the selection
            // raises CanExecuteChanged on all three of them.
            EditCommand = new DelegateCommand<object>((p) => ExecuteEditCommand(), (p) => CanExecuteEditCommand());
            DuplicateCommand = new DelegateCommand<object>((p) => ExecuteDuplicateCommand(), (p) => CanExecuteDuplicateCommand());
            RemoveCommand = new DelegateCommand<object>((p) => ExecuteRemoveCommand(), (p) => CanExecuteRemoveCommand());
            ImportLibraryCommand = new DelegateCommand<object>((p) => ImportLibrary(), (p) => true);
            ExportLibraryCommand = new DelegateCommand<object>((p) => ExportLibrary(), (p) => true);
            // InitViewModel creates the filter timer, so FilterText cannot be set before this call
            // without a null reference.
            InitViewModel();
        }

        private void InitViewModel()
        {
            // Filter clears and refills this one collection each time, so views bound to
            // FilteredLibraryItems keep the same instance.
            _filteredLibraryItems = new LibraryItems(_lorlaLiaEnvironment);
            _filterTimer = new DispatcherTimer
            {
                Interval = TimeSpan.FromMilliseconds(500)
            };
            // Stopping on the first tick makes the timer fire only once per burst of typing;
            // FilterText starts it again on the next change.
            _filterTimer.Tick += (s, e) =>
            {
                _filterTimer.Stop();
                Filter();
            };
            // The initial call fills the list with every item straight away, since the empty
            // FilterText matches every name.
            Filter();
        }

        private void Filter()
        {
            BeforeFilter();
            // Setting SelectedLibraryItem below raises change notifications that can lead back
            // into Filter; a nested call returns here, and the outer call sets IsBusy back to
            // false when it finishes.
            if (_isFiltering) return;
            _isFiltering = true;
            var selectedItem = SelectedLibraryItem;
            // Matching is case-insensitive and by substring, so the filter "ab" matches both
            // "Tabs" and "AB plate", which are then sorted by name.
            var nextItems = LibraryItems.Where(c => c.DisplayItem.Name.ToLower().Contains(FilterText.ToLower()))
                .OrderBy(p => p.DisplayItem.Name);
            FilteredLibraryItems.Clear();
            FilteredLibraryItems.Items.AddRange(nextItems);
            // If the previously selected item's UID is not in the new list, FirstOrDefault returns
            // null and the selection is cleared, which also disables the item commands.
            if (selectedItem != null)
            {
                SelectedLibraryItem = FilteredLibraryItems.FirstOrDefault(p => (p.UID == selectedItem.UID));
            }
            _isFiltering = false;
            OnPropertyChanged("FilteredLibraryItems");
            AfterFilter();
        }

        private void AfterFilter()
        {
            IsBusy = false;
        }

        private void BeforeFilter()
        {
            IsBusy = true;
        }

        public DelegateCommand<object> RemoveCommand { get; private set; }
        public DelegateCommand<object> EditCommand { get; private set; }
        public DelegateCommand<object> DuplicateCommand { get; private set; }
        public DelegateCommand<object> ImportLibraryCommand { get; private set; }
        public DelegateCommand<object> ExportLibraryCommand { get; private set; }


        public ILibraryItems FilteredLibraryItems
        {
            get { return _filteredLibraryItems; }
            set
            {
                _filteredLibraryItems = value;
                OnPropertyChanged("FilteredLibraryItems");
            }
        }

        public bool KeyboardFocusOnList
        {
            get { return _keyboardFocusOnList; }
            private set
            {
                _keyboardFocusOnList = value;
                OnPropertyChanged("KeyboardFocusOnList");
            }
        }
        public string FilterText {
            get { return _filterText; }
            set
            {
                // Stopping and then starting restarts the 500 ms countdown. If "abc" is typed
                // quickly, only one filter runs, 500 ms after the "c".
                _filterTimer.Stop();
                _filterText = value;
                OnPropertyChanged("FilterText");
                _filterTimer.Start();
            }
        }

        public bool IsBusy
        {
            get { return _isBusy; }
            set
            {
                _isBusy = value;
                OnPropertyChanged("IsBusy");
            }
        }

        public ILibraryItem SelectedLibraryItem
        {
            get { return _SelectedLibraryItem; }
            set
            {
                // Notifications and CanExecuteChanged are raised only on a real change, so setting
                // the same item again during filtering triggers nothing.
                if (value != _SelectedLibraryItem)
                {
                    _SelectedLibraryItem = value;
                    OnPropertyChanged("SelectedLibraryItem");
                    RemoveCommand.RaiseCanExecuteChanged();
                    EditCommand.RaiseCanExecuteChanged();
                    DuplicateCommand.RaiseCanExecuteChanged();
                }
            }
        }

        public ObservableCollection<ILibraryItem> LibraryItems
        {
            // Each read builds a new snapshot of the backing items, so adding to or clearing the
            // returned collection does not change the library itself.
            get
            {
                var result = new ObservableCollection<ILibraryItem>();
                result.AddRange( _libraryItems.Where(p => !p.IsAddItemPrompt));
           
                return result;
            }
        }

        private void ImportLibrary()
        {
            // The restore replaces the library contents, so the filtered list has to be rebuilt
            // afterwards.
            _libraryRestoreService.Restore();
            RefreshLibraryItems();
        }

        private void ExportLibrary()
        {
            _backupService.Backup();
           
        }

        private bool CanExecuteDuplicateCommand()
        {
            return SelectedLibraryItem != null;
        }

        private void ExecuteDuplicateCommand()
        {
          // The factory adds a copy of the selected item to the library, and the refresh then
          // makes the new entry visible if it matches the current filter.
          _libraryItemFactory
                        .AddToLibrary(SelectedLibraryItem);
            RefreshLibraryItems();
        }

        private bool CanExecuteEditCommand()
        {
            return SelectedLibraryItem != null;
        }

        private void ExecuteEditCommand()
        {
            // The editor is chosen by the item's input type identifier, so each kind of item gets
            // its own edit UI.
            var inputitemEditSelector = _inputItemEditSelectorFactory.CreateEdit(SelectedLibraryItem.DisplayItem.InputItemTypeIdentifier);

            var result = inputitemEditSelector.EditItem(SelectedLibraryItem.DisplayItem);
            // Reusing the selected item's UID lets Filter find the edited item again and keep it
            // selected after the refresh.
            var newItem = _libraryItemFactory.Create(result.Item, SelectedLibraryItem.UID);
            _libraryItemFactory.UpdateLibraryItem(newItem, SelectedLibraryItem);
            RefreshLibraryItems();
        }

        /// <summary>
        /// Filter reads LibraryItems afresh, so it picks up items that were added, changed or
        /// deleted through the factory.
        /// </summary>
        private void RefreshLibraryItems()
        {
            Filter();
            OnPropertyChanged("LibraryItems");
        }


        private bool CanExecuteRemoveCommand()
        {
            return SelectedLibraryItem != null;
        }

        private void ExecuteRemoveCommand()
        {
            // The deletion is the action passed to the yes/no prompt; nothing is removed in this
            // method itself.
            _promptDialog.PromptYesNo(string.Format(Languages.Properties.Resources.AreYouSureYouWantToDelete + " '{0}'? ",
                    SelectedLibraryItem.DisplayItem.Name),
                    Languages.Properties.Resources.DeleteMaterial,
                () =>
                {
                    _libraryItemFactory.DeleteLibraryItems(new System.Collections.Generic.List<ILibraryItem>() { SelectedLibraryItem });
                    // Setting the flag to true and then straight back to false sends two change
                    // notifications, so a bound view can react to the pulse while the stored value
                    // stays false.
                    KeyboardFocusOnList = true;
                    KeyboardFocusOnList = false;
                    RefreshLibraryItems();
                });
        }

    }
}
