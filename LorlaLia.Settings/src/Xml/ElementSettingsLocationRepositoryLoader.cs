namespace LorlaLia.Settings.Xml
{
    using System;

    using LorlaLia.Infrastructure.Interfaces;
    using LorlaLia.Settings.Interfaces;
    using LorlaLia.Settings.Interfaces.Entity;

    using global::System.Xml.Linq;

    /// <summary>
    /// The element settings location repository loader.
    /// </summary>
    public class ElementSettingsLocationRepositoryLoader : IElementSettingsLocationRepositoryLoader
    {
        /// <summary>
        /// The settings location wrapper.
        /// </summary>
        private readonly ISettingsLocationWrapper _settingsLocationWrapper;

        /// <summary>
        /// The xml element parser.
        /// </summary>
        private readonly IContainerElementParser _xElementParser;

        /// <summary>
        /// The _lorlalia environment.
        /// </summary>
        private readonly ILorlaLiaEnvironment _lorlaLiaEnvironment;

        /// <summary>
        /// Initializes a new instance of the <see cref="ElementSettingsLocationRepositoryLoader"/> class.
        /// </summary>
        /// <param name="settingsLocationWrapper">
        /// The settings location wrapper.
        /// </param>
        /// <param name="xElementParser">
        /// The x element parser.
        /// </param>
        /// <param name="lorlaLiaEnvironment">
        /// The lorlalia environment.
        /// </param>
        public ElementSettingsLocationRepositoryLoader(
            ISettingsLocationWrapper settingsLocationWrapper, 
            IContainerElementParser xElementParser, 
            ILorlaLiaEnvironment lorlaLiaEnvironment)
        {
            _settingsLocationWrapper = settingsLocationWrapper;
            _xElementParser = xElementParser;
            _lorlaLiaEnvironment = lorlaLiaEnvironment;
        }

        /// <summary>
        /// The load.
        /// </summary>
        /// <param name="xmlItem">
        /// The xml item.
        /// </param>
        /// <exception cref="ArgumentNullException">
        /// Null Exception
        /// </exception>
        public void Load(XContainer xmlItem)
        {
            if (xmlItem == null)
            {
                throw new ArgumentNullException("xmlItem");
            }

            // Both the custom path and its start-up copy read the same CustomSettingsFileLocation
            // element, so they always load equal; the start-up copy keeps the value seen at launch
            // while the other may be changed later.
            _settingsLocationWrapper.CustomSettingsFileLocation = _xElementParser.GetValue(
                xmlItem, 
                "CustomSettingsFileLocation", 
                _lorlaLiaEnvironment.DefaultApplicationSettingsPath);
            // Missing flag means the default application settings path is used, even if a custom
            // location string was read above.
            _settingsLocationWrapper.UseCustomSettingsLocation = _xElementParser.GetValue(
                xmlItem, 
                "UseCustomSettingsLocation", 
                false);
            _settingsLocationWrapper.CustomSettingsLocationApplicationStart = _xElementParser.GetValue(
                xmlItem, 
                "CustomSettingsFileLocation", 
                _lorlaLiaEnvironment.DefaultApplicationSettingsPath);
            // Reads the same UseCustomSettingsLocation element as the live flag, so after loading
            // both flags match.
            _settingsLocationWrapper.UseCustomSettingsLocationApplicationStart = _xElementParser.GetValue(
                xmlItem, 
                "UseCustomSettingsLocation", 
                false);
        }

    }
}
