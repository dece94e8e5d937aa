/*
 * Keeps the in-memory customer list in an ObservableCollection and passes its change notifications
 * on to its own CollectionChanged subscribers. Adding is capped by edition, while update and
 * remove find entries by UID.
 */
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.Linq;
using LorlaLia.Domain.Customers.Interfaces;
using LorlaLia.Infrastructure.Interfaces;

namespace LorlaLia.Domain.Customers
{
    public class Customers : ICustomers
    {
        private readonly ILorlaLiaEnvironment lorlaLiaEnvironment;
        public Customers(ILorlaLiaEnvironment lorlaLiaEnvironment)
        {
            Items = new ObservableCollection<ICustomer>();
            Items.CollectionChanged += OnItemsCollectionChanged;
            this.lorlaLiaEnvironment = lorlaLiaEnvironment;
        }

        public ObservableCollection<ICustomer> Items { get; set; }

        #region IEnumerable<ICustomer> Members

        public IEnumerator<ICustomer> GetEnumerator()
        {
            return Items.GetEnumerator();
        }

        #endregion

        #region IEnumerable Members

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }

        #endregion

        private void OnItemsCollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            // The sender passed on is the inner collection, not this object.
            if (CollectionChanged != null) CollectionChanged(sender, e);
        }

        #region ICustomers Members

        public event NotifyCollectionChangedEventHandler CollectionChanged;

        public void Add(ICustomer customer)
        {
            // At the cap the customer is dropped silently. No check is made for a duplicate UID.
            if (Items.Count >= CustomerLimit) return;
            Items.Add(customer);
        }

        public void Update(ICustomer customer)
        {
            // First throws InvalidOperationException when no entry has this UID. Otherwise the
            // first match is replaced in place and keeps its position.
            var existing = Items.First(a => a.UID == customer.UID);
            var index = Items.IndexOf(existing);
            Items[index] = customer;
        }

        public void Remove(string uid)
        {
            // An unknown UID returns quietly. With duplicate UIDs only the first match is removed.
            if (Items.All(a => a.UID != uid)) return;
            var existing = Items.First(a => a.UID == uid);
            var index = Items.IndexOf(existing);
            Items.RemoveAt(index);
        }

        public int Count
        {
            get { return Items.Count; }
        }

        public void Clear()
        {
            Items.Clear();
        }

        public int CustomerLimit
        {
            // The limit is read on every call: 10 customers without the business edition and
            // 100000 with it. Switching edition does not trim a list that is already above the
            // limit.
            get { return lorlaLiaEnvironment.IsBusinessEditionActive ? 100000 : 10; }
            
        }

        #endregion
    }
}
