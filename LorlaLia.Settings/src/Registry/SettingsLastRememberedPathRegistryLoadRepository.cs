/*
 * Restores the folders and file names last used for material and library backups, project open and
 * save, and piece, edging, sheet and hardware import and export. Every folder falls back to the
 * user's My Documents path from the environment, and every file name falls back to a literal or
 * localised default, so a first run still gets usable values. As in the other registry loaders, a
 * failure is sent to analytics and rethrown as SettingsLoadException.
 */
using System;
using System.Reflection;
using LorlaLia.Infrastructure.Interfaces;
using LorlaLia.Languages.Properties;
using LorlaLia.Settings.Interfaces;
using LorlaLia.Services;

namespace LorlaLia.Settings.Registry
{
	public class SettingsLastRememberedPathRegistryLoadRepository : ISettingsLastRememberedPathRegistryLoadRepository
	{
		private readonly ILorlaLiaEnvironment _lorlaLiaEnvironment;
        private readonly ILorlaLiaAnalytics _lorlaLiaAnalytics;

		public SettingsLastRememberedPathRegistryLoadRepository(ILorlaLiaEnvironment lorlaLiaEnvironment,
			                                                    ILorlaLiaAnalytics lorlaLiaAnalytics)
		{
			_lorlaLiaAnalytics = lorlaLiaAnalytics;
	        _lorlaLiaEnvironment = lorlaLiaEnvironment;
		}

		public void LoadFromRegistry(ISettingsLastRememberedPath settingsLastRememberedPath)
		{
			// The check runs outside the try, so a null argument is thrown as is and is not
			// tracked.
			if(settingsLastRememberedPath == null)
			{
				throw new ArgumentNullException("settingsLastRememberedPath");
			}

		    try
		    {
                var registryKey = _lorlaLiaEnvironment.ApplicationRegistryPath;

                // Folder fallbacks all come from UserMyDocumentsPath, read on each call. File-name
                // fallbacks are literals, so a missing LastPieceImportExportFileName becomes
                // "Pieces".
                settingsLastRememberedPath.LastMaterialsBackupPath = LorlaLiaConversion.ToString(registryKey.GetValue("LastMaterialsBackupPath", _lorlaLiaEnvironment.UserMyDocumentsPath));
                // The Backup and Library default names come from the Resources class, so they take
                // that class's localised text rather than a fixed literal.
                settingsLastRememberedPath.LastMaterialsBackupFileName = LorlaLiaConversion.ToString(registryKey.GetValue("LastMaterialsBackupFileName", Resources.Backup));
                settingsLastRememberedPath.LastOpenSavePath = LorlaLiaConversion.ToString(registryKey.GetValue("LastOpenSavePath", _lorlaLiaEnvironment.UserMyDocumentsPath));
                // Unlike the import and export names, the last project file name defaults to an
                // empty string.
                settingsLastRememberedPath.LastOpenSaveFileName = LorlaLiaConversion.ToString(registryKey.GetValue("LastOpenSaveFileName", ""));
                settingsLastRememberedPath.LastPieceImportExportFileName = LorlaLiaConversion.ToString(registryKey.GetValue("LastPieceImportExportFileName", "Pieces"));
                settingsLastRememberedPath.LastPieceImportExportPath = LorlaLiaConversion.ToString(registryKey.GetValue("LastPieceImportExportPath", _lorlaLiaEnvironment.UserMyDocumentsPath));
                settingsLastRememberedPath.LastEdgingImportExportPath = LorlaLiaConversion.ToString(registryKey.GetValue("LastEdgingImportExportPath", _lorlaLiaEnvironment.UserMyDocumentsPath));
                settingsLastRememberedPath.LastEdgingImportExportFileName = LorlaLiaConversion.ToString(registryKey.GetValue("LastEdgingImportExportFileName", "Edges"));
                // Each path and file name is read separately, so a stored path with a missing name
                // still gets the default name.
                settingsLastRememberedPath.LastSheetImportExportPath = LorlaLiaConversion.ToString(registryKey.GetValue("LastSheetImportExportPath", _lorlaLiaEnvironment.UserMyDocumentsPath));
                settingsLastRememberedPath.LastHardwareImportExportFileName = LorlaLiaConversion.ToString(registryKey.GetValue("LastHardwareImportExportFileName", "Hardware"));
                settingsLastRememberedPath.LastHardwareImportExportPath = LorlaLiaConversion.ToString(registryKey.GetValue("LastHardwareImportExportPath", _lorlaLiaEnvironment.UserMyDocumentsPath));
                settingsLastRememberedPath.LastSheetImportExportFileName = LorlaLiaConversion.ToString(registryKey.GetValue("LastSheetImportExportFileName", "Sheets"));
                settingsLastRememberedPath.LastLibraryBackupPath = LorlaLiaConversion.ToString(registryKey.GetValue("LastLibraryBackupPath", _lorlaLiaEnvironment.UserMyDocumentsPath));
                settingsLastRememberedPath.LastLibraryBackupFileName = LorlaLiaConversion.ToString(registryKey.GetValue("LastLibraryBackupFileName", Resources.Library));
		    }

            catch (Exception ex)
            {
                // A read or conversion failure stops the remaining assignments. The exception is
                // reported as ClassName.MethodName and then replaced by a SettingsLoadException
                // that holds its message.
                _lorlaLiaAnalytics.TrackException(ex, GetType().Name + @"." + MethodBase.GetCurrentMethod().Name);
                throw new SettingsLoadException(@"" + ex.Message);
            }
		}
	}
}
