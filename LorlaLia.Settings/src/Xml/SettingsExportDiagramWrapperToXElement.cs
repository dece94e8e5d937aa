/*
 * Records the most recent export choices kept by an ISettingsExportDiagram as a list of eleven
 * XElements: the last export-all format and path, the last export mode, and the last file name and
 * save path for each of four export formats. Values are read when CreateElements is called, not
 * when the constructor stores the settings object, and each call returns a new list.
 */
namespace LorlaLia.Settings.Xml
{
    #region Using

    using System.Collections.Generic;
    using System.Xml.Linq;

    using LorlaLia.Settings.Interfaces;
    using LorlaLia.Settings.Interfaces.Xml;

    #endregion

    public class SettingsExportDiagramWrapperToXElement :  ISettingsExportDiagramWrapperToXElement, ISettingsWrapperToXElement
    {
        #region Fields

        /// <summary>
        /// Stored as given; a null instance shows up as a NullReferenceException only inside
        /// CreateElements.
        /// </summary>
        private readonly ISettingsExportDiagram _settingsExportDiagram;

        #endregion

        #region Constructors and Destructors

        public SettingsExportDiagramWrapperToXElement(ISettingsExportDiagram settingsExportDiagram)
        {
            _settingsExportDiagram = settingsExportDiagram;
        }

        #endregion
        #region Implemented Interfaces

        #region ISettingsWrapperToXElement

        /// <summary>
        /// Names match the properties one to one. A path or file name of null is written as an
        /// empty element, because LINQ to XML drops null content.
        /// </summary>
        public IEnumerable<XElement> CreateElements()
        {
            var list = new List<XElement>
                           {
                               new XElement("LastSavedExportAllFormat", _settingsExportDiagram.LastSavedExportAllFormat),
                                new XElement("LastExportAllSavePath", _settingsExportDiagram.LastExportAllSavePath),
                                   new XElement("LastExportMode", _settingsExportDiagram.LastExportMode),
                                   new XElement("LastPngSaveFileName", _settingsExportDiagram.LastPngSaveFileName),
                                   new XElement("LastPngSavePath", _settingsExportDiagram.LastPngSavePath),
                                   new XElement("LastDxfSaveFileName", _settingsExportDiagram.LastDxfSaveFileName),
                                   new XElement("LastDxfSavePath", _settingsExportDiagram.LastDxfSavePath),
                                   new XElement("LastCixSaveFileName", _settingsExportDiagram.LastCixSaveFileName),
                                   new XElement("LastCixSavePath", _settingsExportDiagram.LastCixSavePath),
                                   new XElement("LastArdisSaveFileName", _settingsExportDiagram.LastArdisSaveFileName),
                                   new XElement("LastArdisSavePath", _settingsExportDiagram.LastArdisSavePath),
                                };
            return list;
        }
        #endregion

        #endregion
    }
}
