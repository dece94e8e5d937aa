/*
 * Loads label size and padding, a height and width plus four side paddings, from one XML container
 * into an injected ISettingsLabel object through IContainerElementParser, writing each property in
 * place.
 */
using System;
using System.Xml.Linq;
using LorlaLia.Settings.Interfaces;

namespace LorlaLia.Settings.Xml
{
    public class ElementSettingsLabelRepositoryLoader : IElementSettingsLabelRepositoryLoader
    {
        private readonly ISettingsLabel _settingsLabel;
        private readonly IContainerElementParser _containerElementParser;

        public ElementSettingsLabelRepositoryLoader(ISettingsLabel settingsLabel, IContainerElementParser containerElementParser)
        {
            _containerElementParser = containerElementParser;
            _settingsLabel = settingsLabel;
        }

        public void Load(XContainer xmlItem)
        {
            // Null is rejected before any write, so the label settings stay as they were.
            if (xmlItem == null) throw new ArgumentNullException("xmlItem");
            // All six literals are plain ints, so every label dimension is read as an integer: 200
            // for height and width, 0 for each padding.
            _settingsLabel.LabelHeight = _containerElementParser.GetValue(xmlItem, "LabelHeight", 200);
            _settingsLabel.LabelWidth = _containerElementParser.GetValue(xmlItem, "LabelWidth", 200);
            _settingsLabel.LabelPaddingLeft = _containerElementParser.GetValue(xmlItem, "LabelPaddingLeft", 0);
            _settingsLabel.LabelPaddingRight = _containerElementParser.GetValue(xmlItem, "LabelPaddingRight", 0);
            _settingsLabel.LabelPaddingTop = _containerElementParser.GetValue(xmlItem, "LabelPaddingTop", 0);
            _settingsLabel.LabelPaddingBottom = _containerElementParser.GetValue(xmlItem, "LabelPaddingBottom", 0);
        }
    }
}
