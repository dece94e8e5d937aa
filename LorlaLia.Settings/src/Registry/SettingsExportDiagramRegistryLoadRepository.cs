/*
 * Reads the diagram-export preferences from the application's registry key into an
 * ISettingsExportDiagram: the last export-all format, the export mode, and the last file name and
 * folder for each of PNG, DXF and CIX. All values are read in one pass. A failure is sent to
 * analytics and rethrown as SettingsLoadException.
 */
using LorlaLia.Infrastructure.Interfaces;
using LorlaLia.Services;
using System;
using System.Reflection;
using LorlaLia.Settings.Interfaces;

namespace LorlaLia.Settings.Registry
{
  public class SettingsExportDiagramRegistryLoadRepository : ISettingsExportDiagramWrapperLoadRepository
  {
    private readonly ILorlaLiaEnvironment _lorlaLiaEnvironment;
    private readonly ILorlaLiaAnalytics _lorlaLiaAnalytics;

    public SettingsExportDiagramRegistryLoadRepository(ILorlaLiaEnvironment lorlaLiaEnvironment, ILorlaLiaAnalytics lorlaLiaAnalytics)
    {
      _lorlaLiaAnalytics = lorlaLiaAnalytics;
      _lorlaLiaEnvironment = lorlaLiaEnvironment;
    }

    public void LoadFromRegistry(ISettingsExportDiagram settingsExportDiagram)
    {
        if (settingsExportDiagram == null) throw new ArgumentNullException("settingsExportDiagram");
        try
        {
            // Every folder fallback is the user's My Documents path from the same environment
            // object, so each path setting without a stored value starts as that folder.
            var rkApp = _lorlaLiaEnvironment.ApplicationRegistryPath;
            settingsExportDiagram.LastSavedExportAllFormat = LorlaLiaConversion.ToString(rkApp.GetValue("LastSavedExportAllFormat", "Dxf"));
            settingsExportDiagram.LastExportAllSavePath = LorlaLiaConversion.ToString(rkApp.GetValue("LastExportAllSavePath", _lorlaLiaEnvironment.UserMyDocumentsPath));
            // The fallback mode is the literal "pacllas", used as it stands.
            settingsExportDiagram.LastExportMode = LorlaLiaConversion.ToString(rkApp.GetValue("LastExportMode", "pacllas"));

            // Each export type keeps its own file name and folder; a missing name becomes
            // "Export1".
            settingsExportDiagram.LastPngSaveFileName = LorlaLiaConversion.ToString(rkApp.GetValue("LastPngSaveFileName", "Export1"));
            settingsExportDiagram.LastPngSavePath = LorlaLiaConversion.ToString(rkApp.GetValue("LastPngSavePath", _lorlaLiaEnvironment.UserMyDocumentsPath));

            settingsExportDiagram.LastDxfSaveFileName = LorlaLiaConversion.ToString(rkApp.GetValue("LastDxfSaveFileName", "Export1"));
            settingsExportDiagram.LastDxfSavePath = LorlaLiaConversion.ToString(rkApp.GetValue("LastDxfSavePath", _lorlaLiaEnvironment.UserMyDocumentsPath));

            settingsExportDiagram.LastCixSaveFileName = LorlaLiaConversion.ToString(rkApp.GetValue("LastCixSaveFileName", "Export1"));
            settingsExportDiagram.LastCixSavePath = LorlaLiaConversion.ToString(rkApp.GetValue("LastCixSavePath", _lorlaLiaEnvironment.UserMyDocumentsPath));
        }
        catch (Exception exception)
        {
            _lorlaLiaAnalytics.TrackException(exception, GetType().Name + "." + MethodInfo.GetCurrentMethod().Name);
            // The caller gets only the message text prefixed with "Registry Path: "; the full
            // exception has already gone to analytics.
            throw new SettingsLoadException("Registry Path: " + exception.Message);
        }

    }
  }
}
