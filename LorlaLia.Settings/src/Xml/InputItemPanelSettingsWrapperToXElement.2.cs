/*
 * Turns the input item panel's minimum piece length and width into two sibling XML elements for
 * saving.
 */
using System.Collections.Generic;
using System.Xml.Linq;
using LorlaLia.Settings.Interfaces;

namespace LorlaLia.Settings.Xml
{
    public class InputItemPanelSettingsWrapperToXElement : ISettingsLocalizationWrapperToXElement
    {
        private readonly IInputItemPanelSettings _inputItemPanelSettings;

        public InputItemPanelSettingsWrapperToXElement(IInputItemPanelSettings inputItemPanelSettings)
        {
            _inputItemPanelSettings = inputItemPanelSettings;
        }

        /// <summary>
        /// Values are read at call time, so each call snapshots the current settings into new
        /// elements; the list always holds exactly two, length before width.
        /// </summary>
        public IEnumerable<XElement> CreateElements()
        {
            var elements = new List<XElement>
                               {
                                   new XElement(SettingsXmlNames.SettingsInputItemPanelMinPieceLength,
                                        _inputItemPanelSettings.MinPieceLength),
                                    new XElement(SettingsXmlNames.SettingsInputItemPanelMinPieceWidth,
                                                 _inputItemPanelSettings.MinPieceWidth),
                               };

            return elements;
        }
    }
}
