namespace LorlaLia.Settings.Entity
{
    #region using

    using LorlaLia.Settings.Interfaces;

    #endregion

    /// <summary>
    ///     The SettingsUser class is using by SettingsIO when its loading and
    ///     saving the settings.
    ///     It is also using by the ProjectHost in LorlaLiaDotNet for storing the
    ///     settings in a project file.
    /// </summary>
    /// <remarks>
    ///     SettingsIO -- reads/writes --> SettingsHost
    /// </remarks>
    public class SettingsUser : ISettingsUser

    {
        #region Properties

        /// <summary>
        ///     Gets or sets the name of the user.
        /// </summary>
        /// <remarks>
        ///     No description
        ///     is present for the ISettingsUser interface.
        /// </remarks>
        public string UserName { get; set; }

        /// <summary>
        ///     Gets or sets the user email address.
        /// </summary>
        /// <remarks>
        ///     No description is present for
        ///     the ISettingsUser interface.
        /// </remarks>
        public string UserEmailAddress { get; set; }

        /// <summary>
        ///     Gets or sets the user title.
        /// </summary>
        /// <remarks>
        ///     No description is present for
        ///     the ISettingsUser interface.
        /// </remarks>
        public string UserTitle { get; set; }

        #endregion
    }
}
