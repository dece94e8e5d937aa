/*
 * Copies the input item panel settings from an XML container into the shared
 * IInputItemPanelSettings object. Load reads each setting through the container parser with a
 * default of its own and assigns the result. An element that is absent therefore resets its
 * setting to that default rather than keeping the earlier value.
 */
namespace LorlaLia.Settings
{
    #region Using Directives

    using System;
    using LorlaLia.Settings.Interfaces;
    using System.Xml.Linq;

    #endregion

    public class XElementInputItemSettingsRepositoryLoader : IXElementInputItemSettingsRepositoryLoader
    {
        #region Fields

        private readonly IInputItemPanelSettings inputItemPanelSettings;

        private readonly IContainerElementParser containerElementParser;
      

        #endregion

        #region Constructors and Destructors

        public XElementInputItemSettingsRepositoryLoader(
            IInputItemPanelSettings inputItemPanelSettings,
            IContainerElementParser containerElementParser)
        {
            this.containerElementParser = containerElementParser;
            this.inputItemPanelSettings = inputItemPanelSettings;
           
        }

        #endregion

        #region Implemented Interfaces

        #region IXElementInputItemSettingsRepositoryLoader

        public void Load(XContainer xmlItem)
        {
            if (xmlItem == null)
            {
                throw new ArgumentNullException("xmlItem");
            }

            // The type of the default literal picks the parser overload: 0.0 goes to the double
            // one, 0 and 2 to the int one, true and false to the bool one. Writing 0 instead of
            // 0.0 here would parse the length as an int.
            this.inputItemPanelSettings.MinPieceLength = this.containerElementParser.GetValue(xmlItem, SettingsXmlTags.MinPieceLength, 0.0);
            this.inputItemPanelSettings.MinPieceWidth = this.containerElementParser.GetValue(xmlItem, SettingsXmlTags.MinPieceWidth, 0.0);
            this.inputItemPanelSettings.PieceEdgingType = this.containerElementParser.GetValue(xmlItem, SettingsXmlTags.PieceEdgingType, 0);
            // With no rotation element in the XML the setting becomes 2, not 0.
            this.inputItemPanelSettings.PieceRotationType = this.containerElementParser.GetValue(xmlItem, SettingsXmlTags.PieceRotationType, 2);
            this.inputItemPanelSettings.PanelShowGroovingFields = this.containerElementParser.GetValue(xmlItem, SettingsXmlTags.PieceShowGroovingFields, false);
            this.inputItemPanelSettings.PanelShowHolesFields = this.containerElementParser.GetValue(xmlItem, SettingsXmlTags.PieceShowHolesFields, false);
            this.inputItemPanelSettings.PanelShowEdgingFields = this.containerElementParser.GetValue(xmlItem, SettingsXmlTags.PieceShowEdgingFields, true);      
        }

        #endregion

        #endregion
    }
}
