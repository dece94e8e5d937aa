/*
 * Turns the startup delivery settings of an ISettingsDelivery into a list of eight XElements in a
 * fixed order: the charge, the two address lines, area code and name, province, country and GPS
 * field. The constructor supplies the settings object, which is read only when CreateElements
 * runs, so each call puts the current values into a new list.
 */
namespace LorlaLia.Settings.Xml
{
    #region

    using System.Collections.Generic;
    using System.Xml.Linq;

    using LorlaLia.Settings.Interfaces;
    using LorlaLia.Settings.Interfaces.Xml;

    #endregion
    public class SettingsDeliveryWrapperToXElement :  ISettingsDeliveryWrapperToXElement, ISettingsWrapperToXElement
    {
        #region Fields

        /// <summary>
        /// Held with no null check; a null reference fails only when CreateElements reads from it.
        /// </summary>
        private readonly ISettingsDelivery _settingsDelivery;

        #endregion

        #region Constructors and Destructors

        public SettingsDeliveryWrapperToXElement(ISettingsDelivery settingsDelivery)
        {
            _settingsDelivery = settingsDelivery;
        }

        #endregion        
        #region Implemented Interfaces

        #region ISettingsWrapperToXElement

        /// <summary>
        /// Element names match the property names exactly. A null value, such as a
        /// StartupDeliveryAddress2 of null, is written as an empty element instead of being left
        /// out.
        /// </summary>
        public IEnumerable<XElement> CreateElements()
        {
            var list = new List<XElement>
                           {
                               new XElement("StartupDeliveryCharge", _settingsDelivery.StartupDeliveryCharge),
                                new XElement("StartupDeliveryAddress1", _settingsDelivery.StartupDeliveryAddress1),
                                   new XElement("StartupDeliveryAddress2", _settingsDelivery.StartupDeliveryAddress2),
                                   new XElement("StartupDeliveryAreaCode", _settingsDelivery.StartupDeliveryAreaCode),
                                   new XElement("StartupDeliveryAreaName", _settingsDelivery.StartupDeliveryAreaName),
                                   new XElement("StartupDeliveryProvince", _settingsDelivery.StartupDeliveryProvince),
                                   new XElement("StartupDeliveryCountry", _settingsDelivery.StartupDeliveryCountry),
                                   new XElement("StartupDeliveryGPSCoord", _settingsDelivery.StartupDeliveryGPSCoord),
                                };
            return list;
        }
        #endregion

        #endregion
    }
}
