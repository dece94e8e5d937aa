/*
 * Loads misc settings from the registry into the caller's object, and separately reports whether
 * any are stored.
 */
using System;
using LorlaLia.Settings.Interfaces.Entity;

namespace LorlaLia.Settings.Interfaces
{
    public interface ISettingsMiscRegistryLoadRepository
    {
        void LoadFromRegistry(ISettingsMiscWrapper settingsMisc);

        Boolean CheckRegistrySettingsExist(ISettingsMiscWrapper settingsMisc);
    }
}
