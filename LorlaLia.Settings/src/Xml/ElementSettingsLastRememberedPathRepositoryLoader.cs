/*
 * Fills an ISettingsLastRememberedPath object from an XML container, with one element for each
 * remembered folder or file name. These cover materials backup, open/save, piece, edging, hardware
 * and sheet import/export, and library backup. Each value is read through the shared
 * IContainerElementParser, whose third argument is the default for that element. Folders default
 * to the user's My Documents path from the environment, and most file names default to localized
 * resource strings. The loader holds no state beyond its injected collaborators and writes
 * straight into the settings object it was given.
 */
using System;
using System.Xml.Linq;
using LorlaLia.DateTime.Interfaces;
using LorlaLia.Settings.Interfaces;
using LorlaLia.Infrastructure.Interfaces;
using LorlaLia.Languages.Properties;
namespace LorlaLia.Settings.Xml
{
	public class ElementSettingsLastRememberedPathRepositoryLoader : IElementSettingsLastRememberedPathRepositoryLoader
	{
		private readonly ISettingsLastRememberedPath settingsLastRememberedPath;
		private readonly ILorlaLiaEnvironment lorlaLiaEnvironment;
		private readonly IContainerElementParser containerElementParser;
		private readonly ILorlaLiaDateTime lorlaLiaDateTime;

		public ElementSettingsLastRememberedPathRepositoryLoader( ISettingsLastRememberedPath settingsLastRememberedPath, ILorlaLiaEnvironment lorlaLiaEnvironment, IContainerElementParser containerElementParser, ILorlaLiaDateTime lorlaLiaDateTime )
		{
			this.settingsLastRememberedPath = settingsLastRememberedPath;
			this.containerElementParser = containerElementParser;
			this.lorlaLiaDateTime = lorlaLiaDateTime;
			this.lorlaLiaEnvironment = lorlaLiaEnvironment;
		}

		public void Load( XContainer xmlItem )
		{
			// A null container is rejected before any property is assigned, so the settings object
			// keeps whatever values it already had.
			if( xmlItem == null ) { throw new ArgumentNullException( "xmlItem" ); }
			settingsLastRememberedPath.LastMaterialsBackupPath = containerElementParser.GetValue( xmlItem, "LastMaterialsBackupPath", lorlaLiaEnvironment.UserMyDocumentsPath );
			// string.Format inserts the current stamp into the localized backup-name pattern. The
			// stamp is built on every Load, even when a stored file name exists, so this default
			// differs from one load to the next.
			string dateTimeStamp = string.Format( Resources.LorlaLiaDataFilesBackup, lorlaLiaDateTime.GetDateTimeStampNow() );
			settingsLastRememberedPath.LastMaterialsBackupFileName = containerElementParser.GetValue( xmlItem, "LastMaterialsBackupFileName", dateTimeStamp );
			settingsLastRememberedPath.LastOpenSavePath = containerElementParser.GetValue( xmlItem, "LastOpenSavePath", lorlaLiaEnvironment.UserMyDocumentsPath );
			// Unlike the other file names, the open/save name has no resource default and is given
			// a literal empty string instead.
			settingsLastRememberedPath.LastOpenSaveFileName = containerElementParser.GetValue( xmlItem, "LastOpenSaveFileName", "" );
			settingsLastRememberedPath.LastPieceImportExportFileName = containerElementParser.GetValue( xmlItem, "LastPieceImportExportFileName", Resources.Piece );
			settingsLastRememberedPath.LastPieceImportExportPath = containerElementParser.GetValue( xmlItem, "LastPieceImportExportPath", lorlaLiaEnvironment.UserMyDocumentsPath );
			settingsLastRememberedPath.LastEdgingImportExportPath = containerElementParser.GetValue( xmlItem, "LastEdgingImportExportPath", lorlaLiaEnvironment.UserMyDocumentsPath );
			settingsLastRememberedPath.LastEdgingImportExportFileName = containerElementParser.GetValue( xmlItem, "LastEdgingImportExportFileName", Resources.Edging );

			settingsLastRememberedPath.LastHardwareImportExportFileName = 	containerElementParser.GetValue( xmlItem, "LastHardwareImportExportFileName", Resources.Hardware );
			settingsLastRememberedPath.LastHardwareImportExportPath = 		containerElementParser.GetValue( xmlItem, "LastHardwareImportExportPath", lorlaLiaEnvironment.UserMyDocumentsPath ); 

			settingsLastRememberedPath.LastSheetImportExportPath = 			containerElementParser.GetValue( xmlItem, "LastSheetImportExportPath", lorlaLiaEnvironment.UserMyDocumentsPath );
			settingsLastRememberedPath.LastSheetImportExportFileName = 		containerElementParser.GetValue( xmlItem, "LastSheetImportExportFileName", Resources.Sheet );

			settingsLastRememberedPath.LastLibraryBackupPath = 				containerElementParser.GetValue( xmlItem, "LastLibraryBackupPath", lorlaLiaEnvironment.UserMyDocumentsPath );
			settingsLastRememberedPath.LastLibraryBackupFileName =			containerElementParser.GetValue( xmlItem, "LastLibraryBackupFileName", Resources.Library);
		}
	}
}
