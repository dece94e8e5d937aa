/*
 * Opens the upgrade offer window. Each ShowDialog call builds a new view and view model, gives the
 * view model the three injected services and the source string, and then shows the view.
 */
using System.Windows;
using LorlaLia.Domain.Job.Interfaces;
using LorlaLia.Infrastructure.Interfaces;
using LorlaLia.Metrics.Interfaces;
using LorlaLia.Services.Interfaces;

namespace LorlaLia.Domain.Job.Dialogs
{
  public class UpgradeViewFactory : IUpgradeViewFactory
  {
    private readonly IWebBrowserService webBrowserService;
    private readonly ILorlaLiaEnvironment lorlaLiaEnvironment;
    private readonly ILorlaLiaAnalytics analytics;

    public UpgradeViewFactory(IWebBrowserService webBrowserService, ILorlaLiaEnvironment lorlaLiaEnvironment, ILorlaLiaAnalytics analytics)
    {
      this.webBrowserService = webBrowserService;
      this.lorlaLiaEnvironment = lorlaLiaEnvironment;
      this.analytics = analytics;
    }

    /// <summary>
    /// When the caller passes no argument, "Unknown Source" is handed to the view model as the
    /// source.
    /// </summary>
    public void ShowDialog(string source = "Unknown Source")
    {
      var view = new UpgradeView();
      var uvc = new UpgradeViewModel(webBrowserService, lorlaLiaEnvironment, analytics, source);
      // The view model must be set as DataContext before ShowDialog, so that the window is bound
      // when it appears.
      view.DataContext = uvc;
      view.ShowDialog();
    }
  }
}
