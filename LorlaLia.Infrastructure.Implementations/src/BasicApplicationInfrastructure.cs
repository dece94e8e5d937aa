/*
 * Bundles five shared services (localization settings, miscellaneous settings, optimizer settings,
 * the Prism event aggregator and an image repository) into one object that consumers take instead
 * of each dependency separately. The constructor checks each argument for null and stores it in a
 * readonly field. The properties hand back those same instances, so every consumer sharing this
 * object sees the same services.
 */
using LorlaLia.Infrastructure.Interfaces;
using LorlaLia.Settings.Interfaces;
using LorlaLia.Settings.Interfaces.Entity;
using Microsoft.Practices.Prism.Events;


namespace LorlaLia.Infrastructure.Implementations
{
public class BasicApplicationInfrastructure : IBasicApplicationInfrastructure
{
	readonly ISettingsLocalization settingsLocalization;
	readonly ISettingsMiscWrapper settingsData;
	readonly ISettingsOptimizer settingsOptimizer;

	readonly IEventAggregator eventAggregator;

	readonly IImageRepository imageRepository;

	public BasicApplicationInfrastructure(ISettingsMiscWrapper settingsMiscWrapper, ISettingsOptimizer settingsOptimizer, 
		                                  IEventAggregator eventAggregator, IImageRepository imageRepository, ISettingsLocalization settingsLocalization)
	{
		// The checks run in this order, not in parameter order, and the first null argument
		// throws; both settings checks use the same message, so the text alone does not say which
		// one was missing.
		if (settingsOptimizer == null)
		{
			throw new BasicSettingsApplicationInfrastructureNotImplementedException("Settings infrastructure is required");
		}

		this.settingsOptimizer = settingsOptimizer;

		if (settingsMiscWrapper == null)
		{
			throw new BasicSettingsApplicationInfrastructureNotImplementedException("Settings infrastructure is required");
		}

		this.settingsData = settingsMiscWrapper;

		if (eventAggregator == null)
		{
			throw new BasicSettingsApplicationInfrastructureNotImplementedException("Event infrastructure is required");
		}

		this.eventAggregator = eventAggregator;

		if (imageRepository == null)
		{
			throw new BasicSettingsApplicationInfrastructureNotImplementedException("ImageRepository infrastructure is required");
		}
			
		this.imageRepository = imageRepository;

		if (settingsLocalization == null)
		{
			throw new BasicSettingsApplicationInfrastructureNotImplementedException("LocalizationLanguages infrastructure is required");
		}
		this.settingsLocalization = settingsLocalization;
	}

	/// <summary>
	/// Like every getter here, returns the instance checked in the constructor, so it cannot be
	/// null once construction has succeeded.
	/// </summary>
	public ISettingsLocalization SettingsLocalization
	{
		get
		{
			return settingsLocalization;
		}
	}


	public ISettingsMiscWrapper SettingsMiscWrapper
	{
		get
		{
			return settingsData;
		}
	}

	public ISettingsOptimizer SettingsOptimizer
	{
		get
		{
			return settingsOptimizer;
		}
	}

	public IEventAggregator EventAggregator
	{
		get
		{
			return eventAggregator;
		}
	}

	public IImageRepository ImageRepository
	{
		get
		{
			return imageRepository;
		}
	}
}
}
