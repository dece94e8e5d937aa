namespace LorlaLia.Settings.Entity
{
    #region using

    using LorlaLia.Settings.Interfaces;

    #endregion

    /// <summary>
    ///     The SettingsSummary class implements the ISettingsSummary interface.
    ///     It is using by SettingsIO when its loading and saving the settings.
    ///     It is also using by the ProjectHost in LorlaLiaDotNet for storing the settings
    ///     in a project file.
    /// </summary>
    /// <remarks>
    ///     SettingsIO -- reads/writes --> SettingsHost
    /// </remarks>
    public class SettingsSummary : ISettingsSummary
    {
        /// <summary>
        ///     Gets or sets a value indicating whether [show profit].
        /// </summary>
        /// <remarks>
        ///     No description is present for
        ///     the ISettingsSummary interface.
        /// </remarks>
        public bool ShowProfit { get; set; }

        /// <summary>
        ///     Gets or sets a value indicating whether [show sheet utilization
        ///     graph].
        /// </summary>
        /// <remarks>
        ///     No description is present for
        ///     the ISettingsSummary interface.
        /// </remarks>
        public bool ShowSheetUtilizationGraph { get; set; }

        /// <summary>
        ///     Gets or sets a value indicating whether [show pricing graph].
        /// </summary>
        /// <remarks>
        ///     No description is present for
        ///     the ISettingsSummary interface.
        /// </remarks>
        public bool ShowPricingGraph { get; set; }
    }
}
