/*
 * Saves the remembered folders and file names for materials backup, open/save, and piece, edging,
 * sheet and hardware import/export as twelve flat XML elements.
 */
using System.Collections.Generic;
using System.Xml.Linq;
using LorlaLia.Settings.Interfaces;

namespace LorlaLia.Settings.Xml
{
    public class SettingsLastRememberedPathToXElement : ISettingsLastRememberedPathToXElement
    {
        private readonly ISettingsLastRememberedPath _settingsLastRememberedPath;

        public SettingsLastRememberedPathToXElement(ISettingsLastRememberedPath settingsLastRememberedPath)
        {
            _settingsLastRememberedPath = settingsLastRememberedPath;
        }

        /// <summary>
        /// The list always has twelve entries in a fixed order, with the materials backup pair
        /// first and the hardware pair last; each value is read from the settings object when the
        /// method runs.
        /// </summary>
        public IEnumerable<XElement> CreateElements()
        {
            // A null path or file name still produces its element, empty, because LINQ to XML
            // treats null content as no content.
            var elements = new List<XElement>
                               {
                                   new XElement(SettingsXmlNames.SettingsLastMaterialsBackupPath, _settingsLastRememberedPath.LastMaterialsBackupPath),
                                   new XElement(SettingsXmlNames.SettingsLastMaterialsBackupFileName, _settingsLastRememberedPath.LastMaterialsBackupFileName),

                                   new XElement(SettingsXmlNames.SettingsLastFilePath, _settingsLastRememberedPath.LastOpenSavePath),
                                   new XElement(SettingsXmlNames.SettingsLastFileName, _settingsLastRememberedPath.LastOpenSaveFileName),
                           
                                   new XElement(SettingsXmlNames.SettingsLastPieceImportExportFilePath, _settingsLastRememberedPath.LastPieceImportExportFileName),
                                   new XElement(SettingsXmlNames.SettingsLastPieceImportExportPath, _settingsLastRememberedPath.LastPieceImportExportPath),
                                   new XElement(SettingsXmlNames.SettingsLastEdgingImportExportPath, _settingsLastRememberedPath.LastEdgingImportExportPath),
                                   new XElement(SettingsXmlNames.SettingsLastEdgingImportExportFilePath, _settingsLastRememberedPath.LastEdgingImportExportFileName),

                                   new XElement(SettingsXmlNames.SettingsLastSheetImportExportPath, _settingsLastRememberedPath.LastSheetImportExportPath),
                                   new XElement(SettingsXmlNames.SettingsLastSheetImportExportFilePath, _settingsLastRememberedPath.LastSheetImportExportFileName),

                                   new XElement(SettingsXmlNames.SettingsLastHardwareImportExportPath, _settingsLastRememberedPath.LastHardwareImportExportPath),
                                   new XElement(SettingsXmlNames.SettingsLastHardwareImportExportFilePath, _settingsLastRememberedPath.LastHardwareImportExportFileName),
                               };
            return elements;
        }
    }
}
