/*
 * Backs the About window with edition text, a licence line, a close command held back by a
 * UI-thread timer, and link commands. The timer is built from SecondsToDelay, and each
 * StateUpdated event refreshes the enabled state of CloseCommand. EnableClosingOfWindow exposes
 * the same CanExecute answer, and AboutView reads it when the window is closing. Each link command
 * records a page view with analytics and then opens the browser at an address taken from the
 * environment.
 */
using System;
using Microsoft.Practices.Prism.Commands;
using LorlaLia.Infrastructure.Interfaces;
using LorlaLia.InfraStructure.Xaml;
using LorlaLia.Infrastrucutre.Xaml.Interfaces;
using LorlaLia.Infrastrucutre.Xaml.Interfaces.Timer;
using LorlaLia.Languages.Properties;
using LorlaLia.Metrics.Interfaces;
using LorlaLia.Services.Interfaces;
using LorlaLia.Licensing.Interfaces;
using JetBrains.Annotations;

namespace LorlaLia.About
{
	public class AboutViewModel : ViewModelBase
	{
		/// <summary>
		/// AboutView reads this through a binding on every close attempt. It uses the same timer
		/// CanExecute as CanCloseWindow, so the button and the window always agree.
		/// </summary>
		[UsedImplicitly]
		public bool EnableClosingOfWindow { get { return _delayerOnUiThread.CanExecute(); }  }

		public string Edition
		{
			get
			{
				return IsProVersion ? Resources.LorlaLiaProfessionalEdition : Resources.LorlaLiaCommunityEdition;
			}
		}

        /// <summary>
        /// This is read from the environment on every access rather than cached, so Edition follows
        /// any change to it.
        /// </summary>
        public bool IsProVersion
        {
            get{ return _lorlaLiaEnvironment.IsBusinessEditionActive;}
        }

		/// <summary>
		/// The amount of time (in seconds) the close button will be disabled for.
		/// </summary>
		private int SecondsToDelay
		{
			// For example, a business licence gives a 0 second timer and any other licence gives 2
			// seconds.
			get { return IsProVersion ? 0 : 2; }
		}

		public AboutViewModel(IWebBrowserService webBrowserService, 
			                  ITimerOnUIThreadFactory timerOnUiThreadFactory, 
			                  ILorlaLiaEnvironment lorlaLiaEnvironment,
			                  ICryptoLicenseManager cryptoLicenseManager,
			                  ILorlaLiaAnalytics analytics)
		{
			// This must be assigned before the timer is created, because SecondsToDelay reads
			// IsProVersion, which reads this field.
			_lorlaLiaEnvironment = lorlaLiaEnvironment;
			_analytics = analytics;
			_delayerOnUiThread = timerOnUiThreadFactory.Create(SecondsToDelay,true);
			_delayerOnUiThread.StateUpdated += delayer_StateUpdated;

			//Get the license Info
			_licenseInformation = cryptoLicenseManager.GetLicenseInformation();

			// CanCloseWindow ties the command to the timer, so a bound button stays disabled until
			// the timer allows closing.
			CloseCommand = new DelegateCommand<object>(ExecuteCloseWindow, CanCloseWindow);

			// The analytics call comes first in each link command, so the page view is recorded
			// even if opening the browser then throws.
			OpenLorlaLiaProUriCommand = new DelegateCommand<object>(x =>
			{
				_analytics.TrackPageView("/AboutWindow/BusinessSubscription");
				webBrowserService.OpenWebBrowserTo(_lorlaLiaEnvironment.LinkToLorlaLiaProUri);
			});
			OpenCommunityEditionFaqUriCommand = new DelegateCommand<object>(x =>
            {
				_analytics.TrackPageView("/AboutWindow/CommunityEditionFAQ");
				webBrowserService.OpenWebBrowserTo (_lorlaLiaEnvironment.LinkToCommunityEditionFAQ);
			});
			OpenBusinessSubscriptionFaqUriCommand = new DelegateCommand<object>(x =>
            {
				_analytics.TrackPageView("/AboutWindow/BusinessEditionFAQ");
                webBrowserService.OpenWebBrowserTo(_lorlaLiaEnvironment.LinkToBusinessSubscriptionFAQ);
            });
            ViewBusinessEditionFeaturesCommand = new DelegateCommand<object>(x =>
            {
				_analytics.TrackPageView("/AboutWindow/BusinessEditionFeatures");
                webBrowserService.OpenWebBrowserTo(_lorlaLiaEnvironment.LinkToLorlaLiaBusinessFeatures);
            });
            ViewBusinessFacebookPageCommand = new DelegateCommand<object>(x =>
            {
				_analytics.TrackPageView("/AboutWindow/BusinessEditionFacebookPage");
                webBrowserService.OpenWebBrowserTo(_lorlaLiaEnvironment.LinkToFacebookPage);
            });
		}

		[UsedImplicitly]
		public DelegateCommand<object> CloseCommand { get; private set; }

		private void ExecuteCloseWindow( object args )
		{
			// This only sets the CloseWindow flag inherited from ViewModelBase and does not close
			// anything itself.
			CloseWindow = true;
		}

		private bool CanCloseWindow( object args )
		{
			return _delayerOnUiThread.CanExecute();
		}

		[UsedImplicitly]
		public DelegateCommand<object> OpenLorlaLiaProUriCommand { get; private set; }

		[UsedImplicitly]
		public DelegateCommand<object> OpenCommunityEditionFaqUriCommand { get; private set; }

        [UsedImplicitly]
        public DelegateCommand<object> OpenBusinessSubscriptionFaqUriCommand { get; private set; }

		[UsedImplicitly]
		public DelegateCommand<object> OpenBusinessOnceOffFaqUriCommand { get; private set; }

        [UsedImplicitly]
        public DelegateCommand<object> ViewBusinessEditionFeaturesCommand { get; private set; }

        [UsedImplicitly]
        public DelegateCommand<object> ViewBusinessFacebookPageCommand { get; private set; }

		[UsedImplicitly]
		public DelegateCommand<object> OpenLorlaLiaSubscribeCommand { get; private set; }

		[UsedImplicitly]
		public DelegateCommand<object> OpenManufacturingSolutionSiteCommand { get; private set; }

		[UsedImplicitly]
		public DelegateCommand<object> OpenKitchenDesignSolutionSiteUriCommand { get; private set; }

		[UsedImplicitly]
		public DelegateCommand<object> OpenBathroomDesignSolutionSiteUriCommand { get; private set; }

		public string LicenseInfo
		{
			// Built from the localized LicensedTo prefix and the user name and email, taken from
			// the licence information fetched once in the constructor.
			get { return Resources.LicensedTo +  " "+ _licenseInformation.UserName + " (" + _licenseInformation.UserEmail; }
		}

		private int _selectedAdvertIndex;

		/// <summary>
		/// The setter raises a change notification on every set, even when the index is unchanged.
		/// </summary>
		public int SelectedAdvertIndex
		{
			get
			{
				return _selectedAdvertIndex;
			}
			set
			{
				_selectedAdvertIndex = value;
				OnPropertyChanged("SelectedAdvertIndex");
			}
		}

		/// <summary>
		/// Prism's DelegateCommand is not re-queried automatically. Each timer state change must
		/// therefore raise CanExecuteChanged, or the close button keeps its old enabled state.
		/// </summary>
		private void delayer_StateUpdated( object sender, EventArgs e )
		{
			CloseCommand.RaiseCanExecuteChanged();
		}
		
		private readonly ILorlaLiaEnvironment _lorlaLiaEnvironment;

		private readonly ILorlaLiaAnalytics _analytics;
		private readonly ITimerOnUIThread _delayerOnUiThread;
		private readonly ILicenseInformation _licenseInformation;
	}
}
