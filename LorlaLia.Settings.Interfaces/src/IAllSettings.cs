/*
 * Exposes the miscellaneous settings wrapper as a read-only property, its only member.
 */
using LorlaLia.Languages;
using LorlaLia.Measurements.Interfaces;
using LorlaLia.Settings.Interfaces.Entity;


namespace LorlaLia.Settings.Interfaces
{
    public interface IAllSettings
    {
        ISettingsMiscWrapper SettingsMiscWrapper { get; }
    }
}
