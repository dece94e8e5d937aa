/*
 * Loads the company logo scaling flag from an XML container into the shared ISettingsCompanyLogo
 * object, using the container parser's bool overload.
 */
namespace LorlaLia.Settings.Xml
{
    #region

    using System;
    using LorlaLia.Settings.Interfaces;
    using LorlaLia.Settings.Interfaces.Entity;
    using System.Xml.Linq;

    #endregion

    public class ElementSettingsCompanyLogoRepositoryLoader : IElementSettingsCompanyLogoRepositoryLoader
    {
        private readonly ISettingsCompanyLogo settingsCompanyLogo;
        private readonly IContainerElementParser containerElementParser;

        public ElementSettingsCompanyLogoRepositoryLoader(ISettingsCompanyLogo settingsCompanyLogo, IContainerElementParser containerElementParser)
        {
            this.containerElementParser = containerElementParser;
            this.settingsCompanyLogo = settingsCompanyLogo;
        }

        public void Load(XContainer xmlItem)
        {
            if (xmlItem == null)
            {
                throw new ArgumentNullException("xmlItem");
            }

            // The false literal selects the bool overload, and an absent element sets the flag to
            // false, replacing any value it held before.
            this.settingsCompanyLogo.ScaleCompanyLogoToFitPageWidth = this.containerElementParser.GetValue(xmlItem, SettingsXmlTags.CompanyLogoScaleToFitPageWidth, false);
        }
    }
}
