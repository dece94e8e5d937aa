/*
 * Writes the single company logo option, whether to scale the logo to fit the page width, as one
 * XML element. The returned list is new on every call, always holds exactly that one element, and
 * takes its value at call time.
 */
using System.Collections.Generic;
using System.Xml.Linq;
using LorlaLia.Settings.Interfaces;

namespace LorlaLia.Settings.Xml
{
    using LorlaLia.Settings.Interfaces.Entity;

    public class SettingsCompanyLogoWrapperToXElement : ISettingsCompanyLogoWrapperToXElement
    {
        private readonly ISettingsCompanyLogo settingsCompanyLogo;

        public SettingsCompanyLogoWrapperToXElement(ISettingsCompanyLogo settingsCompanyLogo)
        {
            this.settingsCompanyLogo = settingsCompanyLogo;
        }

        public IEnumerable<XElement> CreateElements()
        {
            var elements = new List<XElement>
            {
                new XElement(
                    SettingsXmlNames.SettingsCompanyLogoScaleCompanyLogoToFitPageWidth,
                    this.settingsCompanyLogo.ScaleCompanyLogoToFitPageWidth), 
            };

            return elements;
        }
    }
}
