/*
 * Fills the shared input item panel settings from a settings XML container. It uses the parser's
 * typed lookups, so a missing element falls back to a fixed default.
 */
using System;
using System.Xml.Linq;
using LorlaLia.Settings.Interfaces;

namespace LorlaLia.Settings
{
    public class XElementInputItemSettingsRepositoryLoader : IXElementInputItemSettingsRepositoryLoader
    {
        private readonly IInputItemPanelSettings _inputItemPanelSettings;
        private readonly IContainerElementParser _containerElementParser;

        public XElementInputItemSettingsRepositoryLoader(IInputItemPanelSettings inputItemPanelSettings, IContainerElementParser containerElementParser)
        {
            _containerElementParser = containerElementParser;
            _inputItemPanelSettings = inputItemPanelSettings;
        }

        /// <summary>
        /// Each setting is read independently, so a missing or unconvertible element resets only
        /// that one value. The type of the default literal selects the GetValue overload: 0.0 picks
        /// the double version for the minimum sizes, 0 and 2 pick the int version for the edging
        /// and rotation types, and the booleans pick the bool version. With an empty container the
        /// panel ends up with zero minimum sizes, edging type 0 and rotation type 2. Grooving and
        /// holes fields are hidden and edging fields are shown.
        /// </summary>
        public void Load(XContainer xmlItem)
        {
            if (xmlItem == null) throw new ArgumentNullException("xmlItem");

            _inputItemPanelSettings.MinPieceLength = _containerElementParser.GetValue(xmlItem, SettingsRepositoryKeys.InputItemPanelKeys.MinPieceLength, 0.0);
            _inputItemPanelSettings.MinPieceWidth = _containerElementParser.GetValue(xmlItem, SettingsRepositoryKeys.InputItemPanelKeys.MinPieceWidth, 0.0);
            _inputItemPanelSettings.PieceEdgingType = _containerElementParser.GetValue(xmlItem, SettingsRepositoryKeys.InputItemPanelKeys.PieceEdgingType, 0);
            _inputItemPanelSettings.PieceRotationType = _containerElementParser.GetValue(xmlItem, SettingsRepositoryKeys.InputItemPanelKeys.PieceRotationType, 2);
            _inputItemPanelSettings.PanelShowGroovingFields = _containerElementParser.GetValue(xmlItem, SettingsRepositoryKeys.InputItemPanelKeys.ShowGroovingFields, false);
            _inputItemPanelSettings.PanelShowHolesFields = _containerElementParser.GetValue(xmlItem, SettingsRepositoryKeys.InputItemPanelKeys.ShowHolesFields, false);
            _inputItemPanelSettings.PanelShowEdgingFields = _containerElementParser.GetValue(xmlItem, SettingsRepositoryKeys.InputItemPanelKeys.ShowEdgingFields, true);
        }
    }
}
