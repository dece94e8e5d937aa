using LorlaLia.Domain.Customers.Interfaces;
using LorlaLia.InfraStructure.Xaml;
using Microsoft.Practices.Prism.Commands;

namespace LorlaLia.Customers
{
    public class CustomerSelectorViewModel : ViewModelBase
    {
        private ICustomer _selectedCustomer;

        public CustomerSelectorViewModel(ICustomer selectedCustomer, ICustomers customers,
            CustomersViewModelFactory customersViewModelFactory, CustomerViewModelFactory customerViewModelFactory)
        {
            _selectedCustomer = selectedCustomer;
            Customers = customers;
            SelectCommand = new DelegateCommand<object>(Select, x => SelectedCustomer != null);
            CancelCommand = new DelegateCommand<object>(x => CloseWindow = true, x => true);
        }

        public ICustomers Customers { get; private set; }

        public ICustomer SelectedCustomer
        {
            get { return _selectedCustomer; }
            set
            {
                _selectedCustomer = value;
                OnPropertyChanged("SelectedCustomer");
                SelectCommand.RaiseCanExecuteChanged();
            }
        }

        /// <summary>
        /// True once the user confirmed <see cref="SelectedCustomer"/>; the caller reads it after the dialog closes.
        /// </summary>
        public bool IsSelected { get; private set; }

        public DelegateCommand<object> SelectCommand { get; private set; }
        public DelegateCommand<object> CancelCommand { get; private set; }

        private void Select(object obj)
        {
            IsSelected = true;
            CloseWindow = true;
        }
    }
}
