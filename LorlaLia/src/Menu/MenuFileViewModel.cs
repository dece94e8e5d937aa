/*
 * Backs the File menu of the cutting-optimization window with commands that each hand their work
 * to an injected dialog, service or event. Opening, creating and saving jobs go to the job
 * services. Backup and export tasks go to the backup, restore, import and export dialogs or to
 * published aggregator events. The aggregator is also a way in: events raised elsewhere trigger
 * the same new-job, open-job and recent-file handlers the menu uses. The data directory's
 * read-only flag is read live from the environment, and it decides whether the three import and
 * restore commands that write data are enabled. The recent-files list is rebuilt from settings at
 * construction and whenever a recent-files notification arrives.
 */
namespace LorlaLia.Menu
{
    using System;
    using System.Collections.Generic;
    using System.Collections.ObjectModel;
    using System.Windows;
    using InputItems.Export;
    using InputItems.Import;
    using Materials.Export;
    using Materials.Import;
    using EventAggregation;
    using Infrastructure.Interfaces;
    using InfraStructure.Xaml;
    using Interfaces;
    using Interfaces.Jobs;
    using Interfaces.Jobs.CreateNewJob;
    using Interfaces.Jobs.OpenJob;
    using Interfaces.Jobs.SaveJobAs;
    using Core.Interfaces;
    using Dialog.Interfaces;
    using Domain.Library.Interfaces;
    using Settings.Interfaces.Entity;
    using DataFiles.Interfaces;
    using Domain.Job.Interfaces;
    using Languages.Properties;
    using Microsoft.Practices.Prism.Commands;
    using Microsoft.Practices.Prism.Events;
    using OSEnvironment.Interfaces;

    /// <summary>
    /// View model bound by the File menu, exposing one command per menu entry plus the recent-files
    /// list and the nested print menu view model.
    /// </summary>
    public class MenuFileViewModel : NotifyPropertyChanged
    {
        private readonly ISettingsMiscWrapper _settingsMiscWrapper;
        private readonly ISaveJobAsDialog _saveJobAsDialog;
        private readonly ISaveJob _saveJob;
        private readonly IPromptOpenJobService _promptOpenJobService;
        private readonly IFileOpenJob _fileOpenJob;
        private readonly ICreateNewJobDialog _createNewJobDialog;
        private readonly INotificationDialog _notificationDialog;
        private readonly ILorlaLiaJob _lorlaLiaJob;
        private readonly ILorlaLiaEnvironment _lorlaLiaEnvironment;
        private readonly IEventAggregator _eventAggregator;
        private readonly ILibraryBackupService _libraryBackupService;
        private readonly ILibraryRestoreService _libraryRestoreService;
        private readonly InputItemsImportSelectionDialog _inputItemsImportSelectionDialog;
        private readonly InputItemsExportSelectionDialog _inputItemsExportSelectionDialog;
        private readonly MaterialsImportSelectionDialog _materialsImportSelectionDialog;
        private readonly MaterialsExportSelectionDialog _materialsExportSelectionDialog;
        private readonly IOptimizationDiagramExportAllLayoutsRequest _optimizationDiagramExportAllLayoutsRequest;

        /// <summary>
        /// The backup and restore services are not stored in fields; the two command lambdas
        /// capture them, so those commands are the only way this class reaches them.
        /// </summary>
        public MenuFileViewModel(
            IEventAggregator eventAggregator,
            ISettingsMiscWrapper settingsMiscWrapper,
            ISaveJobAsDialog saveJobAsDialog,
            ISaveJob saveJob,
            ICreateNewJobDialog createNewJobDialog,
            MenuPrintViewModel menuPrintViewModel,
            IPromptOpenJobService promptOpenJobService,
            IFileOpenJob fileOpenJob,
            InputItemsImportSelectionDialog inputItemsImportSelectionDialog,
            InputItemsExportSelectionDialog inputItemsExportSelectionDialog,
            MaterialsImportSelectionDialog materialsImportSelectionDialog,
            MaterialsExportSelectionDialog materialsExportSelectionDialog,
            IOptimizationDiagramExportAllLayoutsRequest optimizationDiagramExportAllLayoutsRequest,
            IRestoreService restoreService,
            IBackupService backupService,
            ILibraryRestoreService libraryRestoreService,
            ILibraryBackupService libraryBackupService,
            INotificationDialog notificationDialog,
            ILorlaLiaJob lorlaLiaJob,
            ILorlaLiaEnvironment lorlaLiaEnvironment)
        {
            _notificationDialog = notificationDialog;
            _lorlaLiaJob = lorlaLiaJob;
            _lorlaLiaEnvironment = lorlaLiaEnvironment;
            _libraryBackupService = libraryBackupService;
            _libraryRestoreService = libraryRestoreService;
            _eventAggregator = eventAggregator;
            _optimizationDiagramExportAllLayoutsRequest = optimizationDiagramExportAllLayoutsRequest;
            _inputItemsExportSelectionDialog = inputItemsExportSelectionDialog;
            _materialsImportSelectionDialog = materialsImportSelectionDialog;
            _materialsExportSelectionDialog = materialsExportSelectionDialog;
            _settingsMiscWrapper = settingsMiscWrapper;
            _saveJobAsDialog = saveJobAsDialog;
            _saveJob = saveJob;
            _createNewJobDialog = createNewJobDialog;
            _promptOpenJobService = promptOpenJobService;
            _fileOpenJob = fileOpenJob;
            // Created before UpdateRecentFilesCollection runs at the end of the constructor, which
            // clears and refills this same instance, so the view keeps one collection for its
            // whole life.
            RecentFiles = new ObservableCollection<MenuRecentFileItemViewModel>();
            MenuPrintViewModel = menuPrintViewModel;
            _inputItemsImportSelectionDialog = inputItemsImportSelectionDialog;

            // Commands must exist before subscribing, because the settings-changed handler calls
            // RaiseCanExecuteChanged on three of them, including FileRestoreCommand assigned just
            // below.
            SetupDelegateCommands();
            // Backup is always enabled; restore shares the read-only gate with the other
            // data-writing commands.
            FileBackupCommand = new DelegateCommand<object>(obj => Backup(backupService), arg => true);
            FileRestoreCommand = new DelegateCommand<object>(obj => Restore(restoreService), arg => CanImportDataItems());
            SubscribeToEventAggregatorEvents();
            UpdateRecentFilesCollection();
        }

        /// <summary>
        /// Read from the environment on every access rather than cached, so bindings see a new
        /// value only after UpdateIsDataDirectoryWriteable raises the property change.
        /// </summary>
        private bool IsDataDirectoryWriteable => !_lorlaLiaEnvironment.IsDataReadOnly;
        public ObservableCollection<MenuRecentFileItemViewModel> RecentFiles { get; }
        public DelegateCommand<object> FileExitCommand { get; private set; }
        public DelegateCommand<object> FileNewCommand { get; private set; }
        public DelegateCommand<object> FileOpenCommand { get; private set; }
        public DelegateCommand<object> FileSaveCommand { get; private set; }
        public DelegateCommand<object> FileSaveAsCommand { get; private set; }
        public DelegateCommand<object> FileImportLibraryItemsCommand { get; private set; }
        public DelegateCommand<object> FileExportLibraryItemsCommand { get; private set; }
        public DelegateCommand<object> FileImportInputItemsCommand { get; private set; }
        public DelegateCommand<object> FileImportMaterialsCommand { get; private set; }
        public DelegateCommand<object> FileExportInputItemsCommand { get; private set; }
        public DelegateCommand<object> FileExportMaterialsCommand { get; private set; }
        public DelegateCommand<string> FileRecentFileCommand { get; private set; }
        public MenuPrintViewModel MenuPrintViewModel { get; private set; }
        public DelegateCommand<object> FileExportResourcesCsvCommand { get; private set; }
        public DelegateCommand<object> FileExportLayoutsCommand { get; private set; }
        public DelegateCommand<object> FileBackupCommand { get; private set; }
        public DelegateCommand<object> FileRestoreCommand { get; private set; }

        private void SubscribeToEventAggregatorEvents()
        {
            _eventAggregator.GetEvent<RequestNewJobFileEvent>().Subscribe(obj => { FileNew(); });
            // The request carries the file name and whether unsaved changes are checked first; its
            // sender asks for the optimizer run itself.
            _eventAggregator.GetEvent<RequestOpenLorlaLia3JobFileEvent>()
                .Subscribe(request => _fileOpenJob.Open(request.Filename, request.CheckSaved));
            _eventAggregator.GetEvent<NotifyRecentFilesChanged>().Subscribe(obj => { UpdateRecentFilesCollection(); });
            // An optimization-settings change is the only trigger here that re-evaluates the
            // read-only state.
            _eventAggregator.GetEvent<NotifyOptimizationSettingsChanged>()
                .Subscribe(x => UpdateIsDataDirectoryWriteable());
        }

        /// <summary>
        /// Delegate commands do not re-query CanExecute by themselves, so each command gated by
        /// CanImportDataItems must be listed here or its enabled state goes stale.
        /// </summary>
        private void UpdateIsDataDirectoryWriteable()
        {
            OnPropertyChanged(nameof(IsDataDirectoryWriteable));
            FileImportLibraryItemsCommand.RaiseCanExecuteChanged();
            FileImportMaterialsCommand.RaiseCanExecuteChanged();
            FileRestoreCommand.RaiseCanExecuteChanged();
        }

        private void UpdateRecentFilesCollection()
        {
            PopulateRecentFilesCollection(_settingsMiscWrapper.RecentFiles);
        }

        /// <summary>
        /// Rebuilds the list from scratch; an empty sequence leaves an empty menu, and a null one
        /// would throw in the foreach.
        /// </summary>
        private void PopulateRecentFilesCollection(IEnumerable<string> recent)
        {
            RecentFiles.Clear();
            foreach (var recentFile in recent) RecentFiles.Add(new MenuRecentFileItemViewModel(recentFile));

            OnPropertyChanged(nameof(RecentFiles));
        }

        private void ExportAllLayouts()
        {
            _optimizationDiagramExportAllLayoutsRequest.Export();
        }

        private void SetupDelegateCommands()
        {
            // Most commands are always executable; only the library import, materials import and
            // restore commands depend on the data directory being writeable.
            FileNewCommand = new DelegateCommand<object>(obj => FileNew(), arg => true);
            FileOpenCommand = new DelegateCommand<object>(obj => FileOpenPrompt(), arg => true);
            FileSaveCommand = new DelegateCommand<object>(obj => FileSave(), arg => true);
            FileSaveAsCommand = new DelegateCommand<object>(obj => FileSaveAs(), arg => true);
            FileImportInputItemsCommand = new DelegateCommand<object>(obj => FileImportInputItems(), arg => true);
            FileImportLibraryItemsCommand =
                new DelegateCommand<object>(obj => FileImportLibraryItems(), arg => CanImportDataItems());
            FileImportMaterialsCommand =
                new DelegateCommand<object>(obj => FileImportMaterials(), arg => CanImportDataItems());
            FileExportInputItemsCommand = new DelegateCommand<object>(obj => FileExportInputItems(), arg => true);
            FileExportLibraryItemsCommand = new DelegateCommand<object>(obj => FileExportLibraryItems(), arg => true);
            FileExportMaterialsCommand = new DelegateCommand<object>(obj => FileExportMaterials(), arg => true);
            // A recent-file click goes through OpenFile, tagged with a fixed source string.
            FileRecentFileCommand = new DelegateCommand<string>(
                obj => OpenFile(new OpenFileRequestEventArgs(obj, true, "file_menu_recent_file")),
                arg => true);
            FileExitCommand = new DelegateCommand<object>(obj => CloseApplication(), arg => true);
            FileExportLayoutsCommand = new DelegateCommand<object>(obj => ExportAllLayouts(), arg => true);
            FileExportResourcesCsvCommand = new DelegateCommand<object>(o => ExportSummaryCsv(), arg => true);
        }

        /// <summary>
        /// One predicate shared by the three data-writing commands, so changing the rule here
        /// changes all of them together.
        /// </summary>
        private bool CanImportDataItems()
        {
            return IsDataDirectoryWriteable;
        }

        private static void CloseApplication()
        {
            // Exit works by closing the main window, so the window's own closing handling decides
            // whether the program ends. If there is no current application or no main window, the
            // null checks make this a no-op.
            Application.Current?.MainWindow?.Close();
        }

        /// <summary>
        /// Restore from the menu restores only materials.
        /// </summary>
        private static void Restore(IRestoreService restoreService)
        {
            restoreService.RestoreMaterials();
        }

        private void Backup(IBackupService backupService)
        {
            // A success message is shown only when BackupData returns true; on false nothing is
            // reported here.
            var backupSucceeded = backupService.BackupData();
            if (backupSucceeded)
                _notificationDialog.ShowInformation(Resources.BackupCreated, Resources.Success);
        }

        private void ExportSummaryCsv()
        {
            // Publishes with a null payload; whoever subscribes to this event performs the actual
            // CSV export.
            _eventAggregator.GetEvent<RequestExportCsvSummaryEvent>().Publish(null);
        }

        private void FileNew()
        {
            // AskQuestion returns an object whose Execute carries out the user's choice. The
            // save-state notification is published after it every time, whatever was chosen.
            var spec = _createNewJobDialog.AskQuestion();
            spec.Execute();
            _eventAggregator.GetEvent<NotifyJobFileSaveStateChanged>().Publish(null);
        }

        private void FileSaveAs()
        {
            // Same ask-then-execute pattern as FileNew, but no save-state notification is
            // published here.
            var dialog = _saveJobAsDialog.AskQuestion();
            dialog.Execute();
        }

        private void FileSave()
        {
            _saveJob.Save();
        }

        private void FileImportInputItems()
        {
            _inputItemsImportSelectionDialog.Show();
        }

        private void FileImportLibraryItems()
        {
            // Importing library items is implemented as a library restore, and exporting them at
            // FileExportLibraryItems as a library backup.
            _libraryRestoreService.Restore();
        }

        private void FileImportMaterials()
        {
            _materialsImportSelectionDialog.Show();
        }

        private void FileExportInputItems()
        {
            _inputItemsExportSelectionDialog.Show();
        }

        private void FileExportLibraryItems()
        {
            _libraryBackupService.Backup();
        }

        private void FileExportMaterials()
        {
            _materialsExportSelectionDialog.Show();
        }

        private void FileOpenPrompt()
        {
            // The "file_menu" tag tells this entry point apart from the "file_menu_recent_file"
            // tag used for recent-file opens.
            _promptOpenJobService.Open("file_menu");
        }

        /// <summary>
        /// Opens the file first, then only when Optimize is set asks for an optimizer run and a tab
        /// switch. With Optimize false the job is just loaded and nothing else is published.
        /// </summary>
        private void OpenFile(OpenFileRequestEventArgs arguments)
        {
            // Unsaved changes of the current job are checked before the file opens.
            _fileOpenJob.Open(arguments.Filename, true);
            if (arguments.Optimize)
            {
                // Both flags are set: the run should switch to the optimization tab and is marked
                // as coming from a file load.
                _eventAggregator.GetEvent<RequestRunOptimizationOnJobEvent>().Publish(new OptimizerRunEventArgs
                {
                    SwitchToOptimizationTab = true,
                    LoadingFromFile = true
                });

                // The index is read after the run request is published, so it reflects the tab the
                // job holds at that moment, and it is sent back as an explicit switch request.
                var index = _lorlaLiaJob.SelectedTab.Index;

                _eventAggregator.GetEvent<RequestSwitchSelectedTabOnJob>().Publish(index);
            }
        }
    }
}
