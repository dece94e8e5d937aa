using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Autofac;
using Infrastructure.Tests;
using Licensing.Core;
using log4net;
using LorlaLia.Analytics.ContainerBindings;
using LorlaLia.Core.ContainerBindings;
using LorlaLia.DataFiles.ContainerBindings;
using LorlaLia.Dialog;
using LorlaLia.Dialog.Interfaces;
using LorlaLia.Domain.ContainerBindings;
using LorlaLia.Domain.GeneratedItems.Interfaces;
using LorlaLia.Domain.Job.Interfaces;
using LorlaLia.Domain.Library.Interfaces;
using LorlaLia.Domain.Materials.Interfaces;
using LorlaLia.Infrastructure.ContainerBindings;
using LorlaLia.InputItems.Interfaces;
using LorlaLia.Interfaces;
using LorlaLia.Licensing.Interfaces;
using LorlaLia.Optimize.ContainerBindings;
using LorlaLia.Optimize.Interfaces;
using LorlaLia.OSEnvironment.ContainerBindings;
using LorlaLia.Settings.Interfaces;
using LorlaLia.Settings.Interfaces.Entity;
using Microsoft.Practices.Prism.Events;

namespace Container.Tests
{
    /// <summary>
    /// The program's container as ContainerFactory builds it: the logger and event hub it registers
    /// itself, then the modules in its order. What it registers itself from the main program (022)
    /// and the library (031) stands in here (App.Tests adds ContainerFactory's own registrations,
    /// see MainProgram): 026's dialogs as they are, test fakes for the zip dialogs, the library
    /// restore, the job's item collection, plug-ins and missing-materials check, and the version.
    /// The data folder and the settings file are the program's own settings pointed at
    /// a temp folder.
    /// </summary>
    public class ProgramContainer : IDisposable
    {
        public readonly string Folder = Path.Combine(Path.GetTempPath(), "Container.Tests." + Guid.NewGuid().ToString("N"));
        public readonly Fake<IZipSaveDialogFactory> ZipSaveDialog = new Fake<IZipSaveDialogFactory>();

        static ProgramContainer()
        {
            PresentationCoreShim.Install();
        }

        public ProgramContainer()
        {
            Directory.CreateDirectory(DataFolder);
        }

        public string DataFolder => Path.Combine(Folder, "data");

        public string SettingsFile => Path.Combine(Folder, "custom", "settings.xml");

        /// <summary>
        /// Builds the container. Without the real licence manager, the licence reads as the
        /// unlicensed (community) snapshot: the real one stops at its hidden string table when it is
        /// made, before any licence is read, so the jobs' tests begin behind that check.
        /// </summary>
        public IContainer Start(bool enableAlpha = false, bool realLicenceManager = false, Action<ContainerBuilder> standIns = null)
        {
            var builder = new ContainerBuilder();
            builder.Register(context => LogManager.GetLogger(typeof(ProgramContainer))).As<ILog>().SingleInstance();
            builder.RegisterType<EventAggregator>().As<IEventAggregator>().SingleInstance();
            foreach (var module in Modules(enableAlpha))
            {
                builder.RegisterModule(module);
            }

            builder.RegisterType<NotificationDialogWithoutLogging>().AsSelf();
            builder.RegisterType<PromptDialog>().As<IPromptDialog>().SingleInstance();
            builder.RegisterInstance(ZipSaveDialog.Object).As<IZipSaveDialogFactory>();
            builder.RegisterInstance(new Fake<IZipOpenDialogFactory>().Object).As<IZipOpenDialogFactory>();
            builder.RegisterInstance(new Fake<ILibraryRestoreService>().Object).As<ILibraryRestoreService>();
            builder.RegisterInstance(new Fake<IInputItemsMissingMaterials>().Object).As<IInputItemsMissingMaterials>();
            builder.RegisterInstance(new Fake<IAvailableInputItemPlugins>().Object).As<IAvailableInputItemPlugins>();
            builder.RegisterInstance(new Fake<IVersion>().On("ToString", "4.0.0.0").Object).As<IVersion>();
            builder.RegisterInstance(ItemCollection()).As<IInputItemCollection>();
            if (!realLicenceManager)
            {
                var community = new Fake<ICryptoLicenseManager>().On("GetLicenseInformation", new Fake<ILicenseInformation>().Object);
                builder.RegisterInstance(community.Object).As<ICryptoLicenseManager>();
            }

            standIns?.Invoke(builder);
            var container = builder.Build();
            var misc = container.Resolve<ISettingsMiscWrapper>();
            misc.DataSettingsServer = true;
            misc.DataLocation = DataFolder;
            var location = container.Resolve<ISettingsLocationWrapper>();
            location.UseCustomSettingsLocationApplicationStart = true;
            location.CustomSettingsLocationApplicationStart = SettingsFile;
            return container;
        }

        /// <summary>
        /// The modules written for ContainerFactory, in its order, with the licensing module it
        /// points at.
        /// </summary>
        public static IEnumerable<Module> Modules(bool enableAlpha = false)
        {
            yield return new OsEnvironmentContainerBindings();
            yield return new CoreContainerBindings();
            yield return new InfrastructureContainerBindings(enableAlpha, false);
            yield return new AnalyticsContainerBindings();
            yield return new LicensingModule(0);
            yield return new OptimizeContainerBindings();
            yield return new DomainContainerBindings();
            yield return new DataFilesContainerBindings();
        }

        /// <summary>
        /// The job's item collection (022's InputItemCollection, which ContainerFactory registers
        /// itself): empty.
        /// </summary>
        private static IInputItemCollection ItemCollection()
        {
            return new Fake<IInputItemCollection>()
                .On("GetEnumerator", a => Enumerable.Empty<IDisplayItem>().GetEnumerator())
                .On("GetJobInputItems", a => Enumerable.Empty<IJobInputItem>()).Object;
        }

        /// <summary>
        /// Doors, 800 x 596 of an 18 oak whose sheets are 2440 x 1220, edged with the given edging, the
        /// pieces of the item "item", for the program's optimizer with a 4 blade and 10 trimmed off
        /// each side.
        /// </summary>
        public static IGeneratedItems OakDoors(IComponentContext program, int quantity, string edgingUid)
        {
            var settings = program.Resolve<ISettingsOptimizer>();
            settings.BladeWidth = 4;
            settings.SheetTrimTop = settings.SheetTrimLeft = settings.SheetTrimBottom = settings.SheetTrimRight = 10;
            var oak = program.Resolve<IMaterialFactory<ISheetMaterial>>().Create();
            oak.Name = "Oak";
            oak.Thickness = 18;
            oak.Size.SetLength(2440);
            oak.Size.SetWidth(1220);
            program.Resolve<IMaterials<ISheetMaterial>>().Add(oak);
            var pieces = program.Resolve<IGeneratedItemsFactory>().Create();
            pieces.Add(program.Resolve<IGeneratedItemPanelFactory>().Create(oak.UID, edgingUid, "", "", "", 800, 596, 800, 596, quantity, "item", "",
                "Door", CanRotateOptions.No, "", "", "", "", "", "", "", "", null));
            return pieces;
        }

        public void Dispose()
        {
            if (Directory.Exists(Folder)) Directory.Delete(Folder, true);
        }
    }
}
