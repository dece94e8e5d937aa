using System;
using System.IO;
using System.Linq;
using Infrastructure.Tests;
using LorlaLia.Customers;
using LorlaLia.Dialog.Interfaces;
using LorlaLia.Domain.Customers;
using LorlaLia.Domain.Customers.Interfaces;
using LorlaLia.Handlers;
using LorlaLia.Infrastructure;
using LorlaLia.Infrastructure.Interfaces;
using LorlaLia.Interfaces;
using LorlaLia.Services.Interfaces;
using LorlaLia.Xml;
using Xunit;
using CustomerList = LorlaLia.Domain.Customers.Customers;

namespace Customers.Tests
{
    /// <summary>
    /// Customers as the program joins them: the customer dialog's and the manager's view models over
    /// one shared list, the repository writing XML under a temp folder, in the community edition.
    /// The dialogs are WPF windows, so the tests play what the window does (type, save) and stop
    /// where a path reads a hidden text.
    /// </summary>
    public class CustomersTests : IDisposable
    {
        private readonly string _folder = Path.Combine(Path.GetTempPath(), "Customers.Tests." + Guid.NewGuid().ToString("N"));
        private readonly Fake<ILorlaLiaEnvironment> _environment = new Fake<ILorlaLiaEnvironment>();
        private readonly Fake<IPromptDialog> _prompt = new Fake<IPromptDialog>();
        private readonly Fake<ILorlaLiaAnalytics> _analytics = new Fake<ILorlaLiaAnalytics>();
        private readonly CustomerFactory _factory = new CustomerFactory(new UIDFactory());
        private readonly XmlFileCustomerRepositorySource _source;
        private readonly ICustomers _customers;
        private readonly CustomerRepository _repository;
        private readonly CustomerViewModelFactory _customerDialogs;
        private readonly CustomersViewModelFactory _managers;

        public CustomersTests()
        {
            _environment.On("ApplicationCustomersPath", Path.Combine(_folder, "Customers", "customers.xml"));
            _customers = new CustomerList(_environment.Object);
            _source = new XmlFileCustomerRepositorySource(new Fake<IVersion>().Object, _environment.Object, new LorlaLiaXElement());
            _repository = new CustomerRepository(_source, _environment.Object, _analytics.Object);
            var exceptionHandler = new Fake<IExceptionHandler>().Object;
            _customerDialogs = new CustomerViewModelFactory(_customers, new Fake<INotificationDialog>().Object, _environment.Object,
                _factory, _repository, exceptionHandler);
            _managers = new CustomersViewModelFactory(_customers, _prompt.Object, _customerDialogs, _factory,
                new UniqueCustomerNameGenerator<ICustomer>(), _repository,
                new CustomerLimitReachedDialogFactory(new Fake<IWebBrowserService>().Object, _environment.Object),
                _environment.Object, exceptionHandler);
        }

        public void Dispose()
        {
            if (Directory.Exists(_folder)) Directory.Delete(_folder, true);
        }

        [Fact]
        public void KeepCustomers_AddChangeSelect_ThenRemovingAndStoringStopAtHiddenTexts()
        {
            // Add, as AddCustomer does around its window: a new customer, typed in and saved.
            var added = _factory.Create();
            var addDialog = _customerDialogs.Create(added);
            added.Name = "Acme";
            addDialog.SaveCommand.Execute(null);
            Assert.True(addDialog.IsSaved && addDialog.CloseWindow);
            _customers.Add(added);

            // Change, as EditCustomer does: the window edits a copy, which replaces the entry by UID.
            var editDialog = _customerDialogs.Create(_factory.CopyExisting(added));
            editDialog.Customer.Name = "Acme Ltd";
            editDialog.Customer.Phone = "555 0100";
            editDialog.SaveCommand.Execute(null);
            Assert.True(editDialog.IsSaved);
            _customers.Update(editDialog.Customer);
            var changed = _customers.Single();
            Assert.Equal(new[] { added.UID, "Acme Ltd", "555 0100" }, new[] { changed.UID, changed.Name, changed.Phone });
            Assert.Equal("Acme", added.Name);

            // Select: the manager lists it and offers its commands; the job's selector hands it back.
            var manager = _managers.Create();
            manager.SelectedCustomer = manager.FilteredCustomers.Single();
            Assert.True(manager.EditCommand.CanExecute(null) && manager.RemoveCommand.CanExecute(null));
            var selector = new CustomerSelectorViewModel(null, _customers, _managers, _customerDialogs);
            Assert.False(selector.SelectCommand.CanExecute(null));
            selector.SelectedCustomer = selector.Customers.Single();
            selector.SelectCommand.Execute(null);
            Assert.True(selector.IsSelected && selector.CloseWindow);
            Assert.Same(changed, selector.SelectedCustomer);

            // Removing asks first, in words from the hidden language table; storing names its XML
            // elements from the assembly's hidden string table. Nothing is removed or written.
            AssertStopsAt("Embedded.EncodedStringTable", () => manager.RemoveCommand.Execute(null));
            Assert.Empty(_prompt.Calls);
            AssertStopsAt("EmbeddedAssemblies.StringResolver", () => _repository.SaveCustomers(_customers));
            Assert.Single(_customers);
            Assert.False(Directory.Exists(_folder));
        }

        [Fact]
        public void CommunityEditionKeepsTenCustomers_TheBusinessEditionMore()
        {
            for (var i = 0; i < 11; i++) _customers.Add(_factory.Create());
            Assert.Equal(10, _customers.Count);

            _environment.On("IsBusinessEditionActive", true);
            _customers.Add(_factory.Create());
            Assert.Equal(11, _customers.Count);
        }

        /// <summary>
        /// Below the limit a duplicate is cloned and goes on to number its name (a hidden format);
        /// at ten the manager shows the limit notice instead, a WPF window that Mono cannot load.
        /// </summary>
        [Fact]
        public void TheManagerRefusesToDuplicateAtTheCommunityLimit()
        {
            for (var i = 0; i < 9; i++) _customers.Add(NamedCustomer("Customer " + i));
            var manager = _managers.Create();
            manager.SelectedCustomer = _customers.First();
            AssertStopsAt("EmbeddedAssemblies.StringResolver", () => manager.DuplicateCommand.Execute(null));

            _customers.Add(NamedCustomer("Customer 9"));
            var atLimit = Record.Exception(() => manager.DuplicateCommand.Execute(null));
            Assert.Contains("PresentationFramework", atLimit.ToString());
            Assert.Equal(10, _customers.Count);
        }

        [Fact]
        public void SavingTheDialog_RefusesAnotherCustomersNameInAnyCase_ButNotItsOwn()
        {
            var acme = NamedCustomer("Acme");
            _customers.Add(acme);
            var own = _customerDialogs.Create(_factory.CopyExisting(acme));
            own.Customer.Name = "ACME";
            own.SaveCommand.Execute(null);
            Assert.True(own.IsSaved);

            var other = _customerDialogs.Create(NamedCustomer("acme"));
            AssertStopsAt("Embedded.EncodedStringTable", () => other.SaveCommand.Execute(null));
            Assert.False(other.IsSaved || other.CloseWindow);
        }

        [Fact]
        public void TheListUpdatesAndRemovesByUid()
        {
            var first = NamedCustomer("First");
            var second = NamedCustomer("Second");
            _customers.Add(first);
            _customers.Add(second);

            _customers.Remove("no such uid");
            _customers.Remove(first.UID);

            Assert.Same(second, _customers.Single());
            Assert.Throws<InvalidOperationException>(() => _customers.Update(first));
        }

        [Fact]
        public void Loading_ReplacesTheListUpToTheLimit_ThenStopsAtTheHiddenMetricName()
        {
            var stored = new CustomerList(new Fake<ILorlaLiaEnvironment>().On("IsBusinessEditionActive", true).Object);
            for (var i = 0; i < 15; i++) stored.Add(_factory.Create());
            var source = new Fake<ICustomerRepositorySource>().On("Load", stored);
            var repository = new CustomerRepository(source.Object, _environment.Object, _analytics.Object);
            var old = NamedCustomer("Old");
            _customers.Add(old);

            AssertStopsAt("Embedded.EncodedStringTable", () => repository.LoadCustomers(_customers));

            Assert.Equal(10, _customers.Count);
            Assert.DoesNotContain(old, _customers);
            Assert.Empty(_analytics.Calls);
        }

        [Fact]
        public void AMissingFileLoadsAsNoCustomers()
        {
            Assert.Empty(_source.Load(Path.Combine(_folder, "Customers", "customers.xml")));
        }

        private ICustomer NamedCustomer(string name)
        {
            var customer = _factory.Create();
            customer.Name = name;
            return customer;
        }

        private static void AssertStopsAt(string hiddenTable, Action action)
        {
            var stop = Assert.Throws<TypeInitializationException>(action);
            Assert.Equal(hiddenTable, stop.TypeName);
        }
    }
}
