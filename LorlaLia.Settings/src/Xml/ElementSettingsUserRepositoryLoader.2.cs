/*
 * Reads the user's name, email address and title from the settings container into the shared user
 * settings object.
 */
using System;
using System.Xml.Linq;
using LorlaLia.Languages.Properties;
using LorlaLia.Settings.Interfaces;

namespace LorlaLia.Settings.Xml
{
    public class ElementSettingsUserRepositoryLoader : IElementSettingsUserRepositoryLoader
    {
        private readonly ISettingsUser _settingsUser;
        private readonly IContainerElementParser _containerElementParser;

        public ElementSettingsUserRepositoryLoader(ISettingsUser settingsUser, IContainerElementParser containerElementParser)
        {
            _containerElementParser = containerElementParser;
            _settingsUser = settingsUser;
        }

        /// <summary>
        /// A null container throws before any assignment. Otherwise the three properties are set in
        /// order, each lookup pairing a key resource with a matching placeholder resource
        /// (YourName, YourEmailAddress, YourTitle) as its third argument.
        /// </summary>
        public void Load(XContainer xmlItem)
        {
            if (xmlItem == null) 
                throw new ArgumentNullException(Resources.ElementSettingsRepositoryLoader_Load_XmlContainerElement_cannot_be_null_);

            _settingsUser.UserName = _containerElementParser.GetValue(xmlItem, Resources.UserName, Resources.YourName);
            _settingsUser.UserEmailAddress = _containerElementParser.GetValue(xmlItem, Resources.UserEmailAddress, Resources.YourEmailAddress);
            _settingsUser.UserTitle  = _containerElementParser.GetValue
                (
                    xmlItem,
                    Resources.UserTitle,
                    Resources.YourTitle
                );

        }
    }
}
