/*
 * Reads the program version recorded with the saved settings and hands it to the misc-settings
 * wrapper. If no version is recorded, the running program's own version is used.
 * EnsureLatestVersion is the public entry point and currently performs only this one step.
 */
namespace LorlaLia.Settings
{
    using System;
    using System.Reflection;
    using Interfaces;
    using Interfaces.Entity;
    using Infrastructure.Interfaces;
    using Infrastructure.SettingsBackup.Interfaces;

    public class SettingsUpgrader : ISettingsUpgrader
    {
        private readonly ISettingsMiscWrapper _settingsMiscWrapper;
        private readonly ILorlaLiaEnvironment _lorlaLiaEnvironment;

        public SettingsUpgrader(ISettingsMiscWrapper settingsMiscWrapper, ILorlaLiaEnvironment lorlaLiaEnvironment)
        {
            _settingsMiscWrapper = settingsMiscWrapper;
            _lorlaLiaEnvironment = lorlaLiaEnvironment;
        }

        /// <summary>
        /// Callers are expected to run this before relying on
        /// VersionOfLorlaLiaWhenSettingsWereSetLast.
        /// </summary>
        public void EnsureLatestVersion()
        {
            this.EnsureLorlaLiaVersionWasSet();
        }

        private void EnsureLorlaLiaVersionWasSet()
        {
            var reg = this._lorlaLiaEnvironment.ApplicationRegistryPath;
            // When the value is absent, the entry assembly's version text is used, so settings
            // with no recorded version count as written by this build. A value stored as anything
            // other than text makes the cast throw InvalidCastException.
            this._settingsMiscWrapper.VersionOfLorlaLiaWhenSettingsWereSetLast = (String)reg.GetValue("VersionOfLorlaLiaWhenSettingsWereSetLast", Assembly.GetEntryAssembly().GetName().Version.ToString());
        }
    }
}
