/*
 * Fills an injected ISettingsDelivery object from the child values of one XML container, reading
 * eight named entries through IContainerElementParser and assigning each to the matching startup
 * delivery property. The loader holds no state of its own. The settings object is changed in
 * place, so calling Load again overwrites the values.
 */
using System;
using System.Xml.Linq;
using LorlaLia.Settings.Interfaces;

namespace LorlaLia.Settings.Xml
{
    public class ElementSettingsDeliveryRepositoryLoader : IElementSettingsDeliveryRepositoryLoader
    {
        private readonly ISettingsDelivery _settingsDelivery;
        private readonly IContainerElementParser _containerElementParser;

        public ElementSettingsDeliveryRepositoryLoader(ISettingsDelivery settingsDelivery, IContainerElementParser containerElementParser)
        {
            _settingsDelivery = settingsDelivery;
            _containerElementParser = containerElementParser;
        }

        public void Load(XContainer xmlItem)
        {
            // The null check runs before any assignment, so a null container leaves the settings
            // object untouched.
            if (xmlItem == null) throw new ArgumentNullException("xmlItem");
            // The 0M literal is a decimal, so the charge goes through the decimal form of
            // GetValue. The other seven entries pass a string literal and are read as text.
            _settingsDelivery.StartupDeliveryCharge = _containerElementParser.GetValue(xmlItem, "StartupDeliveryCharge", 0M);
            _settingsDelivery.StartupDeliveryAddress1 = _containerElementParser.GetValue(xmlItem, "StartupDeliveryAddress1", "");
            _settingsDelivery.StartupDeliveryAddress2 = _containerElementParser.GetValue(xmlItem, "StartupDeliveryAddress2", "");
            _settingsDelivery.StartupDeliveryAreaCode = _containerElementParser.GetValue(xmlItem, "StartupDeliveryAreaCode", "");
            _settingsDelivery.StartupDeliveryAreaName = _containerElementParser.GetValue(xmlItem, "StartupDeliveryAreaName", "");
            _settingsDelivery.StartupDeliveryProvince = _containerElementParser.GetValue(xmlItem, "StartupDeliveryProvince", "");
            _settingsDelivery.StartupDeliveryCountry = _containerElementParser.GetValue(xmlItem, "StartupDeliveryCountry", "");
            _settingsDelivery.StartupDeliveryGPSCoord = _containerElementParser.GetValue(xmlItem, "StartupDeliveryGPSCoord", "");
        }
    }
}
