/*
 * Builds a MEF catalog of input item plugins from the "InputItems" folder under the application
 * path. It makes sure the folder exists, collects every DLL matching the plugin pattern except the
 * interfaces and annotations assemblies, and loads each one into its own AssemblyCatalog inside
 * one AggregateCatalog. Problems are reported through the notification dialog, and the method
 * returns an empty catalog instead of throwing.
 */
using System.ComponentModel.Composition.Hosting;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Security.Principal;
using log4net;
using LorlaLia.Dialog.Interfaces;
using LorlaLia.FileSystem.Interfaces;
using LorlaLia.InputItems.Annotations;
using LorlaLia.InputItems.Interfaces;
using LorlaLia.Infrastructure.Interfaces;
using LorlaLia.Languages.Properties;
using LorlaLia.Services.Interfaces;

namespace LorlaLia.InputItems
{
    [UsedImplicitly]
    public class JobInputItemDirectoryPluginFinder : IJobInputItemDirectoryPluginFinder
    {
        private readonly IDirectoryServices _directoryServices;
        private readonly ILorlaLiaEnvironment _lorlaLiaEnvironment;
        private readonly ILog _log;
        private readonly ILorlaLiaFileSystem _lorlaLiaFileSystem;
        /// <summary>
        /// Static, yet assigned by every constructor, so the static helpers use the dialog from the
        /// most recently constructed instance.
        /// </summary>
        private static INotificationDialog _notificationDialog;

        private const string FileLocation = "InputItems";
        private const string FileNamePattern = "LorlaLia.InputItems*.dll";

        public JobInputItemDirectoryPluginFinder(IDirectoryServices directoryServices, ILorlaLiaEnvironment lorlaLiaEnvironment, ILog log, ILorlaLiaFileSystem lorlaLiaFileSystem, INotificationDialog notificationDialog)
        {
            _directoryServices = directoryServices;
            _lorlaLiaEnvironment = lorlaLiaEnvironment;
            _log = log;
            _lorlaLiaFileSystem = lorlaLiaFileSystem;
            _notificationDialog = notificationDialog;
        }

        public AggregateCatalog CreateCatalogFromDirectory()
        {
            var inputLocationPath = GetInputDirectoryLocation();
            var locationExists = _directoryServices.EnsureDirectoryExists(inputLocationPath);

            // When EnsureDirectoryExists reports false, an error naming the folder is shown and an
            // empty catalog is returned.
            return locationExists ? LoadInputItems(inputLocationPath) : NoCatalog(string.Format(Resources.FolderIsMissing, inputLocationPath, Resources.InputItemsWillNotBeAvailable));
        }

        private static AggregateCatalog LoadInputItems(string fileLocation)
        {
            try
            {
                var dllFileLocation = new DirectoryInfo(fileLocation);
                // These two assemblies match the file pattern, so they are excluded by exact name.
                var files = dllFileLocation.GetFileSystemInfos(FileNamePattern).Where(f => f.Name != "LorlaLia.InputItems.Interfaces.dll" && f.Name != "LorlaLia.InputItems.Annotations.dll").ToList();

                var catalog = new AggregateCatalog();

                foreach (var file in files)
                    LoadAssembly(file, catalog);

                // An empty result only raises a warning; the empty catalog is still returned.
                if (!catalog.Parts.Any())
                    _notificationDialog.ShowWarning(Resources.NoInputItemPluginsWereFound, Resources.ErrorLoadingInputItemPlugins);

                return catalog;
            }
            catch
            {
                // Any exception reaching here is reported as a folder access problem and names the
                // current Windows user, whatever the actual cause.
                var user = WindowsIdentity.GetCurrent().Name;
                var message = string.Format(Resources.UserDoesNotHaveAccessToFolder, fileLocation, user, Resources.InputItemsWillNotBeAvailable);
               return NoCatalog(message);
            }
        }

        private static AggregateCatalog NoCatalog(string message)
        {
            _notificationDialog.ShowError(message, Resources.ErrorLoadingInputItemPlugins);
            return new AggregateCatalog();
        }

        private static void LoadAssembly(FileSystemInfo file, AggregateCatalog aggregateCatalog)
        {
            try
            {
                var assemblyCatalog = CreateAssemblyCatalog(file);
                LoadParts(assemblyCatalog);
                AddCatalog(aggregateCatalog, assemblyCatalog);
            }
            catch (ReflectionTypeLoadException ex)
            {
                // A ReflectionTypeLoadException skips only this file. Any other exception escapes
                // to the catch in LoadInputItems and ends the whole scan with an empty catalog.
                Debug.WriteLine(ex.Message);
            }
        }


        private static AssemblyCatalog CreateAssemblyCatalog(FileSystemInfo file)
        {
            // Assembly.LoadFile loads the DLL from its full path into the current application
            // domain.
            return new AssemblyCatalog(Assembly.LoadFile(file.FullName));
        }

        private static void AddCatalog(AggregateCatalog aggregateCatalog, AssemblyCatalog assemblyCatalog)
        {
            aggregateCatalog.Catalogs.Add(assemblyCatalog);
        }

        private static void LoadParts(AssemblyCatalog aggregateCatalog)
        {
            // Enumerating Parts makes the catalog inspect the assembly's types now, so a type load
            // failure surfaces inside LoadAssembly's try and the assembly is never added to the
            // aggregate.
            var parts = aggregateCatalog.Parts.ToArray();
        }

        private string GetInputDirectoryLocation()
        {
            // Logs the location before the returned path is built with CombinePath.
            _log.Info("Application Path: " + _lorlaLiaEnvironment.ApplicationPath + FileLocation);
            return _lorlaLiaFileSystem.CombinePath(_lorlaLiaEnvironment.ApplicationPath, FileLocation);
        }
    }
}
