/*
 * Opens the customer-selection window and hands back its view model: Create builds a
 * CustomerSelectorViewModel from the given selection, the injected customers and both factories,
 * sets it as the window's data context, and shows the window.
 */
using LorlaLia.Domain.Customers.Interfaces;
using LorlaLia.Settings.Interfaces;

namespace LorlaLia.Customers
{
	public class CustomerSelectorViewDialogFactory
	{
		private readonly ICustomers _customers;
		private readonly CustomersViewModelFactory _customersViewModelFactory;
		private readonly CustomerViewModelFactory _customerViewModelFactory;

		public CustomerSelectorViewDialogFactory(ICustomers customers, ISettingsLocalization settingsLocalization, 
			CustomersViewModelFactory customersViewModelFactory, CustomerViewModelFactory customerViewModelFactory)
		{
			_customerViewModelFactory = customerViewModelFactory;
			_customersViewModelFactory = customersViewModelFactory;
			_customers = customers;
		}

		public CustomerSelectorViewModel Create(ICustomer selectedCustomer)
		{
			var viewModel = new CustomerSelectorViewModel(selectedCustomer, _customers, _customersViewModelFactory, _customerViewModelFactory);
			var customerWindow = new CustomerSelectorView();

			customerWindow.DataContext = viewModel;
			customerWindow.ShowDialogModal();

			// This is returned only after ShowDialogModal returns, so the caller sees whatever
			// state the window left on it.
			return viewModel;
		}
	}
}
