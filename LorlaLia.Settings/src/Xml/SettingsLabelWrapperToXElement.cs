/*
 * Builds XML elements for label size and padding from an ISettingsLabel, one element per
 * dimension, each named after the property it reads.
 */
using System.Collections.Generic;
using System.Xml.Linq;
using LorlaLia.Settings.Interfaces;

namespace LorlaLia.Settings.Xml
{
    /// <summary>
    /// Converts a <see cref="ISettingsLabel"/> to list of XElement
    /// </summary>
    public class SettingsLabelWrapperToXElement : ISettingsLabelWrapperToXElement
    {
        private readonly ISettingsLabel _settingsLabel;


        /// <summary>
        /// Only the reference is kept and nothing is read here, so the values written are those
        /// current when CreateElements runs.
        /// </summary>
        public SettingsLabelWrapperToXElement(ISettingsLabel settingsLabel)
        {
            _settingsLabel = settingsLabel;
        }

        public IEnumerable<XElement> CreateElements()
        {
            // The elements come back in this order, and XElement turns each value into its text
            // form.
            var settingsElements = new List<XElement>
            {
                new XElement("LabelHeight", _settingsLabel.LabelHeight),
                new XElement("LabelWidth", _settingsLabel.LabelWidth),
                new XElement("LabelPaddingLeft", _settingsLabel.LabelPaddingLeft),
                new XElement("LabelPaddingRight", _settingsLabel.LabelPaddingRight),
                new XElement("LabelPaddingTop", _settingsLabel.LabelPaddingTop),
                new XElement("LabelPaddingBottom", _settingsLabel.LabelPaddingBottom)
            };

            return settingsElements;
        }

    }
}
