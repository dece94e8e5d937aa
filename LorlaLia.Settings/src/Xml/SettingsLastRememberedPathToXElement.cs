/*
 * Writes the last used folders and file names for materials backup, open and save, and for piece,
 * edging, sheet and hardware import and export, as flat XML elements.
 */
using System.Collections.Generic;
using System.Xml.Linq;
using LorlaLia.Settings.Interfaces;

namespace LorlaLia.Settings.Xml
{
    public class SettingsLastRememberedPathToXElement : ISettingsLastRememberedPathToXElement
    {
        private readonly ISettingsLastRememberedPath _settingsLastRememberedPath;

        public SettingsLastRememberedPathToXElement(
            ISettingsLastRememberedPath settingsLastRememberedPath)
        {
            _settingsLastRememberedPath = settingsLastRememberedPath;
        }

        /// <summary>
        /// Builds a new list from the current values on each call. A null path or file name gives
        /// an empty element, because LINQ to XML ignores null content.
        /// </summary>
        public IEnumerable<XElement> CreateElements()
        {
            // Each element is named after its property, and for pieces the file name comes before
            // the path. Any code that reads these values back must use exactly these names, or the
            // saved value goes unread.
            var settingElements = new List<XElement>()
            {
                new XElement("LastMaterialsBackupPath", _settingsLastRememberedPath.LastMaterialsBackupPath),
                new XElement("LastMaterialsBackupFileName", _settingsLastRememberedPath.LastMaterialsBackupFileName),
                new XElement("LastOpenSavePath", _settingsLastRememberedPath.LastOpenSavePath),
                new XElement("LastOpenSaveFileName", _settingsLastRememberedPath.LastOpenSaveFileName),
                new XElement("LastPieceImportExportFileName", _settingsLastRememberedPath.LastPieceImportExportFileName),
                new XElement("LastPieceImportExportPath", _settingsLastRememberedPath.LastPieceImportExportPath),
                new XElement("LastEdgingImportExportPath", _settingsLastRememberedPath.LastEdgingImportExportPath),
                new XElement("LastEdgingImportExportFileName", _settingsLastRememberedPath.LastEdgingImportExportFileName),
                new XElement("LastSheetImportExportPath", _settingsLastRememberedPath.LastSheetImportExportPath),
                new XElement("LastSheetImportExportFileName", _settingsLastRememberedPath.LastSheetImportExportFileName),
                new XElement("LastHardwareImportExportPath", _settingsLastRememberedPath.LastHardwareImportExportPath),
                new XElement("LastHardwareImportExportFileName", _settingsLastRememberedPath.LastHardwareImportExportFileName),
                new XElement("LastLibraryBackupPath", _settingsLastRememberedPath.LastLibraryBackupPath),
                new XElement("LastLibraryBackupFileName", _settingsLastRememberedPath.LastLibraryBackupFileName),
            };

            return settingElements;
        }
    }

}
