using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using Infrastructure.Tests;
using InputItems.Tests;
using log4net;
using LorlaLia.Dialog.Interfaces;
using LorlaLia.Domain.GeneratedItems;
using LorlaLia.Domain.Job;
using LorlaLia.Domain.Job.Interfaces;
using LorlaLia.Domain.Materials;
using LorlaLia.Domain.Materials.Interfaces;
using LorlaLia.FileSystem;
using LorlaLia.Handlers;
using LorlaLia.Infrastructure;
using LorlaLia.Infrastructure.Interfaces;
using LorlaLia.InfraStructure.Xam.Interfaces.AutoComplete;
using LorlaLia.Infrastrucutre.Xaml.Interfaces.AutoComplete;
using LorlaLia.InputItems;
using LorlaLia.InputItems.Interfaces;
using LorlaLia.InputItems.Plugins.Group;
using LorlaLia.InputItems.Plugins.Hardware;
using LorlaLia.Materials.Interfaces;
using LorlaLia.Measurements;
using LorlaLia.Measurements.Interfaces;
using LorlaLia.Services;
using LorlaLia.Settings;
using LorlaLia.Settings.Entity;
using Microsoft.Practices.Prism.Events;

namespace InputItemPlugins.Tests
{
    /// <summary>
    /// The three input item plug-ins as the program joins them: found by the host's plug-in finder
    /// in the program's InputItems folder and handed the program's services, over a materials
    /// library holding a white edging and a brass hinge, in one job (030's, with the item collection
    /// Job.Tests fakes: InputItemCollection is not written). Lengths show in the generic unit, the one
    /// whose text needs no hidden symbol. The material selectors and the name suggestions are fakes.
    /// </summary>
    internal class PluginBench
    {
        public readonly SettingsLocalization Localization = new SettingsLocalization { MeasurementType = MeasurementTypes.Generic };
        public readonly EventAggregator Events = new EventAggregator();
        public readonly Fake<IAutoCompleteItems> Names = new Fake<IAutoCompleteItems>();
        public readonly Fake<IExceptionHandler> Handler = new Fake<IExceptionHandler>();
        public readonly EdgingMaterials Edgings;
        public readonly HardwareMaterials Hardware;
        public readonly IEdgingMaterial White;
        public readonly IHardwareMaterial Hinge;
        public readonly Fake<IInputItemCollection> Items = new Fake<IInputItemCollection>();
        public readonly LorlaLia.Domain.Job.Job Job;
        public readonly AvailableInputItemPlugins Plugins;
        public readonly IBasicApplicationInfrastructure Infrastructure;

        public static readonly string ProgramFolder = Path.GetDirectoryName(typeof(PluginBench).Assembly.Location);

        /// <summary>
        /// The tests name the plug-ins' own classes; those load from the InputItems folder, as the
        /// finder loads them, so the tests' classes are the ones the finder found.
        /// </summary>
        static PluginBench()
        {
            PresentationCoreShim.Install();
            PresentationFrameworkShim.Install();
            AppDomain.CurrentDomain.AssemblyResolve += (sender, args) => args.Name.StartsWith("LorlaLia.InputItems.Plugins.")
                ? Assembly.LoadFile(Path.Combine(ProgramFolder, "InputItems", new AssemblyName(args.Name).Name + ".dll"))
                : null;
        }

        public PluginBench()
        {
            var uids = new UIDFactory();
            var converter = new MeasurementConverter(Localization);
            var text = new ConvertMeasurementToText(Localization, converter);
            var edgingFactory = new EdgingMaterialFactory(text, converter, uids, new UniqueMaterialNameGenerator<IEdgingMaterial>());
            var hardwareNames = new UniqueMaterialNameGenerator<IHardwareMaterial>();
            var hardwareFactory = new HardwareMaterialFactory(uids, hardwareNames);
            Edgings = new EdgingMaterials(edgingFactory);
            Hardware = new HardwareMaterials(hardwareFactory, hardwareNames);
            White = edgingFactory.Create();
            White.Name = "White ABS";
            Edgings.Add(White.UID, White);
            Hinge = hardwareFactory.Create();
            Hinge.Name = "Brass hinge";
            Hardware.Add(Hinge.UID, Hinge);

            Names.On("GetEnumerator", a => Enumerable.Empty<IAutoCompleteItem>().GetEnumerator());
            Func<IEnumerable<IDisplayItem>> current = () => Items.Calls.Where(c => c.Item1 == "AddAtTopLevel").Select(c => (IDisplayItem)c.Item2[0]).ToList();
            Items.On("GetEnumerator", a => current().GetEnumerator()).On("GetJobInputItems", a => current().OfType<IJobInputItem>());
            var saveState = new SaveState();
            Job = new LorlaLia.Domain.Job.Job(new JobAddress(saveState), new JobClientDetails(saveState), new JobCharges(saveState),
                new JobDetails(saveState), saveState, new OptimizationState(), Items.Object, Events);

            var selectMaterial = new Fake<ISelectMaterial>().Object;
            var generated = new GeneratedItemFactories(null, new GeneratedItemHardwareFactory(Hardware, selectMaterial, uids),
                new GeneratedItemEdgingFactory(Edgings, selectMaterial, text, uids));
            var materials = new Fake<IMaterialsGroup>().On("Edging", Edgings).On("Hardware", Hardware).Object;
            var selectors = new Fake<IMaterialsSelectorViewDialogFactories>().Object;
            Infrastructure = new Fake<IBasicApplicationInfrastructure>().On("EventAggregator", Events).Object;
            var importColumns = new ImportColumns();
            var details = new Fake<IInputItemDetails>().On("MaterialsGroup", materials).On("GeneratedItemFactories", generated)
                .On("GeneratedItemsFactory", new GeneratedItemsFactory()).On("ConvertMeasurementToText", text)
                .On("ConvertTextToMeasurement", new ConvertTextToMeasurement(Localization)).On("ReportColumns", new ReportColumns())
                .On("MissingEdgingMaterialsIdentifier", new MissingEdgingMaterialsIdentifier(Edgings))
                .On("MissingHardwareMaterialsIdentifier", new MissingHardwareMaterialsIdentifier(Hardware))
                .On("ImportColumns", importColumns).On("SettingsCsv", new SettingsCsv(importColumns)).On("XmlGenerator", new XmlGenerator())
                .On("BasicApplicationInfrastructure", Infrastructure).On("MaterialsSelectorViewDialogFactories", selectors)
                .On("AutoCompleteItems", Names.Object).On("Job", Job).Object;

            var fileSystem = new LorlaLiaFileSystem();
            var environment = new Fake<ILorlaLiaEnvironment>().On("ApplicationPath", ProgramFolder).Object;
            var directory = new JobInputItemDirectoryPluginFinder(new DirectoryServices(fileSystem), environment, new Fake<ILog>().Object,
                fileSystem, new Fake<INotificationDialog>().Object);
            Plugins = new AvailableInputItemPlugins(new JobInputItemPluginsFinder(details, directory, Handler.Object),
                new NotSupportedInputItemDetailsFactory(details));
        }

        public const string EdgingKey = "Input Edging", HardwareKey = "Input Hardware", GroupKey = "GroupInputItem";

        public IJobInputItemDetails Plugin(string key)
        {
            return Plugins.GetJobInputItemDetailsMatchingUniqueKey(key);
        }

        public HardwareJobInputItemFactory HardwareFactory => (HardwareJobInputItemFactory)Plugin(HardwareKey).JobInputItemFactory;

        public GroupInputItemFactory GroupFactory => (GroupInputItemFactory)Plugin(GroupKey).JobInputItemFactory;

        /// <summary>
        /// The view model factories the plug-ins' add and edit selectors hold, made from the same
        /// services; the selectors themselves open WPF windows.
        /// </summary>
        public HardwareItemViewModelFactory HardwareViewModels => new HardwareItemViewModelFactory(Infrastructure, HardwareFactory, Hardware, new Fake<IHardwareMaterialSelectorDialogFactory>().Object, Names.Object);

        public GroupInputItemViewModelFactory GroupViewModels => new GroupInputItemViewModelFactory(GroupFactory, Names.Object);

        public HardwareInputItem HardwareItem(string name, int quantity, string materialUid)
        {
            var item = (HardwareInputItem)HardwareFactory.Create();
            item.Name = name;
            item.Quantity = quantity;
            item.MaterialUID = materialUid;
            return item;
        }

        public GroupInputItem Group(string name, params IDisplayItem[] items)
        {
            var group = (GroupInputItem)new GroupInputItemGenerator(Plugins).CreateGroup(name);
            group.Add(items);
            return group;
        }
    }
}
