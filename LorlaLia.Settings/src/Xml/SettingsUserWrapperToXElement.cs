/*
 * Turns the user settings into three XML elements (name, email address and title), read from the
 * ISettingsUser given to the constructor.
 */
using System.Collections.Generic;
using System.Xml.Linq;
using LorlaLia.Settings.Interfaces;

namespace LorlaLia.Settings.Xml
{
    public class SettingsUserWrapperToXElement : ISettingsUserWrapperToXElement
    {
        private readonly ISettingsUser _settingsUser;

        public SettingsUserWrapperToXElement(ISettingsUser settingsUser)
        {
            this._settingsUser = settingsUser;
        }

        public IEnumerable<XElement> CreateElements()
        {
            // Values are captured when this method runs, so later edits to the user settings do
            // not change a list already returned.
            var elements = new List<XElement>
                        {
                            new XElement("UserName", _settingsUser.UserName),
                            new XElement("UserEmailAddress", _settingsUser.UserEmailAddress),
                            new XElement("UserTitle", _settingsUser.UserTitle)
                        };
            return elements;
        }
    }
}
