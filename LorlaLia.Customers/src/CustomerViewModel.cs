/*
 * Backs the customer edit dialog: it holds the customer being edited, the shared customer
 * collection used for duplicate checks, a notification dialog and the environment settings. Save
 * rejects a name that another customer already uses; otherwise it marks the model saved and sets
 * CloseWindow. Cancel only sets CloseWindow. The environment supplies IsProVersion, DisabledColor
 * and the link that BrowseToProVersionCommand opens.
 */
using System.Diagnostics;
using System.Linq;
using System.Windows.Media;
using LorlaLia.Domain.Customers.Interfaces;
using LorlaLia.Dialog.Interfaces;
using LorlaLia.Infrastructure;
using LorlaLia.Infrastructure.Interfaces;
using LorlaLia.InfraStructure.Xaml;
using Microsoft.Practices.Prism.Commands;
using LorlaLia.Languages.Properties;

namespace LorlaLia.Customers
{
    public class CustomerViewModel : ViewModelBase
    {
        private readonly ICustomer _customer;
        private readonly ICustomers _customers;
        private readonly INotificationDialog _notificationDialog;
        private readonly ILorlaLiaEnvironment _lorlaLiaEnvironment;

        public CustomerViewModel(ICustomer customer, ICustomers customers,
            INotificationDialog notificationDialog,
            ILorlaLiaEnvironment lorlaLiaEnvironment)
        {
            _customer = customer;
            _customers = customers;
            _notificationDialog = notificationDialog;
            _lorlaLiaEnvironment = lorlaLiaEnvironment;
            // Each command's can-execute predicate returns true, so these commands are always
            // enabled.
            SaveCommand = new DelegateCommand<object>(
                Save, x => true);
            CancelCommand = new DelegateCommand<object>(
                Cancel, x => true);
            BrowseToProVersionCommand = new DelegateCommand<object>(
                BrowseToProVersion, x => true);
        }

        private void BrowseToProVersion(object obj)
        {
            // The link is opened only when UrlValidator accepts it; otherwise the command does
            // nothing.
            if (UrlValidator.IsValidUrl(_lorlaLiaEnvironment.LinkToLorlaLiaProUri))
            {
                var process =
                    Process.Start(
                        new ProcessStartInfo(
                            _lorlaLiaEnvironment.LinkToLorlaLiaProUri));
                // Process.Start may return null when the shell hands the link to another program,
                // hence the null-conditional; Dispose frees only the Process handle.
                process?.Dispose();
            }
        }

        public DelegateCommand<object> SaveCommand { get; private set; }
        public DelegateCommand<object> CancelCommand { get; private set; }
        public DelegateCommand<object> SelectImageCommand { get; private set; }
        public DelegateCommand<object> ClearImageCommand { get; private set; }
        public DelegateCommand<object> AddReportTagCommand { get; private set; }
        public DelegateCommand<object> RemoveReportTagCommand { get; private set; }
        public DelegateCommand<object> AddSubSizeCommand { get; private set; }
        public DelegateCommand<object> EditSubSizeCommand { get; private set; }
        public DelegateCommand<object> DeleteSubSizeCommand { get; private set; }
        public DelegateCommand<object> BrowseToProVersionCommand { get; private set; }

        public bool IsProVersion => _lorlaLiaEnvironment.IsBusinessEditionActive;

        public ICustomer Customer => _customer;

        /// <summary>
        /// Set only by Save once the duplicate check passes; the caller reads it after the dialog
        /// closes.
        /// </summary>
        public bool IsSaved { get; set; }

        private void Save(object obj)
        {
            // The lowercased names are compared, and an entry with the same UID is skipped so the
            // edited customer does not match itself; e.g. saving "acme" while a customer with
            // another UID is named "ACME" finds a duplicate.
            var dups = from x in _customers
                where x.Name.ToLower() == _customer.Name.ToLower() 
                && x.UID != _customer.UID
                select x;

            if (dups.Any())
            {
                // The window stays open and IsSaved stays false, so the user can change the name
                // and try again.
                _notificationDialog.ShowError(Resources.Duplicate, Resources.Error);
                return;
            }

            IsSaved = true;
            CloseWindow = true;
        }

        private void Cancel(object obj)
        {
            CloseWindow = true;
        }

        /// <summary>
        /// A new brush is built on each read: a BrushConverter-parsed hex colour with the business
        /// edition, DarkKhaki otherwise.
        /// </summary>
        public SolidColorBrush DisabledColor
        {
            get
            {
                if (_lorlaLiaEnvironment.IsBusinessEditionActive)
                {
                    return
                        (SolidColorBrush)
                            new BrushConverter().ConvertFrom("#DFC591");
                }
                return new SolidColorBrush(Colors.DarkKhaki);
            }
        }
    }
}
