/*
 * Backs the job details tab. The view binds straight to the job's client, delivery address, details
 * and charges, whose setters mark the job unsaved. Picking a customer copies its contact and delivery
 * details into the job; a reloaded job refreshes the bindings.
 */
using System.Linq;
using LorlaLia.Customers;
using LorlaLia.Domain.Customers.Interfaces;
using LorlaLia.Domain.Job.Interfaces;
using LorlaLia.EventAggregation;
using LorlaLia.InfraStructure.Xaml;
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.Events;

namespace LorlaLia.JobDetails
{
    public class TabJobDetailsViewModel : ViewModelBase
    {
        private readonly IJob _job;
        private readonly ICustomers _customers;
        private readonly CustomerSelectorViewDialogFactory _customerSelectorViewDialogFactory;

        public TabJobDetailsViewModel(IJob job, IEventAggregator eventAggregator, ICustomers customers,
            CustomerSelectorViewDialogFactory customerSelectorViewDialogFactory)
        {
            _job = job;
            _customers = customers;
            _customerSelectorViewDialogFactory = customerSelectorViewDialogFactory;
            SelectCustomerCommand = new DelegateCommand<object>(x => SelectCustomer(), x => true);
            eventAggregator.GetEvent<NotifyJobDetailsReload>().Subscribe(x => OnPropertyChanged(nameof(Job)));
        }

        public IJob Job
        {
            get { return _job; }
        }

        public DelegateCommand<object> SelectCustomerCommand { get; private set; }

        private void SelectCustomer()
        {
            var current = _customers.FirstOrDefault(c => c.UID == _job.Client.SelectedCustomerUid);
            var selector = _customerSelectorViewDialogFactory.Create(current);
            if (!selector.IsSelected || selector.SelectedCustomer == null)
                return;

            CopyCustomerToJob(selector.SelectedCustomer);
            OnPropertyChanged(nameof(Job));
        }

        private void CopyCustomerToJob(ICustomer customer)
        {
            var client = _job.Client;
            client.SelectedCustomerUid = customer.UID;
            client.Name = customer.Name;
            client.Address = customer.Address;
            client.Email = customer.Email;
            client.Cell = customer.Cell;
            client.Phone = customer.Phone;
            client.Fax = customer.Fax;
            client.VatNumber = customer.VatNumber;

            var delivery = _job.Delivery;
            delivery.Address1 = customer.DeliveryAddress1;
            delivery.Address2 = customer.DeliveryAddress2;
            delivery.AreaName = customer.Area;
            delivery.AreaCode = customer.AreaCode;
            delivery.Province = customer.Province;
            delivery.Country = customer.Country;
            delivery.GPSCoord = customer.Gps;
        }
    }
}
