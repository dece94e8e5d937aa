/*
 * Backs an upgrade dialog with two commands. The open command first records a LinkToLorlaLiaPro
 * analytics event tagged with the caller-supplied source, then opens a browser at the
 * environment's pro link. The close command sets the inherited CloseWindow flag. The browser
 * service is captured by the command's lambda instead of being kept in a field.
 */
using LorlaLia.Handlers;
using LorlaLia.Infrastructure;
using LorlaLia.Infrastructure.Interfaces;
using LorlaLia.InfraStructure.Xaml;
using LorlaLia.Languages;
using LorlaLia.Metrics.Constants;
using LorlaLia.Metrics.Interfaces;
using LorlaLia.Optimize.Interfaces;
using LorlaLia.Services.Interfaces;
using Microsoft.Practices.Prism.Commands;

namespace LorlaLia.Domain.Job.Dialogs
{
    public class UpgradeViewModel : ViewModelBase
    {
        private readonly ILorlaLiaEnvironment lorlaLiaEnvironment;
        private readonly ILorlaLiaAnalytics analytics;
        /// <summary>
        /// Sent along with each analytics event this dialog raises.
        /// </summary>
        private readonly string source;

        public UpgradeViewModel(IWebBrowserService webBrowserService, ILorlaLiaEnvironment lorlaLiaEnvironment, ILorlaLiaAnalytics analytics, string source)
        {
            this.lorlaLiaEnvironment = lorlaLiaEnvironment;
            this.analytics = analytics;
            this.source = source;
            // No can-execute predicate is given, so this command stays enabled.
            OpenLorlaLiaProUriCommand = new DelegateCommand<object>(o => OpenLorlaLiaProUriCommandHandler(webBrowserService));
            CloseCommand = new DelegateCommand<object>(o => CloseCommandHandler(), o => true);
        }

        public DelegateCommand<object> CloseCommand { get; private set; }
        public DelegateCommand<object> OpenLorlaLiaProUriCommand { get; private set; }

        private void OpenLorlaLiaProUriCommandHandler(IWebBrowserService webBrowserService)
        {
            // Tracking runs before the browser call, so the event is recorded even if opening the
            // link fails.
            analytics.TrackEvent(Events.LinkToLorlaLiaPro, source);
            webBrowserService.OpenWebBrowserTo(lorlaLiaEnvironment.LinkToLorlaLiaProUri);
        }

        private void CloseCommandHandler()
        {
            CloseWindow = true;
        }
    }
}
