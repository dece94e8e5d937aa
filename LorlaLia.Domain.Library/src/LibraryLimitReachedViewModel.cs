/*
 * Backs the dialog shown when the library limit is reached. One command closes the window, and the
 * other opens a browser at the link that the environment supplies. The browser service is captured
 * by the command's lambda rather than kept in a field. The environment is stored, so the link is
 * read when the command runs.
 */
using JetBrains.Annotations;
using LorlaLia.InfraStructure.Xaml;
using Microsoft.Practices.Prism.Commands;
using LorlaLia.Infrastructure.Interfaces;
using LorlaLia.Services.Interfaces;

namespace LorlaLia.Domain.Library
{
    public class LibraryLimitReachedViewModel : ViewModelBase
    {
        private readonly ILorlaLiaEnvironment _lorlaLiaEnvironment;
        
        public LibraryLimitReachedViewModel(IWebBrowserService webBrowserService, ILorlaLiaEnvironment lorlaLiaEnvironment)
        {
            _lorlaLiaEnvironment = lorlaLiaEnvironment;
            // This command is always executable, and setting CloseWindow is how the dialog is told
            // to close.
            CloseCommand = new DelegateCommand<object>(p => CloseWindow = true, p => true);
            OpenLorlaLiaProUriCommand = new DelegateCommand<object>(p => OpenLorlaLiaDotCom(webBrowserService));
        }

        private void OpenLorlaLiaDotCom(IWebBrowserService webService)
        {
            webService.OpenWebBrowserTo(_lorlaLiaEnvironment.LinkToLorlaLiaProUri);
        }
        
        [UsedImplicitly]
        public DelegateCommand<object> CloseCommand { get; private set; }

        [UsedImplicitly]
        public DelegateCommand<object> OpenLorlaLiaProUriCommand { get; private set; }
    }
}
