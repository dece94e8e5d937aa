/*
 * Presents the saved item library as a filtered, keyboard-navigable list and sends chosen entries
 * into the current job. The full collection stays in libraryItems. RefreshContents rebuilds
 * filteredLibraryItems from it using the filter text, with the rebuild delayed by a 200 ms
 * DispatcherTimer, and then reselects the previous entry by UID. Aggregator events drive focus
 * swaps, rebuilds and adds when an item is dropped on the job. The commands cover navigation,
 * editing, shortcut-key adds and opening the manager dialog. Every add reads QuantityToAdd and
 * then resets it to 1, so a chosen quantity applies to one add only.
 */
namespace LorlaLia.InputItems
{
  using System;
  using System.Collections.Generic;
  using System.Collections.Specialized;
  using System.Diagnostics;
  using System.Collections.ObjectModel;
  using System.Linq;
  using System.Windows;
  using System.Windows.Forms;
  using System.Windows.Threading;

  using LorlaLia.Domain.Job.Interfaces;
  using LorlaLia.Domain.Library;
  using LorlaLia.Domain.Library.Interfaces;
  using LorlaLia.EventAggregation;
  using LorlaLia.InfraStructure.Xaml;
  using LorlaLia.Infrastructure;
  using LorlaLia.Infrastructure.Interfaces;
  using LorlaLia.InputItems.Interfaces;
  using LorlaLia.Interfaces.InputItems;
  using LorlaLia.Settings.Interfaces;

  using Microsoft.Practices.Prism;
  using Microsoft.Practices.Prism.Commands;
  using Microsoft.Practices.Prism.Events;

  public class LibraryItemsViewModel : ViewModelBase
  {
    /// <summary>
    /// Lower bound for the name column width, enforced by GetColumnWidthName before the value
    /// reaches the display settings.
    /// </summary>
    private const int MinWidthOfName = 50;
    private readonly ISettingsDisplay SettingsDisplay;
    private bool isBusy;
    private ILibraryItem currentLibraryItem;
    private ILibraryItem selectedLibraryItem;
    private readonly IEventAggregator eventAggregator;
    private TreeNode focusedNode;
    private readonly ILibraryItems libraryItems;
    private bool isLibraryFocused;
    private readonly IJob job;
    private readonly ILorlaLiaEnvironment lorlaLiaEnvironment;
    private readonly ILibraryItemFactory libraryItemFactory;
    private readonly IInputItemAdd inputItemAdd;
    private readonly IDefaultInputItemAdder defaultInputItemAdder;
    private readonly LibraryManagerViewModelFactory libraryManagerViewModelFactory;
    private readonly InputItemEditSelectorFactory inputItemEditSelectorFactory;
    private readonly LibraryItemsFilterer libraryItemsFilterer = new LibraryItemsFilterer();
    /// <summary>
    /// Delays filtering: each FilterText change restarts it, and its single tick runs
    /// RefreshContents.
    /// </summary>
    private DispatcherTimer filterTimer;
    /// <summary>
    /// Set while RefreshContents runs; any call that arrives in the meantime returns without doing
    /// anything.
    /// </summary>
    private bool isChanging;
    /// <summary>
    /// Holds the entries of libraryItems that pass the current filter; RefreshContents clears and
    /// refills it in place rather than replacing it.
    /// </summary>
    private ILibraryItems filteredLibraryItems;
    private string filterText = "";
    /// <summary>
    /// Applied to every item added by the next add operation, then reset to 1.
    /// </summary>
    private int quantityToAdd;

    public LibraryItemsViewModel(
      ISettingsDisplay settingsDisplay, 
      ILibraryItems libraryItems, 
      IJob job, 
      IEventAggregator eventAggregator, 
      ILorlaLiaEnvironment lorlaLiaEnvironment, 
      ILibraryItemFactory libraryItemFactory,
      IInputItemAdd inputItemAdd,
      IDefaultInputItemAdder defaultInputItemAdder,
      LibraryManagerViewModelFactory libraryManagerViewModelFactory,
      InputItemEditSelectorFactory inputItemEditSelectorFactory)
    {
      this.defaultInputItemAdder = defaultInputItemAdder;
      this.libraryManagerViewModelFactory = libraryManagerViewModelFactory;
      this.inputItemEditSelectorFactory = inputItemEditSelectorFactory;
      this.inputItemAdd = inputItemAdd;
      this.libraryItemFactory = libraryItemFactory;
      this.eventAggregator = eventAggregator;
      this.job = job;
      this.libraryItems = libraryItems;
      // The filtered view is its own collection, separate from libraryItems, and is the one
      // RefreshContents clears and refills.
      this.filteredLibraryItems = new LibraryItems(lorlaLiaEnvironment);
      SettingsDisplay = settingsDisplay;
      CreateCommands();
      SubscribeEvents();
      this.lorlaLiaEnvironment = lorlaLiaEnvironment;

      // Changes to the full collection only raise property notifications; the filtered list's
      // contents change on the next refresh.
      this.libraryItems.CollectionChanged += this.LibraryItemsOnCollectionChanged;

      // Runs one filter pass straight away, so the filtered list is filled from the start; the
      // timer started below adds another pass 200 ms later.
      CreateFilterTimer();
      
      this.QuantityToAdd = 1;
      this.filterTimer.Start();
    }

    private void SubscribeEvents()
    {
      // LibraryItemsChanged rebuilds with IsBusy raised around the rebuild, while
      // LibraryItemsRestored rebuilds without touching IsBusy.
      this.eventAggregator.GetEvent<SwapToLibraryEvent>().Subscribe(o => this.OnSwapToLibrary());
      this.eventAggregator.GetEvent<LibraryFocusLostEvent>().Subscribe(o => this.OnLibraryFocusLost());
      this.eventAggregator.GetEvent<LibraryItemsChanged>().Subscribe(o => this.PopulateTreeView());
      this.eventAggregator.GetEvent<LibraryItemsRestored>().Subscribe(o => this.BuildList());
      this.eventAggregator.GetEvent<LibaryItemDroppedOnJob>().Subscribe(this.OnLibraryItemDroppedOnJob);
    }

    private void PopulateTreeView()
    {
      // IsBusy is true for the duration of BuildList and false afterwards.
      this.DisableRefreshForBuildList();
      this.BuildList();
      this.EnableRefreshForBuildList();
    }

    private void BuildList()
    {
      // Re-evaluated because the number of non-prompt items, which decides whether the notice
      // shows, may have changed.
      this.OnPropertyChanged("LibraryLimitVisibility");
      this.RefreshContents();
      this.OnLibraryItemsChanged();
    }

    private void CreateFilterTimer()
    {
      this.filterTimer = new DispatcherTimer { Interval = TimeSpan.FromMilliseconds(200) };
      // Stopping first means each start yields exactly one tick, so a burst of keystrokes produces
      // one refresh.
      this.filterTimer.Tick += (e, a) =>
      {
        this.filterTimer.Stop();
        this.DisableRefreshForBuildList();
        this.RefreshContents();
        this.EnableRefreshForBuildList();
      };
      this.RefreshContents();
    }

    private void DisableRefreshForBuildList()
    {
      this.IsBusy = true;
    }

    /// <summary>
    /// Filters the full library by FilterText into FilteredLibraryItems, then reselects by UID the
    /// entry that was selected before; if that entry is filtered out, FirstOrDefault yields null
    /// and the selection is cleared.
    /// </summary>
    private void RefreshContents()
    {
      if (this.isChanging)
      {
        return;
      }

      this.isChanging = true;


      var currentItem = this.SelectedLibraryItem;

      var filteredLibraryItems = this.libraryItemsFilterer.Filter(this.LibraryItems, this.FilterText);
      this.FilteredLibraryItems.Clear();
      this.FilteredLibraryItems.Items.AddRange(filteredLibraryItems);

      if (currentItem != null)
      {
        // Matched by UID, so the selection survives whenever an entry with the same UID passes the
        // filter.
        this.SelectedLibraryItem = this.FilteredLibraryItems.FirstOrDefault(o => o.UID == currentItem.UID);
      }

      this.isChanging = false;

      // Raised after the guard is lifted, so a refresh started by a listener of this notification
      // runs normally.
      this.OnPropertyChanged("FilteredLibraryItems");
    }

    private void LibraryItemsOnCollectionChanged(object sender, NotifyCollectionChangedEventArgs notifyCollectionChangedEventArgs)
    {
      this.OnLibraryItemsChanged();
    }

    private void EnableRefreshForBuildList()
    {
      this.IsBusy = false;
    }

    private void OnLibraryItemsChanged()
    {
      this.OnPropertyChanged("SelectedLibraryItems");
      this.OnPropertyChanged("FilteredLibraryItems");
    }

    public bool IsBusy
    {
      get
      {
        return this.isBusy;
      }
      set
      {
        this.isBusy = value;
        this.OnPropertyChanged("IsBusy");
      }
    }

    public double ColumnWidthName
    {
      get
      {
        return this.SettingsDisplay.PieceListViewNameColumnWidth;
      }
      set
      {
        // Values below MinWidthOfName are raised to it before being saved: 30 is stored as 50,
        // while 120 is kept.
        this.SettingsDisplay.PieceListViewNameColumnWidth = GetColumnWidthName(value);
        this.OnPropertyChanged("ColumnWidthName");
      }
    }

    public TreeNode FocusedNode
    {
      get
      {
        return this.focusedNode;
      }
      set
      {
        this.focusedNode = value;
        this.OnPropertyChanged("FocusedNode");
      }
    }

    public ILibraryItems LibraryItems
    {
      get
      {
        return this.libraryItems;
      }
    }

    public ILibraryItems FilteredLibraryItems
    {
      get
      {
        return this.filteredLibraryItems;
      }
      set
      {
        this.filteredLibraryItems = value;
        this.OnPropertyChanged("FilteredLibraryItems");
      }
    }

    public ILibraryItem SelectedLibraryItem
    {
      get 
      {
        // Never returns null: with nothing selected it returns a fresh library item wrapping a
        // NullInputItem, built again on every read.
        return this.selectedLibraryItem ?? this.libraryItemFactory.Create(new NullInputItem(), null);
      }
      
      set
      {
        // Keeps CurrentLibraryItem in step with the selection and re-queries whether editing is
        // allowed.
        this.selectedLibraryItem = value;
        this.CurrentLibraryItem = value;
        this.OnPropertyChanged("SelectedLibraryItem");
        this.EditLibraryItemCommand.RaiseCanExecuteChanged();
      }
    }

    private double GetColumnWidthName(double colWidth)
    {
      if (colWidth < MinWidthOfName)
        colWidth = MinWidthOfName;
      return colWidth;
    }

    public ILibraryItem CurrentLibraryItem
    {
      get
      {
        return this.currentLibraryItem;
      }
      set
      {
        this.currentLibraryItem = value;
        this.OnPropertyChanged("CurrentLibraryItem");
      }
    }

    public bool IsLibraryFocused
    {
      get
      {
        return this.isLibraryFocused;
      }
      set
      {
        this.isLibraryFocused = value;
        this.OnPropertyChanged("IsLibraryFocused");
      }
    }

    private void OnSwapToLibrary()
    {
      this.IsLibraryFocused = true;
      // Announces through ItemsFocusLostEvent that the items side has lost focus, now that the
      // library holds it.
      this.eventAggregator.GetEvent<ItemsFocusLostEvent>().Publish(null);
    }

    private void OnLibraryFocusLost()
    {
      this.IsLibraryFocused = false;
    }

    private void OnLibraryItemDroppedOnJob(object o)
    {
      this.AddLibraryItemAndClearSelection();
    }

    /// <summary>
    /// The selection lives on the full library collection, not on the filtered one, so it is the
    /// same set that LibraryItems.SelectedItems returns.
    /// </summary>
    public ObservableCollection<ILibraryItem> SelectedLibraryItems
    {
      get
      {
        return this.LibraryItems.SelectedItems;
      }
      set
      {
        this.LibraryItems.SelectedItems = value;
      }
    }

    /// <summary>
    /// The notice is hidden in the business edition; otherwise it shows once 8 or more entries that
    /// are not add-item prompts exist, so 8 saved items plus 2 prompts shows it and 7 plus 3 does
    /// not.
    /// </summary>
    public Visibility LibraryLimitVisibility
    {
      get
      {
        if (this.lorlaLiaEnvironment.IsBusinessEditionActive)
        {
          return Visibility.Collapsed;
        }

        return this.LibraryItems.Count(o => ((ILibraryItem)o).IsAddItemPrompt == false) >= 8 ? Visibility.Visible : Visibility.Collapsed;
      }
    }

    public string FilterText
    {
      get
      {
        return this.filterText;
      }
      set
      {
        // An unchanged value is ignored and the timer is not restarted; UpdateLibraryFilter works
        // around this check to force a refresh.
        if (value == this.filterText)
        {
          return;
        }

        // Stopping and then starting restarts the 200 ms interval, so typing "abc" quickly gives
        // one refresh 200 ms after the last key.
        this.filterTimer.Stop();
        this.filterText = value;
        this.OnPropertyChanged("FilterText");
        this.filterTimer.Start();
      }
    }

    /// <summary>
    /// Quantity to be added on subsequent library item selection
    /// </summary>
    public int QuantityToAdd
    {
      get
      {
        return this.quantityToAdd;
      }
      set
      {
        this.quantityToAdd = value;
        this.OnPropertyChanged("QuantityToAdd");
      }
    }

    public DelegateCommand<object> AddLibraryItemToJobCommand { get; private set; }
    public DelegateCommand<object> LibraryManageCommand { get; private set; }
    public DelegateCommand<object> UpdateKeyboardFocusCommand { get; private set; }
    public DelegateCommand<object> BrowseToProVersionCommand { get; private set; }
    public DelegateCommand<object> SelectPreviousLibraryItemCommand { get; private set; }
    public DelegateCommand<object> SelectNextLibraryItemCommand { get; private set; }
    public DelegateCommand<object> InputItemAddCommand { get; private set; }
    public DelegateCommand<object> FocusNextElementCommand { get; private set; }
    public DelegateCommand<object> UpdateLibraryFilterCommand { get; private set; }
    public DelegateCommand<object> EditLibraryItemCommand { get; private set; }

    private void CreateCommands()
    {
      this.BrowseToProVersionCommand = new DelegateCommand<object>(
        param =>
        {
          // Only a URL that passes UrlValidator is handed to Process.Start, which opens it with
          // the shell's default handler.
          if (UrlValidator.IsValidUrl(this.lorlaLiaEnvironment.LinkToLorlaLiaProUri))
          {
            Process.Start(new ProcessStartInfo(this.lorlaLiaEnvironment.LinkToLorlaLiaProUri));
          }
        }, 
        param => true);

      this.SelectPreviousLibraryItemCommand = new DelegateCommand<object>(
        this.SelectPreviousLibraryItem, 
        param => true);

      this.SelectNextLibraryItemCommand = new DelegateCommand<object>(
        this.SelectNextLibraryItem, 
        param => true);

      this.AddLibraryItemToJobCommand = new DelegateCommand<object>(this.AddLibraryItemKeyboard, param => true);
      
      this.UpdateKeyboardFocusCommand = new DelegateCommand<object>(this.UpdateKeyboardFocus, param => true);
      
      this.InputItemAddCommand = new DelegateCommand<object>(this.InputItemAdd, param => true);
      
      this.LibraryManageCommand = new DelegateCommand<object>(this.LibraryManage, param => true);

      this.FocusNextElementCommand = new DelegateCommand<object>(this.FocusNextElement, param => true);

      this.UpdateLibraryFilterCommand = new DelegateCommand<object>(this.UpdateLibraryFilter, param => true);

      // Its CanExecute is re-queried from the SelectedLibraryItem setter.
      this.EditLibraryItemCommand = new DelegateCommand<object>(this.EditLibraryItem, this.CanEditLibraryItem);
    }

    private void EditLibraryItem(object parameter)
    {
      // The editor is chosen by the item's type identifier; the edit result is wrapped in a new
      // library item that keeps the old UID, and that item is passed with the current one to
      // UpdateLibraryItem.
      var inputItemEditSelector = this.inputItemEditSelectorFactory.CreateEdit(this.SelectedLibraryItem.DisplayItem.InputItemTypeIdentifier);

      var editResult = inputItemEditSelector.EditItem(this.SelectedLibraryItem.DisplayItem);

      var libraryItem = this.libraryItemFactory.Create(editResult.Item, this.SelectedLibraryItem.UID);

      this.libraryItemFactory.UpdateLibraryItem(libraryItem, this.SelectedLibraryItem);
    }

    private bool CanEditLibraryItem(object parameter)
    {
      return this.selectedLibraryItem != null && !(this.selectedLibraryItem.DisplayItem is NullInputItem);
    }

    private void UpdateLibraryFilter(object param)
    {
      // Setting the text to empty and then back makes the setter see two changes and restart the
      // timer; when the text is already empty both assignments are ignored and no refresh is
      // scheduled.
      var temp = this.FilterText;
      this.FilterText = string.Empty;
      this.FilterText = temp;
    }

    private void SelectPreviousLibraryItem(object param)
    {
      var currentLibraryItem = this.SelectedLibraryItem;
      // IndexOf returns -1 when the selection is not in the filtered list; then, as at index 0,
      // the guard leaves the selection unchanged.
      var indexOfCurrentItem = this.FilteredLibraryItems.Items.IndexOf(currentLibraryItem);
      if (indexOfCurrentItem > 0)
      {
        this.SelectedLibraryItem = this.FilteredLibraryItems.ElementAt(indexOfCurrentItem - 1);
      }
    }

    private void SelectNextLibraryItem(object param)
    {
      // Get the index of the selected item
      var currentLibraryItem = this.SelectedLibraryItem;
      var indexOfCurrentItem = this.FilteredLibraryItems.Items.IndexOf(currentLibraryItem);
      // With an empty list Count() - 1 is -1, equal to IndexOf's -1, so this returns early; with a
      // non-empty list and no match, -1 + 1 selects the first entry.
      if (indexOfCurrentItem == this.FilteredLibraryItems.Count() - 1)
      {
        // Do not select the next item if we are already at the end of the list
        return;
      }

      this.SelectedLibraryItem = this.FilteredLibraryItems.ElementAt(indexOfCurrentItem + 1);
    }

    private void LibraryManage(object param)
    {
      // A new manager view model is created each time the dialog is opened.
      this.ShowDialogModal<LibraryManagerView>(this.libraryManagerViewModelFactory.Create());
    }

    private void InputItemAdd(object param)
    {
      // Every add-item prompt whose ShortCutKey equals the first character of the parameter's text
      // is added, so two prompts that share a key both add.
      foreach (var promptItem in this.LibraryItems.Where(o => o.IsAddItemPrompt))
      {
        if (promptItem.ShortCutKey == param.ToString()[0])
        {
          this.AddItem(promptItem.AddItemPrompt.JobInputItemDetails.UniqueKey);
        }
      }

      this.QuantityToAdd = 1;
    }

    private void UpdateKeyboardFocus(object parameter)
    {
      this.OnSwapToLibrary();
    }

    private void AddLibraryItemKeyboard(object item)
    {
      // Keyboard adds also publish UpdateInputStatsEvent; drops on the job call
      // AddLibraryItemAndClearSelection alone.
      this.AddLibraryItemAndClearSelection();
      this.eventAggregator.GetEvent<UpdateInputStatsEvent>().Publish(null);
    }

    private void AddLibraryItemAndClearSelection()
    {
      // Prompt entries go through inputItemAdd using their key; ordinary entries are copied, the
      // copy gets QuantityToAdd, and it is added to the job without a prompt.
      foreach (var libraryItem in this.SelectedLibraryItems)
      {
        if (libraryItem.IsAddItemPrompt)
        {
          this.AddItem(libraryItem.AddItemPrompt.JobInputItemDetails.UniqueKey);
        }
        else
        {
          var copy = libraryItem.DisplayItem.Copy();
          copy.Quantity = this.QuantityToAdd;
          this.job.Items.AddWithoutPrompt(new List<IDisplayItem>
          {
            copy
          });
        }
      }

      // Reset after the loop, so with QuantityToAdd 5 and two entries selected both get 5, and the
      // next add starts at 1.
      this.QuantityToAdd = 1;
    }

    private void AddItem(string key)
    {
      // The quantity is passed to inputItemAdd, and its result then goes to
      // defaultInputItemAdder.AddResult.
      var result = this.inputItemAdd.AddItem(key, this.QuantityToAdd);
      this.defaultInputItemAdder.AddResult(result);
    }
  }
}
