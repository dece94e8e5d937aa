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
using LorlaLia.InputItems.Plugins.Panel;
using LorlaLia.Materials.Interfaces;
using LorlaLia.Measurements;
using LorlaLia.Measurements.Interfaces;
using LorlaLia.OptimizationRender.Interfaces;
using LorlaLia.Presentation.Settings.Interfaces;
using LorlaLia.Services;
using LorlaLia.Services.Interfaces;
using LorlaLia.Settings;
using LorlaLia.Settings.Entity;
using Microsoft.Practices.Prism.Events;

namespace PanelPlugin.Tests
{
    /// <summary>
    /// The panel plug-in as the program joins it: found by the host's plug-in finder in the
    /// program's InputItems folder and handed the program's services, over a library holding a
    /// 2440 x 1220 oak sheet and a 2 thick white edging, with 10 trimmed off each side of a sheet,
    /// in one job (030's, with the item collection Job.Tests fakes: InputItemCollection is not
    /// written). Sizes show in the generic unit, the one whose text needs no hidden symbol. The
    /// dialogs, renderers and name suggestions are fakes.
    /// </summary>
    internal class PanelBench
    {
        public const string PanelKey = "Input Panel";

        public readonly SettingsLocalization Localization = new SettingsLocalization { MeasurementType = MeasurementTypes.Generic };
        public readonly SettingsOptimizer Optimizer = new SettingsOptimizer
        {
            SheetTrimTop = 10, SheetTrimLeft = 10, SheetTrimBottom = 10, SheetTrimRight = 10,
            DefaultGroovingDepth = "6", DefaultGroovingWidth = "4", DefaultGroovingOffset = "0", DefaultHoleDepth = "10", DefaultHoleDiameter = "8"
        };
        public readonly InputItemPanelSettings PanelSettings = new InputItemPanelSettings();
        public readonly SettingsInputItems InputItemSettings = new SettingsInputItems();
        public readonly Fake<ILorlaLiaEnvironment> Environment = new Fake<ILorlaLiaEnvironment>().On("ApplicationPath", ProgramFolder).On("IsBusinessEditionActive", false);
        public readonly Fake<IExceptionHandler> Handler = new Fake<IExceptionHandler>();
        public readonly EventAggregator Events = new EventAggregator();
        public readonly ConvertMeasurementToText Text;
        public readonly ConvertTextToMeasurement TextIn;
        public readonly SheetMaterials Sheets;
        public readonly EdgingMaterials Edgings;
        public readonly ISheetMaterial Oak;
        public readonly IEdgingMaterial White;
        public readonly Fake<IInputItemCollection> Items = new Fake<IInputItemCollection>();
        public readonly LorlaLia.Domain.Job.Job Job;
        public readonly AvailableInputItemPlugins Plugins;

        public static readonly string ProgramFolder = Path.GetDirectoryName(typeof(PanelBench).Assembly.Location);

        /// <summary>
        /// The tests name the plug-in's own classes; those load from the InputItems folder, as the
        /// finder loads them, so the tests' classes are the ones the finder found.
        /// </summary>
        static PanelBench()
        {
            PresentationCoreShim.Install();
            PresentationFrameworkShim.Install();
            AppDomain.CurrentDomain.AssemblyResolve += (sender, args) => args.Name.StartsWith("LorlaLia.InputItems.Plugins.")
                ? Assembly.LoadFile(Path.Combine(ProgramFolder, "InputItems", new AssemblyName(args.Name).Name + ".dll"))
                : null;
        }

        public PanelBench()
        {
            var uids = new UIDFactory();
            var calculator = new MaterialValueCalculator();
            var converter = new MeasurementConverter(Localization);
            Text = new ConvertMeasurementToText(Localization, converter);
            TextIn = new ConvertTextToMeasurement(Localization);
            Sheets = new SheetMaterials(Text, Localization, calculator);
            Oak = new SheetMaterial(Text, Localization, calculator) { UID = "oak", Name = "Oak" };
            Oak.Size.SetLength(2440);
            Oak.Size.SetWidth(1220);
            Sheets.Add(Oak);
            var edgingFactory = new EdgingMaterialFactory(Text, converter, uids, new UniqueMaterialNameGenerator<IEdgingMaterial>());
            Edgings = new EdgingMaterials(edgingFactory);
            White = edgingFactory.Create();
            White.Name = "White ABS";
            White.Thickness = 2;
            Edgings.Add(White.UID, White);

            Func<IEnumerable<IDisplayItem>> current = () => Items.Calls.Where(c => c.Item1 == "AddAtTopLevel").Select(c => (IDisplayItem)c.Item2[0]).ToList();
            Items.On("GetEnumerator", a => current().GetEnumerator()).On("GetJobInputItems", a => current().OfType<IJobInputItem>());
            var saveState = new SaveState();
            Job = new LorlaLia.Domain.Job.Job(new JobAddress(saveState), new JobClientDetails(saveState), new JobCharges(saveState),
                new JobDetails(saveState), saveState, new OptimizationState(), Items.Object, Events);

            var names = new Fake<IAutoCompleteItems>().On("GetEnumerator", a => Enumerable.Empty<IAutoCompleteItem>().GetEnumerator());
            var panels = new GeneratedPanelItemFactory(Edgings, Sheets, uids, new NotSelectedEdgingMaterial(), new Fake<ISelectMaterial>().Object, PanelSettings);
            var infrastructure = new Fake<IBasicApplicationInfrastructure>().On("EventAggregator", Events).On("SettingsLocalization", Localization)
                .On("SettingsOptimizer", Optimizer).Object;
            var importColumns = new ImportColumns();
            var details = new Fake<IInputItemDetails>().On("BasicApplicationInfrastructure", infrastructure)
                .On("MaterialsGroup", new Fake<IMaterialsGroup>().On("Sheets", Sheets).On("Edging", Edgings).Object)
                .On("MaterialsSelectorViewDialogFactories", new Fake<IMaterialsSelectorViewDialogFactories>().Object)
                .On("GeneratedItemFactories", new GeneratedItemFactories(panels, null, null)).On("GeneratedItemsFactory", new GeneratedItemsFactory())
                .On("ConvertMeasurementToText", Text).On("ConvertTextToMeasurement", TextIn).On("ReportColumns", new ReportColumns())
                .On("MissingEdgingMaterialsIdentifier", new MissingEdgingMaterialsIdentifier(Edgings))
                .On("MissingSheetMaterialsIdentifier", new MissingSheetMaterialsIdentifier(Sheets))
                .On("EdgingMaterialsWithNoneFactory", new EdgingMaterialsWithNoneFactory(Text, converter, edgingFactory))
                .On("InputItemPanelSettings", PanelSettings).On("MaterialValueCalculator", calculator).On("LorlaLiaEnvironment", Environment.Object)
                .On("SettingsInputItems", InputItemSettings).On("ImportColumns", importColumns).On("SettingsCsv", new SettingsCsv(importColumns))
                .On("XmlGenerator", new XmlGenerator()).On("AutoCompleteItems", names.Object).On("Job", Job)
                .On("PanelPreviewGroovingRenderer", new Fake<IPanelPreviewGroovingRenderer>().Object)
                .On("PanelPreviewHolesRenderer", new Fake<IPanelPreviewHoleRenderer>().Object)
                .On("WebBrowserService", new Fake<IWebBrowserService>().Object)
                .On("OptimizationSettingsGroovingSelectorFactory", new Fake<IOptimizationSettingsGroovingSelectorFactory>().Object)
                .On("OptimizationSettingsHolesSelectorFactory", new Fake<IOptimizationSettingsHolesSelectorFactory>().Object)
                .On("NotificationDialog", new Fake<INotificationDialog>().Object).On("ExceptionHandler", Handler.Object).Object;

            var fileSystem = new LorlaLiaFileSystem();
            var directory = new JobInputItemDirectoryPluginFinder(new DirectoryServices(fileSystem), Environment.Object, new Fake<ILog>().Object,
                fileSystem, new Fake<INotificationDialog>().Object);
            Plugins = new AvailableInputItemPlugins(new JobInputItemPluginsFinder(details, directory, Handler.Object),
                new NotSupportedInputItemDetailsFactory(details));
        }

        public IJobInputItemDetails Plugin => Plugins.GetJobInputItemDetailsMatchingUniqueKey(PanelKey);

        public PanelJobInputItemFactory Factory => (PanelJobInputItemFactory)Plugin.JobInputItemFactory;

        /// <summary>
        /// A new panel of the given length (Height) and width, filled in as the panel dialog fills it.
        /// </summary>
        public PanelInputItem Panel(string name, double length, double width, string materialUid = "oak")
        {
            var panel = (PanelInputItem)Factory.Create();
            panel.Name = name;
            panel.Height = length;
            panel.Width = width;
            panel.MaterialUID = materialUid;
            return panel;
        }
    }
}
