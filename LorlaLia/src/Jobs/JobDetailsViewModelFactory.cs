/*
 * Builds the job details tab view model, giving each new instance the same job, event aggregator,
 * customer collection and customer selector dialog factory that were injected here. Every Create
 * call returns a fresh view model, while those dependencies are shared by all of them.
 */
using LorlaLia.Customers;
using LorlaLia.Domain.Customers.Interfaces;
using LorlaLia.Domain.Job.Interfaces;
using Microsoft.Practices.Prism.Events;

namespace LorlaLia.Jobs
{
    public class JobDetailsViewModelFactory : IJobDetailsViewModelFactory
    {
        private readonly IJob _currentJob;
        private readonly IEventAggregator _eventAggregator;
        private readonly ICustomers _customers;
        private readonly CustomerSelectorViewDialogFactory _customerSelectorViewDialogFactory;

        public JobDetailsViewModelFactory(IJob currentJob, IEventAggregator eventAggregator, ICustomers customers, CustomerSelectorViewDialogFactory customerSelectorViewDialogFactory)
        {
            _customerSelectorViewDialogFactory = customerSelectorViewDialogFactory;
            _currentJob = currentJob;
            _eventAggregator = eventAggregator;
            _customers = customers;
        }

        public LorlaLia.JobDetails.TabJobDetailsViewModel Create()
        {
            return new LorlaLia.JobDetails.TabJobDetailsViewModel(_currentJob, _eventAggregator, _customers,_customerSelectorViewDialogFactory);
        }
    }
}
