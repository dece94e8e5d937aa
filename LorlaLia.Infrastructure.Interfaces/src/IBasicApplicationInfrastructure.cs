/*
 * Bundles the localization, miscellaneous and optimizer settings, the Prism event aggregator and
 * the image repository so a module can receive them as one dependency.
 */
using LorlaLia.Settings.Interfaces;
using LorlaLia.Settings.Interfaces.Entity;

using Microsoft.Practices.Prism.Events;

namespace LorlaLia.Infrastructure.Interfaces
{
    public interface IBasicApplicationInfrastructure
    {
        ISettingsLocalization SettingsLocalization { get; }
        ISettingsMiscWrapper SettingsMiscWrapper { get; }
        ISettingsOptimizer SettingsOptimizer { get; }
        IEventAggregator EventAggregator { get; }

        IImageRepository ImageRepository { get; }
    }
}
