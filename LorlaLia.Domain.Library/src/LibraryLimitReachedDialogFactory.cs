/*
 * Shows the modal dialog that tells the user the library item limit was reached, with a view model
 * given the web browser service and the environment. A new view and view model are built on every
 * call.
 */
using LorlaLia.Domain.Library.Interfaces;
using LorlaLia.Infrastructure.Interfaces;
using LorlaLia.Services.Interfaces;

namespace LorlaLia.Domain.Library
{
    public class LibraryLimitReachedDialogFactory : ILibraryLimitReachedDialogFactory
    {
        private readonly IWebBrowserService _webBrowserService;
        private readonly ILorlaLiaEnvironment _lorlaLiaEnvironment;
        public LibraryLimitReachedDialogFactory(IWebBrowserService webBrowserService, ILorlaLiaEnvironment lorlaLiaEnvironment)
        {
            _lorlaLiaEnvironment = lorlaLiaEnvironment;
            _webBrowserService = webBrowserService;
        }

        public void ShowDialog()
        {
            var dialog = new LibraryLimitReachedView();
            var viewModel = new LibraryLimitReachedViewModel(_webBrowserService, _lorlaLiaEnvironment);
            dialog.DataContext = viewModel;
            // The dialog result is not read, so callers carry on the same way however the dialog
            // is closed.
            dialog.ShowDialogModal();
        }
    }
}
