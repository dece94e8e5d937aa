/*
 * Backs the library-limit notice with two commands: close sets the inherited CloseWindow flag, and
 * the other opens the professional-edition link through the browser service.
 */
using JetBrains.Annotations;
using LorlaLia.Infrastructure.Interfaces;
using LorlaLia.InfraStructure.Xaml;
using LorlaLia.Services.Interfaces;
using Microsoft.Practices.Prism.Commands;

namespace LorlaLia.Customers
{
	public class LibraryLimitReachedViewModel : ViewModelBase
	{
		private readonly ILorlaLiaEnvironment _lorlaLiaEnvironment;

		public LibraryLimitReachedViewModel(IWebBrowserService webBrowserService, ILorlaLiaEnvironment lorlaLiaEnvironment)
		{
			_lorlaLiaEnvironment = lorlaLiaEnvironment;
			// The window is closed by setting CloseWindow to true rather than by closing directly,
			// and the second lambda always allows this command.
			CloseCommand = new DelegateCommand<object>(_ => CloseWindow = true, _ => true);
			OpenLorlaLiaProUriCommand = new DelegateCommand<object>(_ => OpenLorlaLiaWebsite(webBrowserService));
		}

		private void OpenLorlaLiaWebsite(IWebBrowserService webBrowserService)
		{
			// The link is read from the environment each time the command runs, not once at
			// construction.
			webBrowserService.OpenWebBrowserTo(_lorlaLiaEnvironment.LinkToLorlaLiaProUri);
		}

		[UsedImplicitly]
		public DelegateCommand<object> CloseCommand { get; private set; }

		[UsedImplicitly]
		public DelegateCommand<object> OpenLorlaLiaProUriCommand { get; private set; }
	}
}
