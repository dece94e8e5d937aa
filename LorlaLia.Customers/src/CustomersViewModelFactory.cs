/*
 * Builds CustomersViewModel instances from dependencies received once, so callers do not have to
 * supply the nine collaborators themselves. Each Create call makes a new view model that shares
 * the same customers collection, repository, dialogs and environment. Each new view model builds
 * its filtered list from that shared collection when it is constructed.
 */
using LorlaLia.Domain.Customers.Interfaces;
using LorlaLia.Dialog.Interfaces;
using LorlaLia.Handlers;
using LorlaLia.Infrastructure.Interfaces;

namespace LorlaLia.Customers
{
  public class CustomersViewModelFactory
  {
    private readonly ICustomers _customers;
    private readonly ICustomerRepository _customerRepository;
    private readonly IPromptDialog _promptDialog;
    private readonly ICustomerFactory _customerFactory;
    private readonly CustomerViewModelFactory _customerViewModelFactory;
    private readonly IUniqueCustomerNameGenerator<ICustomer> _uniqueCustomerNameGenerator;
    private readonly CustomerLimitReachedDialogFactory _customerLimitReachedDialogFactory;
    private readonly ILorlaLiaEnvironment _lorlaLiaEnvironment;
    private readonly IExceptionHandler _exceptionHandler;
    
    public CustomersViewModelFactory(ICustomers customers, IPromptDialog promptDialog,CustomerViewModelFactory customerViewModelFactory,ICustomerFactory customerFactory
      ,IUniqueCustomerNameGenerator<ICustomer> uniqueCustomerNameGenerator
      ,ICustomerRepository customerRepository
      ,CustomerLimitReachedDialogFactory customerLimitReachedDialogFactory
      ,ILorlaLiaEnvironment lorlaLiaEnvironment
      ,IExceptionHandler _exceptionHandler)
    {
      _customerRepository = customerRepository;
      _uniqueCustomerNameGenerator = uniqueCustomerNameGenerator;
      _customerViewModelFactory = customerViewModelFactory;
      _customers = customers;
      _promptDialog = promptDialog;
      _customerFactory = customerFactory;
      _lorlaLiaEnvironment = lorlaLiaEnvironment;
      // The parameter has the same name as the field, so "this." is needed to assign the field
      // instead of assigning the parameter to itself.
      this._exceptionHandler = _exceptionHandler;
      _customerLimitReachedDialogFactory = customerLimitReachedDialogFactory;
    }

    /// <summary>
    /// The arguments follow the view model constructor's parameter order, which differs from the
    /// order of this constructor's parameters.
    /// </summary>
    public CustomersViewModel Create()
    {
      var viewModel = new CustomersViewModel(_promptDialog, _customers, _customerViewModelFactory, _customerFactory, _uniqueCustomerNameGenerator,_customerRepository,_customerLimitReachedDialogFactory,_lorlaLiaEnvironment,_exceptionHandler);
      return viewModel;
    }

  }
}
