/*
 * Creates customer view models and runs the modal add and edit dialogs. Accepted changes are
 * written back to the shared customer collection, which is then saved through the repository. Edit
 * works on the object returned by CopyExisting and passes it to Update. Add creates a new customer
 * and appends it to the collection. In both cases the view model's IsSaved flag, read after
 * ShowDialogModal returns, decides whether anything is written.
 */
using LorlaLia.Domain.Customers.Interfaces;
using LorlaLia.Dialog.Interfaces;
using LorlaLia.Handlers;
using LorlaLia.Infrastructure.Interfaces;
using LorlaLia.Languages.Properties;

namespace LorlaLia.Customers
{
    public class CustomerViewModelFactory
    {
        private readonly ICustomers _customers;
        private readonly INotificationDialog _notificationDialog;
        private readonly ILorlaLiaEnvironment _lorlaLiaEnvironment;
        private readonly ICustomerFactory _customerFactory;
        private readonly ICustomerRepository _customerRepository;
        private readonly IExceptionHandler _exceptionHandler;

        public CustomerViewModelFactory(ICustomers customers,
            INotificationDialog notificationDialog,
            ILorlaLiaEnvironment lorlaLiaEnvironment,
            ICustomerFactory customerFactory,
            ICustomerRepository customerRepository,
            IExceptionHandler exceptionHandler)
        {
            _customerRepository = customerRepository;
            _exceptionHandler = exceptionHandler;
            _customers = customers;
            _notificationDialog = notificationDialog;
            _lorlaLiaEnvironment = lorlaLiaEnvironment;
            _customerFactory = customerFactory;
        }

        /// <summary>
        /// AddCustomer uses this; EditCustomer builds its view model directly with the same
        /// arguments.
        /// </summary>
        public CustomerViewModel Create(ICustomer customer)
        {
            return new CustomerViewModel(customer, _customers,
                _notificationDialog, _lorlaLiaEnvironment);
        }

        public void EditCustomer(ICustomer selectedCustomer)
        {
            var view = new CustomerView();
            // The dialog edits this object, not selectedCustomer; the collection sees the changes
            // only through Update after a save.
            var customer = _customerFactory.CopyExisting(selectedCustomer);
            var vm = new CustomerViewModel(customer, _customers,
                _notificationDialog, _lorlaLiaEnvironment);
            view.DataContext = vm;
            view.ShowDialogModal();

            // Cancel, or closing without Save, leaves IsSaved false, so nothing is updated or
            // written.
            if (!vm.IsSaved)
            {
                return;
            }

            _customers.Update(vm.Customer);

            _customerRepository.SaveCustomers(_customers);
        }

        public void AddCustomer()
        {
            ICustomer customer = _customerFactory.Create();
            var view = new CustomerView();
            var vm = Create(customer);
            view.DataContext = vm;
            view.ShowDialogModal();

            if (!vm.IsSaved)
            {
                return;
            }

            // This is the same instance the dialog edited, since Create passed it to the view
            // model.
            _customers.Add(customer);

            try
            {
                _customerRepository.SaveCustomers(_customers);
            }
            catch (System.Exception ex)
            {
                // A failed save is reported with a localized message plus the exception text; the
                // new customer stays in the collection.
                _exceptionHandler.HandleWithMessage(ex, Resources.ErrorSaving + " " + Resources.Customers + " " + Resources.Dash + " " + ex.Message);
            }
        }
    }
}
