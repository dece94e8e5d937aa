using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Autofac;
using Container.Tests;
using Infrastructure.Tests;
using LorlaLia;
using LorlaLia.Customers;
using LorlaLia.Dialog.Interfaces;
using LorlaLia.Domain.Customers.Interfaces;
using LorlaLia.Domain.GeneratedItems.Interfaces;
using LorlaLia.Domain.Job.Interfaces;
using LorlaLia.Domain.Library.Interfaces;
using LorlaLia.Domain.Materials.Interfaces;
using LorlaLia.Domain.Optimizer.Interfaces;
using LorlaLia.EventAggregation;
using LorlaLia.Infrastructure.Interfaces;
using LorlaLia.Infrastructure.Interfaces.Csv;
using LorlaLia.InputItems.Interfaces;
using LorlaLia.Interfaces;
using LorlaLia.Interfaces.Jobs;
using LorlaLia.Interfaces.Jobs.CreateNewJob;
using LorlaLia.Interfaces.Jobs.OpenJob;
using LorlaLia.Interfaces.Jobs.SaveJobAs;
using LorlaLia.Jobs.SaveJobAs;
using LorlaLia.Languages;
using LorlaLia.Materials.Interfaces;
using LorlaLia.Optimize.Interfaces;
using LorlaLia.Settings.Interfaces;
using LorlaLia.Settings.Interfaces.Entity;
using LorlaLia.SummarizedResults;
using LorlaLia.Themes;
using Microsoft.Practices.Prism.Events;
using Xunit;

namespace App.Tests
{
    /// <summary>
    /// Each menu job whose service below the command needs no WPF, run once through that service as
    /// the main program registers it, over the program's modules and a temp data folder. The file,
    /// CSV, zip and material dialogs are fakes that pick files in that folder; so are the theme
    /// selector, which swaps WPF resources, and the main window's factory. The input item plug-ins load from the program's folder,
    /// which under the test runner is not the base directory: they stand in empty, and the job's
    /// item is a stand-in for a panel whose pieces are the program's own generated panels.
    /// </summary>
    public class MenuJobsTests : IDisposable
    {
        private readonly ProgramContainer _program = new ProgramContainer();
        private readonly IContainer _container;
        private readonly string _jobPath;

        /// <summary>
        /// The window-reload events hold the main window (a WPF Window), the missing-materials list
        /// makes a CompositeCollection: see PresentationFrameworkShim.
        /// </summary>
        static MenuJobsTests()
        {
            InputItems.Tests.PresentationFrameworkShim.Install();
        }

        public MenuJobsTests()
        {
            _jobPath = FileOf("kitchen.mc4j");
            _container = _program.Start(standIns: Register);
        }

        public void Dispose()
        {
            _container.Dispose();
            _program.Dispose();
        }

        private T Resolve<T>()
        {
            return _container.Resolve<T>();
        }

        private string FileOf(string name)
        {
            return Path.Combine(_program.Folder, name);
        }

        private void Register(ContainerBuilder builder)
        {
            MainProgram.Register(builder);
            builder.RegisterInstance(new Fake<IAvailableInputItemPlugins>().On("InputItemTypes", new List<IJobInputItemDetails>()).Object)
                .As<IAvailableInputItemPlugins>();
            builder.RegisterInstance(new Fake<ISelectMaterial>().On("UID", Guid.Empty.ToString()).Object).As<ISelectMaterial>();
            builder.RegisterInstance(new Fake<IMaterialSelectorViewDialogFactory>().Object).As<IMaterialSelectorViewDialogFactory>();
            builder.RegisterInstance(new Fake<IThemeSelector>().Object).As<IThemeSelector>();
            builder.RegisterInstance(new Fake<IMainViewFactory>().Object).As<IMainViewFactory>();
            builder.RegisterInstance(new Fake<ISaveJobAsDialog>().On("AskQuestion",
                a => new SaveJobAsDialogResultSaveJobAs(Resolve<IJobFile>(), _jobPath, Resolve<IJobSaveAs>())).Object).As<ISaveJobAsDialog>();
            builder.RegisterInstance(new Fake<IOpenDialogFactory>().On("CreateOpen", Picked<IOpenFileDialog>(_jobPath)).Object).As<IOpenDialogFactory>();
            builder.RegisterInstance(new Fake<ILibraryLimitReachedDialogFactory>().Object).As<ILibraryLimitReachedDialogFactory>();
            builder.RegisterInstance(new Fake<ICsvSaveDialogFactory>().On("CreateDialog", Picked<ISaveFileDialog>(FileOf("items.csv"))).Object)
                .As<ICsvSaveDialogFactory>();
            builder.RegisterInstance(new Fake<IZipOpenDialogFactory>().On("OpenZip", a =>
            {
                ((Action<string>)a[2])(FileOf("library.zip"));
                return true;
            }).Object).As<IZipOpenDialogFactory>();
        }

        /// <summary>
        /// A file dialog where the user picks this file.
        /// </summary>
        private static T Picked<T>(string file)
        {
            return new Fake<T>().On("ShowDialog", LorlaLiaDialogResult.OK).On("FileName", file).Object;
        }

        /// <summary>
        /// The hidden string table a job stopped at (the innermost type that failed to initialise).
        /// </summary>
        private static string HiddenTable(Action job)
        {
            return HiddenTables.Innermost(Record.Exception(job));
        }

        // Job: File > New. A job with unsaved changes is asked about first, in words from the hidden
        // language table, and stays; once saved, it gives way to a fresh job with no file.
        [Fact]
        public void FileNew_AsksFirstAboutUnsavedChanges_ThenStartsAFreshJobWithNoFile()
        {
            Resolve<ISettingsJobClient>().StartupClientName = "Walk-in";
            var job = Resolve<IJob>();
            job.Client.Name = "Acme";
            var newJob = Resolve<ICreateNewJobDialog>();

            Assert.Equal("Embedded.EncodedStringTable", HiddenTable(() => newJob.AskQuestion()));
            Assert.Equal("Acme", job.Client.Name);

            Resolve<IJobSaveAs>().SaveFileAs(Resolve<IJobFile>(), _jobPath);
            var jobFile = newJob.AskQuestion().Execute();

            Assert.Equal(new object[] { "Walk-in", "", false }, new object[] { job.Client.Name, jobFile.FileNameWithPath, job.SaveState.IsDirty });
        }

        // Job: File > Save. A job never saved goes through Save As to the chosen file; the next
        // save writes that file again without asking.
        [Fact]
        public void FileSave_ANewJobGoesThroughSaveAs_ThenSavesToItsFileWithoutAsking()
        {
            var job = Resolve<IJob>();
            job.Client.Name = "Acme";
            var save = Resolve<ISaveJob>();

            save.Save();
            Assert.Equal(_jobPath, Resolve<IJobFile>().FileNameWithPath);
            Assert.False(job.SaveState.IsDirty);
            job.Client.Name = "Acme Ltd";
            save.Save();

            Assert.Contains("Acme Ltd", File.ReadAllText(_jobPath));
            Assert.False(job.SaveState.IsDirty);
        }

        // Job: File > Open and Open Recent. Open names its file types in words from the hidden
        // language table, so it stops before its dialog; a recent file opens into the program's job,
        // becomes the job's file and goes to the top of the recent files.
        [Fact]
        public void FileOpen_AndOpenRecent_LoadTheJobAndPutItsFileOnTopOfTheRecentFiles()
        {
            var job = Resolve<IJob>();
            var jobFile = Resolve<IJobFile>();
            var other = FileOf("bathroom.mc4j");
            job.Client.Name = "Acme";
            Resolve<IJobSaveAs>().SaveFileAs(jobFile, _jobPath);
            job.Client.Name = "Other";
            Resolve<IJobSaveAs>().SaveFileAs(jobFile, other);

            Assert.Equal("Embedded.EncodedStringTable", HiddenTable(() => Resolve<IPromptOpenJobService>().Open("file_menu")));
            Resolve<IFileOpenJob>().Open(_jobPath, true);

            Assert.Equal(new[] { "Acme", _jobPath }, new[] { job.Client.Name, jobFile.FileNameWithPath });
            Assert.Equal(new[] { _jobPath, other }, Resolve<ISettingsMiscWrapper>().RecentFiles.Take(2));
        }

        // Job: a job file named on the command line opens into the program's job (the file menu's
        // subscription to the open request, whose view model needs WPF, is played here) and an
        // optimisation run is asked for.
        [Fact]
        public void CommandLine_AJobFileArgumentOpensTheJob_AndAsksForARun()
        {
            var job = Resolve<IJob>();
            var jobFile = Resolve<IJobFile>();
            job.Client.Name = "Acme";
            Resolve<IJobSaveAs>().SaveFileAs(jobFile, _jobPath);
            job.Client.Name = "Other";
            Resolve<IJobSaveAs>().SaveFileAs(jobFile, FileOf("bathroom.mc4j"));
            Resolve<IEventAggregator>().GetEvent<RequestOpenLorlaLia3JobFileEvent>()
                .Subscribe(request => Resolve<IFileOpenJob>().Open(request.Filename, request.CheckSaved));
            var runs = 0;
            Resolve<IEventAggregator>().GetEvent<RequestRunOptimizationOnJobEvent>().Subscribe(x => runs++);

            Resolve<IArgumentList>().ProcessArguments(new[] { _jobPath });

            Assert.Equal(new[] { "Acme", _jobPath }, new[] { job.Client.Name, jobFile.FileNameWithPath });
            Assert.Equal(1, runs);
        }

        // Job: File > Export input items to CSV: a header of the import column names, in the
        // quotes and delimiter of the CSV settings.
        [Fact]
        public void ExportInputItems_ToTheChosenCsvFile_StartsWithTheImportColumnNames()
        {
            var csv = Resolve<ISettingsCsv>();
            csv.QuoteChar = "\"";
            csv.ExportDelimeterChar = ",";

            Resolve<LorlaLia.Interfaces.Import.IExportInputItemsCsvDialog>().AskQuestion().Execute();

            var header = File.ReadAllLines(FileOf("items.csv")).First();
            Assert.Equal(string.Join(",", Resolve<IImportColumns>().Select(c => "\"" + c.Name + "\"")), header);
        }

        // Job: File > Import input items from CSV. Its open dialog names its file types in words
        // from the hidden language table, so the import stops before its dialog.
        [Fact]
        public void ImportInputItems_StopsAtTheHiddenFileTypesOfItsOpenDialog()
        {
            Assert.Equal("Embedded.EncodedStringTable", HiddenTable(() => Resolve<LorlaLia.Interfaces.Import.IImportInputItemsCsvDialog>().AskQuestion().Execute()));
        }

        // The same import parses the file as the program joins its splitters: quoted cells lose
        // their closing quote also where a number is left, and with consecutive delimiters as one
        // the runs of tabs in a tab-delimited file collapse.
        [Fact]
        public void ImportInputItems_SplitsQuotedNumbersAndCollapsesTabRuns()
        {
            var csv = Resolve<ISettingsCsv>();
            csv.QuoteChar = "\"";
            csv.UseDelimeterOther = csv.UseDelimeterSemicolon = csv.UseDelimeterSpace = csv.UseRegionalDelimeter = false;
            csv.UseDelimeterComma = true;
            csv.CsvImportCsvImportExcludeFirstRow = false;
            Assert.Equal(new[] { "Door", "600", "400" }, Resolve<ICellSplitterCsvFactory>().Create().Split("\"Door\",\"600\",\"400\""));

            csv.UseDelimeterComma = false;
            csv.UseDelimeterTab = csv.TreatDelimeterConsecutiveAsOne = true;
            Assert.Equal(new[] { "Door\t600\t400" }, Resolve<IRowSplitterCsv>().Split("Door\t\t600\t400"));
        }

        private IProcessedJobResultsHolder OptimizeSixDoors()
        {
            return Resolve<IOptimizeGeneratedItems>().OptimizeInputPieces(ProgramContainer.OakDoors(_container, 6, ""));
        }

        // Job: Optimise. The pieces of the job's valid items go through the program's optimizer and
        // each item gets the panels laid out for it; its layout description names the layouts in
        // words from the hidden language table, so the run stops there, the job's results out of date.
        [Fact]
        public void Optimise_GivesEachItemItsLaidOutPanels_AndStopsAtTheHiddenLayoutDescription()
        {
            var door = new Fake<IJobInputItem>().On("IsValid", true).On("UID", "item")
                .On("OptimizationDetails", new LorlaLia.InputItems.JobInputItemOptimizationsDetails());
            door.On("CreateRawMaterialsList", ProgramContainer.OakDoors(_container, 6, ""));
            Resolve<IInputItemCollection>().AddAtTopLevel(door.Object);
            var job = Resolve<IJob>();
            job.IsOptimizationDirty = false;

            Assert.Equal("Embedded.EncodedStringTable", HiddenTable(() => Resolve<LorlaLia.Interfaces.Services.IOptimizerService>().PiecesOptimize()));

            Assert.Equal(6, door.Object.OptimizationDetails.Count());
            Assert.True(job.IsOptimizationDirty);
        }

        // Job: the summary tab follows the published results of an optimisation; its lines read their
        // names from the hidden table, so the summary stops there.
        [Fact]
        public void Summary_OfTheOptimisedJob_StopsAtTheHiddenLineTexts()
        {
            var results = OptimizeSixDoors();

            Assert.Equal("Embedded.EncodedStringTable", HiddenTable(() =>
            {
                Resolve<TabSummarizedResultsContentsViewModel>();
                Resolve<IEventAggregator>().GetEvent<NotifyOptimizerResultsChanged>().Publish(results);
            }));
        }

        // Job: File > Export and Import library items: the library folder is zipped to the chosen
        // file, remembered, and comes back from it, after which the library is read again.
        [Fact]
        public void LibraryItems_AreBackedUpToAZip_AndRestoredFromIt()
        {
            var library = Resolve<ILorlaLiaEnvironment>().ApplicationLibraryPath;
            Directory.CreateDirectory(library);
            var notes = Path.Combine(library, "notes.txt");
            File.WriteAllText(notes, "kept");
            _program.ZipSaveDialog.On("CreateDialog", Picked<ISaveFileDialog>(FileOf("library.zip")));
            var restored = 0;
            Resolve<IEventAggregator>().GetEvent<LibraryItemsRestored>().Subscribe(x => restored++);

            Resolve<ILibraryBackupService>().Backup();
            Assert.Equal("library.zip", Resolve<ISettingsLastRememberedPath>().LastLibraryBackupFileName);
            File.WriteAllText(notes, "changed");
            Resolve<ILibraryRestoreService>().Restore();

            Assert.Equal("kept", File.ReadAllText(notes));
            Assert.Equal(1, restored);
        }

        // Job: Library > Delete: the file that the writer named for the item leaves the library folder.
        [Fact]
        public void LibraryItems_RemovingAnItemDeletesItsFile()
        {
            var library = Resolve<ILorlaLiaEnvironment>().ApplicationLibraryPath;
            Directory.CreateDirectory(library);
            var file = Path.Combine(library, "LibraryPromptShelf 1.5.xml");
            File.WriteAllText(file, "<account />");
            var shelf = new Fake<IDisplayItem>().On("Name", "Shelf 1.5").On("UID", "1").Object;

            Resolve<ILibraryRepositoryWriter>().RemoveItems(new[] { new Fake<ILibraryItem>().On("DisplayItem", shelf).Object });

            Assert.False(File.Exists(file));
        }

        // Job: Manage > Customers. The manager the menu's factory makes lists the program's one
        // customer list; duplicating the selected customer names the copy from the customers
        // assembly's hidden string table, so it stops there and the list keeps one customer.
        [Fact]
        public void Customers_TheManagerListsTheSharedList_DuplicatingStopsAtTheHiddenNameOfTheCopy()
        {
            var acme = Resolve<ICustomerFactory>().Create();
            acme.Name = "Acme";
            Resolve<ICustomers>().Add(acme);
            var manager = Resolve<CustomersViewModelFactory>().Create();
            manager.SelectedCustomer = manager.FilteredCustomers.Single();

            Assert.Equal("EmbeddedAssemblies.StringResolver", HiddenTable(() => manager.DuplicateCommand.Execute(null)));

            Assert.Equal(new[] { "Acme" }, Resolve<ICustomers>().Select(c => c.Name));
        }

        // Job: Settings > Language. The chosen language reaches the localization settings through
        // the start's global events, and the settings are saved when the main window closes.
        [Fact]
        public void Language_TheChosenOneIsSetAndSavedWhenTheMainWindowCloses()
        {
            Directory.CreateDirectory(Path.GetDirectoryName(_program.SettingsFile));
            Resolve<IGlobalEvents>().SubscribeEvents();

            Resolve<IEventAggregator>().GetEvent<ChangeLanguageEvent>().Publish(new Language("Deutsch", "", "de", "de-DE"));
            var closing = new System.ComponentModel.CancelEventArgs();
            Resolve<IWindowReloadEvents>().MainViewClosing(null, closing);

            Assert.Equal("de-DE", Resolve<ISettingsLocalization>().Language);
            Assert.False(closing.Cancel);
            Assert.Contains("de-DE", File.ReadAllText(_program.SettingsFile));
        }
    }
}
