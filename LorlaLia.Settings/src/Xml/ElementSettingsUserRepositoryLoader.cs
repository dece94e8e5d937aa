/*
 * Fills the user's name, email address and title from the settings XML, using placeholder text
 * from the language resources for any element that is missing.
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

        public ElementSettingsUserRepositoryLoader(
            ISettingsUser settingsUser, 
            IContainerElementParser containerElementParser)
        {
            _containerElementParser = containerElementParser;
            _settingsUser = settingsUser;
        }

        public void Load(XContainer xmlItem)
        {
            if (xmlItem == null) throw new ArgumentNullException("xmlItem");

            // The fallbacks are resource strings, so a settings file without these elements yields
            // resource text rather than an empty value.
            _settingsUser.UserName = _containerElementParser.GetValue(xmlItem, "UserName", Resources.YourName);
            _settingsUser.UserEmailAddress = _containerElementParser.GetValue(xmlItem, "UserEmailAddress", Resources.YourEmailAddress);
            _settingsUser.UserTitle = _containerElementParser.GetValue(xmlItem, "UserTitle", Resources.YourTitle);
        }
    }
}
