using System;
using System.IO;
using System.Linq;
using Autofac;
using Autofac.Core;
using Infrastructure.Tests;
using LorlaLia.Backup;
using LorlaLia.Dialog.Interfaces;
using LorlaLia.Domain.Customers.Interfaces;
using LorlaLia.Domain.GeneratedItems.Interfaces;
using LorlaLia.Domain.Job.Interfaces;
using LorlaLia.Domain.Materials.Interfaces;
using LorlaLia.Domain.Optimizer.Interfaces;
using LorlaLia.Domain.SummarizedResults.Interfaces;
using LorlaLia.Infrastructure.Interfaces;
using LorlaLia.Infrastructure.Interfaces.Csv;
using LorlaLia.Licensing.Interfaces;
using LorlaLia.Measurements.Interfaces;
using LorlaLia.Optimize.Interfaces;
using LorlaLia.Settings.Interfaces;
using LorlaLia.Settings.Interfaces.Entity;
using Xunit;

namespace Container.Tests
{
    /// <summary>
    /// The jobs of the domain, settings, infrastructure and licensing, each run once through the
    /// services resolved from the program's own modules, over a temp data folder.
    /// </summary>
    public class ContainerTests : IDisposable
    {
        private readonly ProgramContainer _program = new ProgramContainer();

        public void Dispose()
        {
            _program.Dispose();
        }

        /// <summary>
        /// Resolves every service the modules register. Left out, with what they need that only
        /// ContainerFactory registers, from the main program: the basic infrastructure (an
        /// IImageRepository), the CSV import preview (the CSV row and cell splitters), the crack
        /// prevention guard (an IApplicationWrapper), the licence snapshot
        /// (054's module registers it by type, but it is made of values by the licence manager), and
        /// the measurement selector, whose window-reload events name a WPF Window, so it cannot be
        /// made under Mono.
        /// </summary>
        [Fact]
        public void EveryServiceOfTheModules_IsResolved()
        {
            var builder = new ContainerBuilder();
            foreach (var module in ProgramContainer.Modules()) builder.RegisterModule(module);
            var left = new[] { typeof(IBasicApplicationInfrastructure), typeof(ICsvDataLoader), typeof(ICsvRowFactory),
                typeof(ICrackPrevention), typeof(ILicenseInformation), typeof(IMeasurementSelector) };
            var services = builder.Build().ComponentRegistry.Registrations.SelectMany(r => r.Services).OfType<TypedService>()
                .Select(s => s.ServiceType).Except(left).ToList();
            using (var container = _program.Start())
            {
                var failures = services.Where(service => Record.Exception(() => container.Resolve(service)) != null).ToList();

                Assert.Empty(failures);
            }
        }

        // Job: a new job takes its defaults from the settings objects the program shares.
        [Fact]
        public void NewJob_TakesItsCodeAndChargesFromTheSharedSettings()
        {
            using (var container = _program.Start())
            {
                var jobDefaults = container.Resolve<ISettingsJobDefaults>();
                jobDefaults.AutoIncrement = true;
                jobDefaults.Prefix = "K";
                jobDefaults.Counter = 6;
                container.Resolve<ISettingsDelivery>().StartupDeliveryCharge = 12.5m;
                container.Resolve<ISettingsJobClient>().StartupClientName = "Walk-in";
                var job = container.Resolve<IJob>();
                job.Client.Name = "Left over";

                container.Resolve<IJobFactory>().Reset(job);

                Assert.Equal(new object[] { "K_7_", 12.5m, "Walk-in" }, new object[] { job.Details.Code, job.Charges.Delivery, job.Client.Name });
                Assert.Equal(7, jobDefaults.Counter);
            }
        }

        // Job: a saved job opens again into the program's one current job.
        [Fact]
        public void SavedJob_OpensAgainIntoTheCurrentJob()
        {
            var path = Path.Combine(_program.Folder, "kitchen.mc4j");
            using (var container = _program.Start())
            {
                var job = container.Resolve<IJob>();
                container.Resolve<IJobFactory>().Reset(job);
                job.Client.Name = "Walk-in";
                job.Charges.Delivery = 99.95m;
                container.Resolve<ILorlaLia3JobSaveRepository>().Save(job, path);
            }

            using (var container = _program.Start())
            {
                container.Resolve<IJobLoadRepository>().Load(path);

                var job = container.Resolve<IJob>();
                Assert.Equal(new object[] { "Walk-in", 99.95m }, new object[] { job.Client.Name, job.Charges.Delivery });
            }
        }

        // Job: first start with no settings file, then a change saved and read back at the next
        // start. Each load stops at the first section whose default text is hidden (tax on the blank
        // file, the CSV import columns on a saved one); the sections before it are read, into the
        // same objects the job's defaults use.
        [Fact]
        public void Settings_FirstStartSavesAChangeThatTheNextStartReadsBackIntoTheNewJob()
        {
            using (var container = _program.Start())
            {
                Assert.False(container.Resolve<ISettingsFileExistenceChecker>().Exists());
                container.Resolve<ISettingsFileCreator>().CreateBlank();
                Assert.Equal("Embedded.EncodedStringTable", HiddenTables.Innermost(Record.Exception(() => container.Resolve<ISettingsRepositoryReader>().Load())));

                container.Resolve<ISettingsDelivery>().StartupDeliveryCharge = 45.5m;
                container.Resolve<ISettingsRepositoryWriter>().Save();
            }

            using (var container = _program.Start())
            {
                Assert.Equal("Embedded.EncodedStringTable", HiddenTables.Innermost(Record.Exception(() => container.Resolve<ISettingsRepositoryReader>().Load())));
                var job = container.Resolve<IJob>();
                container.Resolve<IJobFactory>().Reset(job);

                Assert.Equal(45.5m, job.Charges.Delivery);
            }
        }

        // Job: the materials library is saved and loaded into the materials group the program shares.
        [Fact]
        public void MaterialsLibrary_IsSavedAndLoadedIntoTheSharedMaterialsGroup()
        {
            using (var container = _program.Start())
            {
                var oak = container.Resolve<IMaterialFactory<ISheetMaterial>>().Create();
                oak.Name = "Oak";
                var sheets = container.Resolve<IMaterials<ISheetMaterial>>();
                sheets.Add(oak);
                var hinge = container.Resolve<IMaterialFactory<IHardwareMaterial>>().Create();
                hinge.Name = "Hinge";
                var hardware = container.Resolve<IMaterials<IHardwareMaterial>>();
                hardware.Add(hinge);
                container.Resolve<ISheetMaterialRepository>().SaveMaterials(sheets);
                container.Resolve<IHardwareMaterialRepository>().SaveMaterials(hardware);
            }

            using (var container = _program.Start())
            {
                var group = container.Resolve<IMaterialsGroup>();
                container.Resolve<ISheetMaterialRepository>().LoadMaterials(group.Sheets);
                container.Resolve<IHardwareMaterialRepository>().LoadMaterials(group.Hardware);

                Assert.Equal("Oak", container.Resolve<IMaterials<ISheetMaterial>>().Single().Name);
                Assert.Equal("Hinge", group.Hardware.Single().Name);
            }
        }

        // Job: a customer is added to the program's one customer list; storing it names its XML
        // elements from the customers assembly's hidden string table, so the job stops there.
        [Fact]
        public void Customers_AnAddedCustomerIsListed_AndStoringStopsAtTheHiddenNames()
        {
            using (var container = _program.Start())
            {
                var customer = container.Resolve<ICustomerFactory>().Create();
                customer.Name = "Acme Ltd";
                container.Resolve<ICustomers>().Add(customer);
                var customers = container.Resolve<ICustomers>();

                Assert.Equal("EmbeddedAssemblies.StringResolver", HiddenTables.Innermost(Record.Exception(() => container.Resolve<ICustomerRepository>().SaveCustomers(customers))));
                Assert.Equal(new[] { "Acme Ltd" }, customers.Select(c => c.Name));
            }
        }

        // Job: the File menu's data backup zips the data folder with the custom settings file,
        // remembers the place in the settings the program saves, and the data comes back from it.
        [Fact]
        public void DataBackup_IsRememberedInTheSharedSettings_AndRestoresTheDataFolder()
        {
            var library = Path.Combine(_program.DataFolder, "Library.xml");
            File.WriteAllText(library, "<library />");
            Directory.CreateDirectory(Path.GetDirectoryName(_program.SettingsFile));
            File.WriteAllText(_program.SettingsFile, "<settings />");
            var archive = Path.Combine(_program.Folder, "backup.zip");
            _program.ZipSaveDialog.On("CreateDialog", new Fake<ISaveFileDialog>().On("ShowDialog", LorlaLiaDialogResult.OK).On("FileName", archive).Object);
            using (var container = _program.Start())
            {
                Assert.True(container.Resolve<BackupService>().BackupData());
                Assert.Equal("backup.zip", container.Resolve<ISettingsLastRememberedPath>().LastMaterialsBackupFileName);
                File.WriteAllText(library, "<changed />");

                container.Resolve<DataRestoreService>().RestoreDataFromFile(archive);

                Assert.Equal("<library />", File.ReadAllText(library));
            }
        }

        // Job: the licence status. The program's licence manager reads its hidden string table as it
        // is made, so the start stops there, before any licence is read. Behind it, with no licence,
        // the business edition stays closed, and the command line's alpha switch reaches the
        // environment through the infrastructure module.
        [Fact]
        public void Licence_TheManagerStopsAtItsHiddenStrings_UnlicensedTheBusinessEditionStaysClosed()
        {
            using (var container = _program.Start(realLicenceManager: true))
            {
                Assert.Equal("Support.StringDecoder", HiddenTables.Innermost(Record.Exception(() => container.Resolve<ILorlaLiaEnvironment>())));
            }

            using (var container = _program.Start(enableAlpha: true))
            {
                var environment = (LorlaLia.Infrastructure.Implementations.LorlaLiaEnvironment)container.Resolve<ILorlaLiaEnvironment>();

                Assert.False(environment.IsBusinessEditionActive);
                Assert.True(environment.IsAlphaActive && environment.IsExperimentalFeaturesEnabled);
            }
        }

        // Job: lengths are written and read in the unit the shared localization settings name.
        [Fact]
        public void Measurements_FollowTheUnitOfTheSharedSettings()
        {
            using (var container = _program.Start())
            {
                var measurements = container.Resolve<IMeasurementGroup>();
                container.Resolve<ISettingsLocalization>().MeasurementType = MeasurementTypes.FeetDecimal;

                var text = measurements.ConvertMeasurementToText.ConvertBaseMeasureToString(457.2);

                Assert.Equal("1' 6\"", text);
                Assert.Equal(457.2, measurements.ConvertTextToMeasurement.ConvertTextToBaseMeasure(text), 6);
            }
        }

        /// <summary>
        /// Six doors of one oak sheet material, optimized by the program's optimizer with a 4 mm blade
        /// and 10 mm trims. Every new panel starts from the "please select" placeholder, which names
        /// itself from the hidden language table; here it stands in without a name.
        /// </summary>
        private static IProcessedJobResultsHolder OptimizeSixDoors(IContainer container)
        {
            return container.Resolve<IOptimizeGeneratedItems>().OptimizeInputPieces(ProgramContainer.OakDoors(container, 6, ""));
        }

        private IContainer StartWithPlaceholderStandIn()
        {
            var placeholder = new Fake<ISelectMaterial>().On("UID", Guid.Empty.ToString()).Object;
            return _program.Start(standIns: builder => builder.RegisterInstance(placeholder).As<ISelectMaterial>());
        }

        // Job: a job's panels are laid out on the sheets of their material through the engine.
        [Fact]
        public void Optimize_LaysTheDoorsOutOnOneTrimmedSheet()
        {
            using (var container = StartWithPlaceholderStandIn())
            {
                var results = OptimizeSixDoors(container);

                var forOak = results.OptimizationsPerMaterial.Single();
                Assert.True(results.AllPiecesWerePlaced);
                Assert.Equal(new[] { 1, 6 }, new[] { forOak.UsageStatistics.SheetsTotal, forOak.UsageStatistics.NumberOfPlacedPieces });
                Assert.All(forOak.OptimizedSheets.Single().Panels, panel => Assert.True(panel.Position.Left >= 10 && panel.Position.Top >= 10));
            }
        }

        // Job: the optimized job is summarized; its first line reads its name from the hidden table.
        [Fact]
        public void SummarizedResults_OfTheOptimizedJobStopAtTheHiddenLineTexts()
        {
            using (var container = StartWithPlaceholderStandIn())
            {
                var results = OptimizeSixDoors(container);

                var exception = Record.Exception(() => container.Resolve<IResultsSummaryFactory>().GenerateSummarizedResults(results));

                Assert.Equal("Embedded.EncodedStringTable", HiddenTables.Innermost(exception));
            }
        }
    }
}
