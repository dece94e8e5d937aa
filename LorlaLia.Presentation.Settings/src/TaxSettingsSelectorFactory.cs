/*
 * Builds the tax settings selector view model from the injected tax settings, event aggregator,
 * misc settings wrapper, browser service and environment. Create returns a new view model for a
 * caller to host. ShowDialog builds its own separate instance, binds it as the DataContext of a
 * TaxSettingsSelectorView and blocks until that modal window closes. Every call makes a new view
 * model, so only the injected services are shared between calls. ShowDialog reads nothing back
 * from the view model after the window closes.
 */
using LorlaLia.Infrastructure.Interfaces;
using LorlaLia.Services.Interfaces;
using Microsoft.Practices.Prism.Events;
using LorlaLia.Settings.Interfaces;
using LorlaLia.Settings.Interfaces.Entity;

namespace LorlaLia.Presentation.Settings
{
	public class TaxSettingsSelectorFactory : ITaxSettingsSelectorFactory
	{
		private readonly ISettingsTax _settingsTax;
		private readonly IEventAggregator _eventAggregator;
		private readonly ISettingsMiscWrapper _settingsMiscWrapper;
	    private readonly ILorlaLiaEnvironment _lorlaLiaEnvironment;
	    private readonly IWebBrowserService _webBrowserService;

	    public TaxSettingsSelectorFactory(ISettingsTax settingsTax, IEventAggregator eventAggregator, ISettingsMiscWrapper settingsMiscWrapper, ILorlaLiaEnvironment lorlaLiaEnvironment, IWebBrowserService webBrowserService)
	    {
	        _webBrowserService = webBrowserService;
	        _lorlaLiaEnvironment = lorlaLiaEnvironment;
	        _settingsTax = settingsTax;
	        _eventAggregator = eventAggregator;
	        _settingsMiscWrapper = settingsMiscWrapper;
	    }

	    public TaxSettingsSelectorViewModel Create()
		{
            var viewModel = new TaxSettingsSelectorViewModel(_settingsTax, _eventAggregator, _settingsMiscWrapper, _webBrowserService, _lorlaLiaEnvironment);

            return viewModel;
		}

		public void ShowDialog()
		{
            var viewModel = new TaxSettingsSelectorViewModel(_settingsTax, _eventAggregator, _settingsMiscWrapper, _webBrowserService, _lorlaLiaEnvironment);
            var dialogView = new TaxSettingsSelectorView { DataContext = viewModel };
		    dialogView.ShowDialogModal();
		}
	}
}
