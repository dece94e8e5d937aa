/*
 * Restores remembered export choices from one XML container into an injected
 * ISettingsExportDiagram object: an export-all format and path, the last export mode, and the last
 * file name and folder for each of four diagram formats. Values are read by name through
 * IContainerElementParser and assigned in place. The folder entries are paired with the
 * environment's UserMyDocumentsPath rather than a literal, so Load needs that object usable when
 * it runs.
 */
using System;
using System.Xml.Linq;
using LorlaLia.Infrastructure.Interfaces;
using LorlaLia.Settings.Interfaces;

namespace LorlaLia.Settings.Xml
{
    public class ElementSettingsExportDiagramRepositoryLoader : IElementSettingsExportDiagramRepositoryLoader
    {
        private readonly ISettingsExportDiagram _settingsExportDiagram;
        /// <summary>
        /// Queried during every Load call, once per folder entry, rather than read once at
        /// construction.
        /// </summary>
        private readonly ILorlaLiaEnvironment _lorlaLiaEnvironment;
        private readonly IContainerElementParser _containerElementParser;

        public ElementSettingsExportDiagramRepositoryLoader(ISettingsExportDiagram settingsExportDiagram, ILorlaLiaEnvironment lorlaLiaEnvironment, IContainerElementParser containerElementParser)
        {
            _settingsExportDiagram = settingsExportDiagram;
            _containerElementParser = containerElementParser;
            _lorlaLiaEnvironment = lorlaLiaEnvironment;
        }

        public void Load(XContainer xmlItem)
        {
            if (xmlItem == null) throw new ArgumentNullException("xmlItem");
            _settingsExportDiagram.LastSavedExportAllFormat = _containerElementParser.GetValue(xmlItem, "LastSavedExportAllFormat", "Diagrams");
            // The UserMyDocumentsPath argument is evaluated before GetValue runs, even when the
            // XML holds its own path for this entry.
            _settingsExportDiagram.LastExportAllSavePath = _containerElementParser.GetValue(xmlItem, "LastExportAllSavePath", _lorlaLiaEnvironment.UserMyDocumentsPath);
            _settingsExportDiagram.LastExportMode = _containerElementParser.GetValue(xmlItem, "LastExportMode", "Diagram");
            // Each file name entry is paired with a literal whose extension matches the format in
            // the property name. The folder for the same format is a separate entry.
            _settingsExportDiagram.LastPngSaveFileName = _containerElementParser.GetValue(xmlItem, "LastPngSaveFileName", "Diagram.png");
            _settingsExportDiagram.LastPngSavePath = _containerElementParser.GetValue(xmlItem, "LastPngSavePath", _lorlaLiaEnvironment.UserMyDocumentsPath);
            _settingsExportDiagram.LastDxfSaveFileName = _containerElementParser.GetValue(xmlItem, "LastDxfSaveFileName", "Diagram.dxf");
            _settingsExportDiagram.LastDxfSavePath = _containerElementParser.GetValue(xmlItem, "LastDxfSavePath", _lorlaLiaEnvironment.UserMyDocumentsPath);
            _settingsExportDiagram.LastCixSaveFileName = _containerElementParser.GetValue(xmlItem, "LastCixSaveFileName", "Diagram.cix");
            _settingsExportDiagram.LastCixSavePath = _containerElementParser.GetValue(xmlItem, "LastCixSavePath", _lorlaLiaEnvironment.UserMyDocumentsPath);
            _settingsExportDiagram.LastArdisSaveFileName = _containerElementParser.GetValue(xmlItem, "LastArdisSaveFileName", "Diagram.ardis");
            _settingsExportDiagram.LastArdisSavePath = _containerElementParser.GetValue(xmlItem, "LastArdisSavePath", _lorlaLiaEnvironment.UserMyDocumentsPath);
        }
    }
}
