/*
 * Reports whether the settings folder exists, without looking at its contents or checking whether
 * it can be read.
 */
using System.IO;
using LorlaLia.Infrastructure.SettingsBackup.Interfaces;

namespace LorlaLia.Infrastructure.SettingsBackup
{
    public class SettingsFolderChecker : ISettingsFolderChecker
    {
        public bool SettingsFolderExist()
        {
            var doesSettingsFolderExist = Directory.Exists(SettingsLocations.SettingsFolderLocation);
            return doesSettingsFolderExist;
        }
    }
}
