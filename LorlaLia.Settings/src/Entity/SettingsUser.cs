/*
 * Holds three free-text details about the user: name, email address and title. Each is null until
 * assigned, and no format check is made, so an email address is stored exactly as given.
 */
using LorlaLia.Settings.Interfaces;

namespace LorlaLia.Settings.Entity
{
    public class SettingsUser : ISettingsUser
    {
        /// <summary>
        /// Gets or sets the name of the user.
        /// </summary>
        /// <value>
        /// The name of the user.
        /// </value>
        public string UserName { get; set; }
        /// <summary>
        /// Gets or sets the user email address.
        /// </summary>
        /// <value>
        /// The user email address.
        /// </value>
        public string UserEmailAddress { get; set; }
        /// <summary>
        /// Gets or sets the user title.
        /// </summary>
        /// <value>
        /// The user title.
        /// </value>
        public string UserTitle { get; set; }
    }
}
