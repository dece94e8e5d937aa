/*
 * Writes the company logo scaling choice as a single ScaleCompanyLogoToFitPageWidth element.
 */
using System.Collections.Generic;
using System.Xml.Linq;
using LorlaLia.Settings.Interfaces;
using LorlaLia.Settings.Interfaces.Entity;

namespace LorlaLia.Settings.Xml
{
    public class SettingsCompanyLogoWrapperToXElement : ISettingsCompanyLogoWrapperToXElement
    {
        private readonly ISettingsCompanyLogo _settingsCompanyLogo;

        public SettingsCompanyLogoWrapperToXElement(
            ISettingsCompanyLogo settingsCompanyLogo)
        {
            _settingsCompanyLogo = settingsCompanyLogo;
        }

        /// <summary>
        /// Builds a new one-item list on every call, with the current value turned into text as the
        /// element is built. There is no wrapping parent element.
        /// </summary>
        public IEnumerable<XElement> CreateElements()
        {
            var settingElements = new List<XElement>()
            {
                new XElement("ScaleCompanyLogoToFitPageWidth", _settingsCompanyLogo.ScaleCompanyLogoToFitPageWidth)
            };

            return settingElements;
        }
    }
}
