/*
 * Presents the customer list for filtering, sorting and editing, backed by a shared customers
 * collection that the commands change and the repository saves. Every command ends by rebuilding
 * the filtered, name-sorted list through OnSortOrFilterChanged, which keeps the current selection.
 * Filter text changes go through a 500 ms timer first. Add and duplicate are refused once the
 * edition limit applies, and removal waits for a yes/no prompt. Duplicate and remove save the
 * whole collection and send save failures to the exception handler, while command availability
 * follows the selection because its setter re-queries every command.
 */
using System;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows.Threading;
using LorlaLia.Domain.Customers.Interfaces;
using LorlaLia.Dialog.Interfaces;
using LorlaLia.Handlers;
using LorlaLia.InfraStructure.Xaml;
using LorlaLia.Infrastructure.ExtensionMethods;
using LorlaLia.Infrastructure.Interfaces;
using LorlaLia.Languages.Properties;
using Microsoft.Practices.Prism.Commands;

namespace LorlaLia.Customers
{
    public class CustomersViewModel : ViewModelBase
    {
      #region Fields
      
      private readonly ICustomerRepository _customerRepository;
      private readonly ICustomerFactory _customerFactory;
      private readonly IPromptDialog _promptDialog;
      /// <summary>
      /// Starts empty rather than null: every name contains the empty string, so the first rebuild
      /// shows all customers, while a null would fail at ToLower during filtering.
      /// </summary>
      private string _FilterText = "";
      private ICustomer _selectedCustomer;
      private ObservableCollection<ICustomer> _filteredCustomers;
      private readonly ICustomers _customers;
      private readonly ILorlaLiaEnvironment _lorlaLiaEnvironment;
      private readonly CustomerViewModelFactory _customerViewModelFactory;
      private readonly CustomerLimitReachedDialogFactory _customerLimitReachedDialogFactory;
      private readonly IUniqueCustomerNameGenerator<ICustomer> _uniqueCustomerNameGenerator;
      private DispatcherTimer _filterTimer;
      
      #endregion
      
      #region Constructor
      
      public CustomersViewModel(IPromptDialog promptDialog,ICustomers customers, CustomerViewModelFactory customerViewModelFactory,ICustomerFactory customerFactory
        ,IUniqueCustomerNameGenerator<ICustomer> uniqueCustomerNameGenerator
        ,ICustomerRepository customerRepository
        ,CustomerLimitReachedDialogFactory customerLimitReachedDialogFactory
        ,ILorlaLiaEnvironment lorlaLiaEnvironment
        ,IExceptionHandler exceptionHandler)
      {
        _lorlaLiaEnvironment = lorlaLiaEnvironment;
        _exceptionHandler = exceptionHandler;
        _customerRepository = customerRepository;
        _uniqueCustomerNameGenerator = uniqueCustomerNameGenerator;
        _customerFactory = customerFactory;
        _customerViewModelFactory = customerViewModelFactory;
        _customers = customers;
        _promptDialog = promptDialog;
        _customerLimitReachedDialogFactory = customerLimitReachedDialogFactory;
        // The commands are created before Initialize because the rebuild it runs assigns
        // SelectedCustomer, and that setter calls RaiseCanExecuteChanged on all four commands.
        AddCommand = new DelegateCommand<object>(ExecuteAddCommand, CanExecuteAddCommand);
        EditCommand = new DelegateCommand<object>(ExecuteEditCommand, CanExecuteEditCommand);
        DuplicateCommand = new DelegateCommand<object>(ExecuteDuplicateCommand, CanExecuteDuplicateCommand);
        RemoveCommand = new DelegateCommand<object>(ExecuteRemoveCommand, CanExecuteRemoveCommand);
        Initialize();
      }

      #endregion
      
      #region Init
      
      private void Initialize()
      {
        // The collection and the timer must exist before the first rebuild, which clears this
        // collection, and before FilterText is set, since its setter restarts the timer.
        _filteredCustomers = new ObservableCollection<ICustomer>();
        _filterTimer = new DispatcherTimer {Interval = TimeSpan.FromMilliseconds(500)};
        // The handler stops the timer first, so a burst of typing causes one rebuild rather than a
        // rebuild every 500 ms.
        _filterTimer.Tick += (g, h) =>
        {
          _filterTimer.Stop();
          OnSortOrFilterChanged();
        };
        OnSortOrFilterChanged();
      }

      #endregion
      
      #region Commands
      
      public DelegateCommand<object> AddCommand { get; private set; }
      public DelegateCommand<object> RemoveCommand { get; private set; }
      public DelegateCommand<object> EditCommand { get; private set; }
      public DelegateCommand<object> DuplicateCommand { get; private set; }
      
      private bool CanExecuteAddCommand(object parameter)
      {
        return true;
      }

      private bool CanExecuteDuplicateCommand(object parameter)
      {
        return SelectedCustomer != null;
      }

      private bool CanExecuteEditCommand(object parameter)
      {
        return SelectedCustomer != null;
      }

      private bool CanExecuteRemoveCommand(object parameter)
      {
        return SelectedCustomer != null;
      }
      
      #region ExecuteCommands
        
        /// <summary>
        /// When the limit applies, the limit dialog is shown and nothing is added. Otherwise
        /// creation is left to the customer view model factory, and the list is rebuilt afterwards
        /// to show the result.
        /// </summary>
        private void ExecuteAddCommand(object parameter)
        {
          if (CheckCustomerLimitReached())
          {
            return;
          }
          _customerViewModelFactory.AddCustomer();
          RaiseStaff();
        }

        private void RaiseStaff()
        {
          OnSortOrFilterChanged();
        }
        
        /// <summary>
        /// The clone's name is made unique against the collection before the clone is added, so it
        /// cannot clash with itself. The clone becomes the selection and the collection is saved; a
        /// failed save is reported but the clone stays in the collection.
        /// </summary>
        private void ExecuteDuplicateCommand(object parameter)
        {
          if (CheckCustomerLimitReached())
          {
            return;
          }

          var clone = _customerFactory.CreateNewBasedOffExisting(SelectedCustomer);
          clone.Name = _uniqueCustomerNameGenerator.GenerateUniqueName(clone.Name, _customers);
          _customers.Add(clone);
          SelectedCustomer = clone;
          try
          {
            _customerRepository.SaveCustomers(_customers);
          }
          catch (Exception exception)
          {
            _exceptionHandler.HandleWithCustomMessage(exception, Resources.ErrorSaving + " " + Resources.Customers + Resources.Dash + exception.Message);
          }
          RaiseStaff();
        }

        private void ExecuteEditCommand(object parameter)
        {
          _customerViewModelFactory.EditCustomer(SelectedCustomer);
          RaiseStaff();
        }

        private void ExecuteRemoveCommand(object parameter)
        {
          // Nothing is removed here: ExecuteRemoving is passed as the callback and runs only when
          // the prompt invokes it.
          _promptDialog.PromptYesNo(string.Format("{0} {1}?", Resources.AreYouSureYouWantToDelete, " ", SelectedCustomer.Name),
            Resources.DeleteItems, ExecuteRemoving);
        }
        
        private void ExecuteRemoving()
        {
          // The position is taken before removal so that a neighbour of the deleted customer can
          // be selected afterwards; for example, deleting the customer at index 3 aims the
          // selection at index 2.
          var indexOfRemove = Customers.Select(x => x.UID).IndexOf(SelectedCustomer.UID);
          _customers.Remove(SelectedCustomer.UID);
          SetFocusIndex(indexOfRemove);
          // Setting true and then false raises two change notifications and leaves the value
          // false, which gives the view a single pulse to react to.
          KeyboardFocusOnList = true;
          KeyboardFocusOnList = false;
          ResetItemsSource();

          // The removal has already been applied in memory, so after a failed save the customer
          // stays removed locally while the exception handler shows the error.
          try
          {
            _customerRepository.SaveCustomers(_customers);
          }
          catch (Exception exception)
          {
            _exceptionHandler.HandleWithCustomMessage(exception,
              Resources.ErrorSaving + " " + Resources.Customers + Resources.Dash + exception.Message);
          }
          RaiseStaff();
        }

        private void SetFocusIndex(int indexOfRemove)
        {
          // The adjusted index is used only when it is below Customers.Count; otherwise the
          // selection is left unchanged.
          var previousIndex = indexOfRemove - 1;
          var ensureNumberIsInRange = previousIndex.EnsureNumberIsInRange(Customers.Count - 1);
          if (ensureNumberIsInRange < Customers.Count)
          {
            SelectedCustomer = Customers.ElementAt(ensureNumberIsInRange);
          }
        }

        private void ResetItemsSource()
        {
          // Repeats the neighbour selection, this time starting from the current selection's
          // position, and then pulses KeyboardFocusOnList again.
          var indexOfRemove = Customers.Select(x => x.UID).ToList().IndexOf(SelectedCustomer.UID);

          var nextIndex = indexOfRemove - 1;
          var ensureNumberIsInRange = nextIndex.EnsureNumberIsInRange(Customers.Count(x => true) - 1);
          if (ensureNumberIsInRange < Customers.Count())
          {
            SelectedCustomer = Customers.ElementAt(ensureNumberIsInRange);
          }
          KeyboardFocusOnList = true;
          KeyboardFocusOnList = false;
        }

        /// <summary>
        /// Shows the limit dialog as a side effect, so callers only need to return when this yields
        /// true.
        /// </summary>
        private bool CheckCustomerLimitReached()
        {
          if (IsCustomerLimitReached)
          {
            _customerLimitReachedDialogFactory.ShowDialog();
          }

          return IsCustomerLimitReached;
        }

        private bool IsCustomerLimitReached
        {
          get
          {
            // The business edition removes the limit. Otherwise 10 or more customers blocks adding
            // and duplicating; for example, with 10 stored, an eleventh is refused.
            if (_lorlaLiaEnvironment.IsBusinessEditionActive)
              return false;
            
            return _customers.Count >= 10;
          }
        }
        
      #endregion
      
      #endregion
        
      #region Properties
      
      public bool IsBusy
      {
        get { return _isBusy; }
        set
        {
          _isBusy = value;
          OnPropertyChanged("IsBusy");
        }
      }
      
      private void ActivateIsBusy()
      {
        IsBusy = true;
      }

      private void DeactivateIsBusy()
      {
        IsBusy = false;
      }

      public string FilterText
      {
        get { return _FilterText; }
        set
        {
          // Stopping and restarting the timer on every change delays the rebuild until 500 ms
          // after the last change.
          _filterTimer.Stop();
          _FilterText = value;
          OnPropertyChanged("FilterText");
          _filterTimer.Start();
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

      public ICustomer SelectedCustomer
      {
        get { return _selectedCustomer; }
        set
        {
          // Assigning the same instance raises nothing, so when a rebuild restores an unchanged
          // selection, no notifications fire.
          if(value != _selectedCustomer)
          {
            _selectedCustomer = value;
            OnPropertyChanged("SelectedCustomer");
            AddCommand.RaiseCanExecuteChanged();
            RemoveCommand.RaiseCanExecuteChanged();
            EditCommand.RaiseCanExecuteChanged();
            DuplicateCommand.RaiseCanExecuteChanged();
          }
        }
      }

      public ObservableCollection<ICustomer> FilteredCustomers
      {
        get
        {
          // Each read builds a new, name-sorted copy, so changes made to the returned collection
          // never reach the internal list.
          return new ObservableCollection<ICustomer>(_filteredCustomers.OrderBy(x => x.Name));
        }
        set
        {
          _filteredCustomers = value;
          OnPropertyChanged("Customers");
        }
      }

      public ICustomers Customers
      {
        get { return _customers; }
      }

      #endregion

      #region Frivolous
      
      private bool _keyboardFocusOnList;
      private bool _isBusy;      
      private readonly IExceptionHandler _exceptionHandler;
      
      #endregion
      
      #region Private Methods
      
      private void OnSortOrFilterChanged()
      {
        ActivateIsBusy();
        
        // The flag makes a nested call return at once, so a notification raised during a rebuild
        // cannot start a second rebuild.
        if(_onSortOrFilterChanged)
          return;
        _onSortOrFilterChanged = true;

        var currentSelected = SelectedCustomer;
        // Matching is case-insensitive because both sides are lowercased; for example, the filter
        // "ORT" matches "North Store".
        var sortedResults = Customers.Where
        (
          customer => customer.Name.ToLower().Contains(FilterText.ToLower())
        ).OrderBy
        (
          customer => customer.Name
        );
        // The same collection instance is cleared and refilled rather than replaced, so anything
        // holding a reference to it sees the new contents.
        _filteredCustomers.Clear();
        foreach(var items in sortedResults)
        {
          _filteredCustomers.Add(items);
        }
        // The selection captured before the rebuild is put back, so it survives even if it changed
        // while the list was cleared and refilled.
        SelectedCustomer = currentSelected;
        _onSortOrFilterChanged = false;
        OnPropertyChanged("FilteredCustomers");
        DeactivateIsBusy();
      }
      
      
      
      private bool _onSortOrFilterChanged;

      #endregion
  }
}
