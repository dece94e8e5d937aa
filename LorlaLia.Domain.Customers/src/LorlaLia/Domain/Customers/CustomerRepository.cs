/*
 * Loads and saves the whole customer list at the path the environment gives, through the injected
 * source. It also reports how many customers were loaded to analytics.
 */
using LorlaLia.Domain.Customers.Interfaces;
using LorlaLia.Infrastructure.Interfaces;
using LorlaLia.Metrics.Interfaces;
using LorlaLia.Languages.Properties;

namespace LorlaLia.Domain.Customers
{
    public class CustomerRepository : ICustomerRepository
    {
        private readonly ILorlaLiaAnalytics analytics;
        private readonly ICustomerRepositorySource customerRepositorySource;
        private readonly ILorlaLiaEnvironment lorlaLiaEnvironment;

        public CustomerRepository(ICustomerRepositorySource customerRepositorySource,
                                  ILorlaLiaEnvironment lorlaLiaEnvironment, ILorlaLiaAnalytics analytics)
        {
            this.customerRepositorySource = customerRepositorySource;
            this.lorlaLiaEnvironment = lorlaLiaEnvironment;
            this.analytics = analytics;
        }

        #region ICustomerRepository Members

        public void SaveCustomers(ICustomers customers)
        {
            customerRepositorySource.Save(customers, lorlaLiaEnvironment.ApplicationCustomersPath);
        }

        public void LoadCustomers(ICustomers customers)
        {
            // Clearing first makes a load replace the list rather than append to it.
            customers.Clear();
            var repositoryCustomers = customerRepositorySource.Load(lorlaLiaEnvironment.ApplicationCustomersPath);
            // Going through Add applies the edition cap. With 15 stored customers and the business
            // edition off, only the first 10 are kept.
            foreach (ICustomer customer in repositoryCustomers)
                customers.Add(customer);
            // The count is taken after the cap, so it is the number kept, not the number read.
            analytics.TrackEvent(Resources.Customers, customers.Count);
            
        }

        #endregion
    }
}
