/*
 * Turns the input item panel's two minimum piece sizes into XML elements named after their
 * properties.
 */
using System.Collections.Generic;
using System.Xml.Linq;
using LorlaLia.Settings.Interfaces;

namespace LorlaLia.Settings.Xml
{
    public class InputItemPanelSettingsWrapperToXElement : ISettingsLocalizationWrapperToXElement
    {
        private readonly IInputItemPanelSettings inputItemPanelSettings;

        public InputItemPanelSettingsWrapperToXElement(IInputItemPanelSettings inputItemPanelSettings)
        {
            this.inputItemPanelSettings = inputItemPanelSettings;
        }

        /// <summary>
        /// Returns the two elements as siblings with no parent, so the caller decides where they go
        /// in the document. Values are read when this method is called.
        /// </summary>
        public IEnumerable<XElement> CreateElements()
        {
            var xElements = new List<XElement>()
            {
                new XElement("MinPieceLength", inputItemPanelSettings.MinPieceLength),
                new XElement("MinPieceWidth", inputItemPanelSettings.MinPieceWidth)
            };

            return xElements;
        }
    }

}
