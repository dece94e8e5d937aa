/*
 * Turns the current input-panel settings into seven XML elements, one per property. Each element
 * is named by a Tags constant and holds that property's value. The settings object arrives through
 * the constructor and is read only when CreateElements runs, so the elements show its state at
 * that moment.
 */
using System.Collections.Generic;
using System.Xml.Linq;

using LorlaLia.Settings.Interfaces;
using LorlaLia.Settings.Interfaces.Xml;

namespace LorlaLia.Settings.Xml
{
    public class SettingsInputItemPanelToXElement : ISettingsInputItemPanelToXElement
    {
        /// <summary>
        /// Kept by reference and never null-checked, so a null argument only fails, with a
        /// NullReferenceException, on the first CreateElements call.
        /// </summary>
        private readonly IInputItemPanelSettings _inputItemPanelSettings;

        public SettingsInputItemPanelToXElement(IInputItemPanelSettings inputItemPanelSettings)
        {
            _inputItemPanelSettings = inputItemPanelSettings;
        }

        public IEnumerable<XElement> CreateElements()
        {
            var settingsElements = new List<XElement>
                                   {
                                       new XElement(Tags.PieceEdgingType, _inputItemPanelSettings.PieceEdgingType),
                                       new XElement(Tags.PieceRotationType, _inputItemPanelSettings.PieceRotationType),
                                       new XElement(Tags.MinPieceLength, _inputItemPanelSettings.MinPieceLength),
                                       new XElement(Tags.MinPieceWidth, _inputItemPanelSettings.MinPieceWidth),
                                       new XElement(Tags.PanelShowGroovingFields, _inputItemPanelSettings.PanelShowGroovingFields),
                                       new XElement(Tags.PanelShowEdgingFields, _inputItemPanelSettings.PanelShowEdgingFields),
                                       new XElement(Tags.PanelShowHolesFields, _inputItemPanelSettings.PanelShowHolesFields)
                                   };

            return settingsElements;
        }
    }
}
