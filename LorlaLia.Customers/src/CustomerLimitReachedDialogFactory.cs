/*
 * Builds and shows the modal notice for a reached customer library limit, giving each call a fresh
 * view and view model made from the two injected services.
 */
using LorlaLia.Infrastructure.Interfaces;
using LorlaLia.Services.Interfaces;

namespace LorlaLia.Customers
{
	public class CustomerLimitReachedDialogFactory
	{
		private readonly IWebBrowserService _webBrowserService;
		private readonly ILorlaLiaEnvironment _lorlaLiaEnvironment;

		public CustomerLimitReachedDialogFactory(IWebBrowserService webBrowserService, ILorlaLiaEnvironment lorlaLiaEnvironment)
		{
			_lorlaLiaEnvironment = lorlaLiaEnvironment;
			_webBrowserService = webBrowserService;
		}

		public void ShowDialog()
		{
			var customerDeletionFailedView = new CustomerLimitReachedView();

			var viewModel = new LibraryLimitReachedViewModel(_webBrowserService, _lorlaLiaEnvironment);

			// The data context is set before the window is shown, so its bindings resolve against
			// this view model as soon as it opens.
			customerDeletionFailedView.DataContext = viewModel;
			customerDeletionFailedView.ShowDialogModal();
		}
	}
}
