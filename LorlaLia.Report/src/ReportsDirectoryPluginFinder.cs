/*
 * Builds a MEF catalog from plug-in DLLs named like "LorlaLia.Reports.*.dll" in a Reports folder
 * under the application path. CreateCatalogFromDirectory checks the folder first. If the check
 * fails, it shows an error and returns an empty catalog. Otherwise it scans the folder, warns
 * about matched files that contributed no parts, and warns again if no parts were found at all.
 * Any exception during scanning is reported as an access problem and also yields an empty catalog.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.ComponentModel.Composition.Hosting;
using System.ComponentModel.Composition.Primitives;
using System.ComponentModel.Composition.ReflectionModel;
using System.Linq;
using System.Linq.Expressions;
using System.Reflection;
using System.Security.Principal;
using JetBrains.Annotations;
using LorlaLia.Dialog.Interfaces;
using LorlaLia.FileSystem.Interfaces;
using LorlaLia.Infrastructure.Interfaces;
using LorlaLia.Languages.Properties;
using LorlaLia.Services.Interfaces;

namespace LorlaLia.Report
{
    [UsedImplicitly]
    public class ReportsDirectoryPluginFinder : IReportsDirectoryPluginFinder
    {
        private readonly IDirectoryServices _directoryServices;
        private readonly ILorlaLiaEnvironment _environment;
        private readonly ILorlaLiaFileSystem _fileSystem;
        /// <summary>
        /// Static, so every instance shares the dialog passed to the most recent constructor; the
        /// static helpers below read it from here.
        /// </summary>
        private static INotificationDialog _notificationDialog;

        private const string ReportsDirectoryPath = @"Reports";
        private const string SearchPattern = @"LorlaLia.Reports.*.dll";

        public ReportsDirectoryPluginFinder(
            IDirectoryServices directoryServices,
            ILorlaLiaEnvironment lorlaLiaEnvironment,
            ILorlaLiaFileSystem lorlaLiaFileSystem,
            INotificationDialog notificationDialog)
        {
            _directoryServices = directoryServices;
            _environment = lorlaLiaEnvironment;
            _fileSystem = lorlaLiaFileSystem;
            _notificationDialog = notificationDialog;
        }

        public AggregateCatalog CreateCatalogFromDirectory()
        {
            var reportsDirectoryPath = GetReportsDirectoryPath();

            // Only a true result leads to scanning; false falls through to the folder-missing
            // error.
            if (_directoryServices.EnsureDirectoryExists(reportsDirectoryPath))
            {
                return GetAggregateCatlogFromDirectory(reportsDirectoryPath);
            }

            var directoryIsMissingWarningMessage = string.Format(Resources.FolderIsMissing, reportsDirectoryPath, Resources.ReportsWillNotBeAvailable);
            return ReturnNewAggregateCatlogWithWarningMessage(directoryIsMissingWarningMessage);
        }

        private static AggregateCatalog GetAggregateCatlogFromDirectory(string reportsDirectoryPath)
        {
            try
            {
                // Any exception from here on, including one raised while scanning the folder,
                // lands in the catch below and is reported as a lack of access for the current
                // Windows user.
                var directoryCatalog = new DirectoryCatalog(reportsDirectoryPath, SearchPattern);
                var aggregateCatalog = new AggregateCatalog(directoryCatalog);

                // A file counts as invalid when it matched the search pattern but no part type in
                // the catalog comes from its assembly.
                var invalidPluginNames = GetInvalidPluginNamesInDirectoryCatalog(directoryCatalog, aggregateCatalog);
                if(invalidPluginNames.Any())
                {
                    var message = ConcatenateAllDllCouldNotBeCompiledWarningMessage(invalidPluginNames);
                    _notificationDialog.ShowWarning(message, Resources.ErrorLoadingReportPlugins);
                }

                // This check is independent of the invalid-file warning, so both warnings can
                // appear after one scan.
                if (!aggregateCatalog.Parts.Any())
                {
                    _notificationDialog.ShowWarning(Resources.NoReportPluginsWereFound, Resources.ErrorLoadingReportPlugins);
                }

                return aggregateCatalog;
            }
            catch
            {
                var user = WindowsIdentity.GetCurrent().Name;
                var errorMessage = string.Format(Resources.UserDoesNotHaveAccessToFolder, reportsDirectoryPath, user, Resources.ReportsWillNotBeAvailable);

                return ReturnNewAggregateCatlogWithWarningMessage(errorMessage);
            }
        }

        private static string ConcatenateAllDllCouldNotBeCompiledWarningMessage(List<string> invalidPluginNames)
        {
            // Each file path is separated by a blank line, and the list starts on a new line under
            // the resource text.
            var invalidPluginsConcatenated = string.Join("\n\n", invalidPluginNames.ToArray());
            var message = Resources.UserDoesNotHaveAccessToReportPlugins + "\n" + invalidPluginsConcatenated;
            return message;
        }

        private static List<string> GetInvalidPluginNamesInDirectoryCatalog(
            DirectoryCatalog directoryCatalog, 
            ComposablePartCatalog aggregateCatalog)
        {
            // Despite its name, this holds the catalog's full path, uppercased like the locations
            // and with double backslashes removed, used to strip the directory prefix from them.
            var pathLength = directoryCatalog.FullPath.ToUpper().Replace(@"\\", "");

            // Each part's assembly location is uppercased, then stripped of the directory prefix
            // and backslashes, leaving one name per contributing assembly.
            var loadedTypes = aggregateCatalog
                .Parts.Select(d => ReflectionModelServices.GetPartType(d).Value.Assembly.Location.ToUpper())
                .Select(name => name.Replace(pathLength, "").Replace(@"\", ""))
                .Distinct().ToList();

            var notLoadedDlls = new List<string>();
            foreach (var dll in directoryCatalog.LoadedFiles)
            {
                // The same stripping is applied to each matched file; when no part name matches,
                // the file's full path, not the stripped name, is reported.
                var dllName = dll.ToUpper().Replace(pathLength, "").Replace(@"\", "");

                if (!loadedTypes.Contains(dllName))
                {
                    notLoadedDlls.Add(dll);
                }
            }

            return notLoadedDlls;
        }

        private static AggregateCatalog ReturnNewAggregateCatlogWithWarningMessage(string message)
        {
            // This is shown as an error, unlike the warnings above; the empty catalog still lets
            // callers compose without report plug-ins.
            _notificationDialog.ShowError(message, Resources.ErrorLoadingInputItemPlugins);
            return new AggregateCatalog();
        }

        private string GetReportsDirectoryPath()
        {
            return _fileSystem.CombinePath(_environment.ApplicationPath, ReportsDirectoryPath);
        }
    }
}
