using System;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using Infrastructure.Tests;
using log4net;
using LorlaLia.Csv;
using LorlaLia.Csv.Interfaces;
using LorlaLia.Dialog;
using LorlaLia.Dialog.Interfaces;
using LorlaLia.Domain.Materials;
using LorlaLia.Domain.Materials.Interfaces;
using LorlaLia.Handlers;
using LorlaLia.Infrastructure;
using LorlaLia.Infrastructure.Csv;
using LorlaLia.Infrastructure.Interfaces;
using LorlaLia.Infrastructure.Interfaces.Csv;
using LorlaLia.Interfaces;
using LorlaLia.Interfaces.Clipboard;
using LorlaLia.Interfaces.ImportExport;
using LorlaLia.Interfaces.Jobs;
using LorlaLia.Materials;
using LorlaLia.Materials.Csv;
using LorlaLia.Materials.Export;
using LorlaLia.Materials.Import;
using LorlaLia.Measurements;
using LorlaLia.Optimize;
using LorlaLia.Settings;
using LorlaLia.Settings.Entity;
using LorlaLia.Settings.Interfaces;
using LorlaLia.Settings.Xml;
using LorlaLia.Xml;
using Microsoft.Practices.Prism.Events;

namespace MaterialsCsv.Tests
{
    /// <summary>
    /// The materials library (032) over a temp data folder and the materials screens, CSV imports and
    /// exports (056), joined the way the program's container joins them. The CSV settings are loaded
    /// by the program's loader from a settings element. Fakes: the environment, the dialogs, the
    /// analytics, the job notification and the file data source (the program's reads the file whole).
    /// </summary>
    public class MaterialsProgram : IDisposable
    {
        public readonly string Folder = Path.Combine(Path.GetTempPath(), "MaterialsCsv.Tests-" + Guid.NewGuid());
        public readonly Fake<ILorlaLiaEnvironment> Environment = new Fake<ILorlaLiaEnvironment>();
        public readonly Fake<INotificationDialog> Dialog = new Fake<INotificationDialog>();
        public readonly Fake<IPromptDialog> Prompt = new Fake<IPromptDialog>();
        public readonly Fake<ILorlaLiaAnalytics> Analytics = new Fake<ILorlaLiaAnalytics>();
        public readonly Fake<IJobMaterialsChangedNotification> JobMaterialsChanged = new Fake<IJobMaterialsChangedNotification>();
        public readonly Fake<IDataSourceCsvFactory> DataSources = new Fake<IDataSourceCsvFactory>();
        public readonly Fake<IUnrecognisedCSVColumnSelectorDialogFactory> ColumnSelector = new Fake<IUnrecognisedCSVColumnSelectorDialogFactory>();
        public readonly Fake<IColumnsRepository> Columns = new Fake<IColumnsRepository>();
        public readonly Fake<ITextFileWriter> TextFileWriter = new Fake<ITextFileWriter>();
        public readonly SettingsCsv Csv = new SettingsCsv(new ImportColumns());
        public readonly SettingsLocalization Localization = new SettingsLocalization();
        public readonly SettingsLastRememberedPath LastRememberedPath = new SettingsLastRememberedPath();
        public readonly SettingsTax Tax = new SettingsTax();
        public readonly EventAggregator Events = new EventAggregator();

        private readonly MeasurementConverter _converter;
        private readonly ConvertMeasurementToText _text;
        private readonly MaterialValueCalculator _calculator = new MaterialValueCalculator();
        private readonly IUIDFactory _uidFactory = new Fake<IUIDFactory>().On("Create", args => Guid.NewGuid().ToString()).Object;
        private readonly IVersion _version = new Fake<IVersion>().On("ToString", "7.0.0.0").Object;

        static MaterialsProgram()
        {
            PresentationCoreShim.Install();
        }

        public MaterialsProgram()
        {
            Environment.On("ApplicationSheetMaterialPath", Path.Combine(Folder, "Sheet", "sheets.xml"))
                .On("DefaultSheetMaterialPath", Path.Combine(Folder, "Defaults", "sheets.xml"))
                .On("ApplicationEdgingMaterialPath", Path.Combine(Folder, "Edging", "edging.xml"))
                .On("ApplicationHardwareMaterialPath", Path.Combine(Folder, "Hardware", "hardware.xml"))
                .On("UserMyDocumentsPath", Folder);
            DataSources.On("Create", args => new Fake<IDataSourceCsv>().On("GetData", File.ReadAllText((string)args[0])).Object);
            // The CSV section of the settings file, as the program's loader reads it.
            new ElementSettingsCsvRepositoryLoader(Csv, Environment.Object, new ContainerElementParser())
                .Load(new XElement("Csv", new XElement("ExportDelimeterChar", "|"), new XElement("QuoteChar", "'")));

            _converter = new MeasurementConverter(Localization);
            _text = new ConvertMeasurementToText(Localization, _converter);
            SheetMaterialFactory = new SheetMaterialFactory(_text, _uidFactory, new SheetSizesFactory(new SettingsOptimizer(), Environment.Object), Localization, _calculator);
            SheetMaterials = new SheetMaterials(_text, Localization, _calculator);
            SheetRepository = new SheetMaterialRepository(
                new XmlFileSheetMaterialRepositorySource(_text, Localization, _version, _calculator, new LorlaLiaXElement()), Environment.Object, Events);
            EdgingMaterialFactory = new EdgingMaterialFactory(_text, _converter, _uidFactory, new UniqueMaterialNameGenerator<IEdgingMaterial>());
            EdgingMaterials = new EdgingMaterials(EdgingMaterialFactory);
            EdgingRepository = new EdgingMaterialRepository(
                new XmlFileEdgingMaterialRepositorySource(_text, _converter, _version, new LorlaLiaXElement()), Environment.Object, Events);
            var hardwareNames = new UniqueMaterialNameGenerator<IHardwareMaterial>();
            HardwareMaterialFactory = new HardwareMaterialFactory(_uidFactory, hardwareNames);
            HardwareMaterials = new HardwareMaterials(HardwareMaterialFactory, hardwareNames);
            HardwareRepository = new HardwareMaterialRepository(
                new XmlFileHardwareMaterialRepositorySource(_version, new LorlaLiaXElement()), Environment.Object, Events);
        }

        public SheetMaterialFactory SheetMaterialFactory { get; }
        public SheetMaterials SheetMaterials { get; }
        public SheetMaterialRepository SheetRepository { get; }
        public EdgingMaterialFactory EdgingMaterialFactory { get; }
        public EdgingMaterials EdgingMaterials { get; }
        public EdgingMaterialRepository EdgingRepository { get; }
        public HardwareMaterialFactory HardwareMaterialFactory { get; }
        public HardwareMaterials HardwareMaterials { get; }
        public HardwareMaterialRepository HardwareRepository { get; }

        public ExceptionHandler ExceptionHandler => new ExceptionHandler(LogManager.GetLogger(typeof(MaterialsProgram)), Dialog.Object);

        public MaterialsImporterFactory<T> ImporterFactory<T>(IMaterials<T> materials) where T : class, IMaterial
        {
            return new MaterialsImporterFactory<T>(materials, Dialog.Object, new MaterialsImporter<T>(), ExceptionHandler);
        }

        private CsvDataLoader CsvDataLoader => new CsvDataLoader(new Fake<IRowSplitterCsv>().Object, new Fake<ICellSplitterCsvFactory>().Object, Csv);

        public ImportSheetMaterialsFromCsv ImportSheet => new ImportSheetMaterialsFromCsv(Columns.Object, SheetMaterials, SheetRepository,
            ImporterFactory<ISheetMaterial>(SheetMaterials), ColumnSelector.Object,
            new CsvSheetMaterialSourceFactory(Columns.Object, SheetMaterialFactory, DataSources.Object, CsvDataLoader, new ConvertTextToMeasurement(Localization), Localization, Csv),
            LastRememberedPath, ExceptionHandler, Analytics.Object, Dialog.Object);

        public ImportEdgingMaterialsFromCsv ImportEdging => new ImportEdgingMaterialsFromCsv(Columns.Object, EdgingMaterials, EdgingRepository,
            ImporterFactory<IEdgingMaterial>(EdgingMaterials), ColumnSelector.Object, Dialog.Object,
            new CsvEdgingMaterialSourceFactory(Columns.Object, EdgingMaterialFactory, DataSources.Object, CsvDataLoader, new ConvertTextToMeasurement(Localization), Localization, Csv),
            LastRememberedPath, ExceptionHandler, Analytics.Object);

        public ImportHardwareMaterialsFromCsv ImportHardware => new ImportHardwareMaterialsFromCsv(Columns.Object, HardwareMaterials, HardwareRepository,
            ImporterFactory<IHardwareMaterial>(HardwareMaterials), ColumnSelector.Object,
            new CsvHardwareMaterialSourceFactory(Columns.Object, HardwareMaterialFactory, DataSources.Object, CsvDataLoader, Csv),
            LastRememberedPath, ExceptionHandler, Analytics.Object, Dialog.Object);

        public ExportSheetMaterialsAsCsv ExportSheet =>
            new ExportSheetMaterialsAsCsv(SheetMaterials, TextFileWriter.Object, LastRememberedPath, Csv, _text, Localization, ExceptionHandler);

        public ExportEdgingMaterialsAsCsv ExportEdging =>
            new ExportEdgingMaterialsAsCsv(EdgingMaterials, TextFileWriter.Object, LastRememberedPath, Csv, _text, Localization, ExceptionHandler);

        public ExportHardwareMaterialsAsCsv ExportHardware =>
            new ExportHardwareMaterialsAsCsv(HardwareMaterials, TextFileWriter.Object, LastRememberedPath, Csv, ExceptionHandler);

        public SheetMaterialViewModelFactory SheetMaterialViewModelFactory => new SheetMaterialViewModelFactory(null, SheetMaterials,
            new SheetSizeFactory(), Dialog.Object, SheetMaterialFactory, SheetRepository,
            new SheetSubSizesViewModelFactory(new SheetSubSizeViewModelFactory(_text)), new MaterialSubSizeDialog(), new ReportTagInputDialog(),
            new ImageOpenDialogFactory(new Fake<IOpenDialogFactory>().Object), new ImageValidator(Dialog.Object, ExceptionHandler),
            new ReportTagParser(), new MeasurementMatcher(), Tax, Environment.Object, Localization, ExceptionHandler);

        public SheetMaterialsViewModel SheetMaterialsScreen => new SheetMaterialsViewModel(new Fake<IBasicApplicationInfrastructure>().Object,
            SheetMaterials, SheetMaterialFactory, SheetRepository, new UniqueMaterialNameGenerator<ISheetMaterial>(), SheetMaterialViewModelFactory,
            Prompt.Object, new Fake<ICsvOpenDialogFactory>().Object, JobMaterialsChanged.Object, LastRememberedPath,
            new MaterialsExportSheetCsvAction(new Fake<ICsvSaveDialogFactory>().Object, LastRememberedPath, ExportSheet, new CsvExportSettingsSelectorViewFactory(Csv)),
            new MaterialsImportSheetCsvAction(new Fake<ICsvOpenDialogFactory>().Object, LastRememberedPath, ImportSheet, new CsvImportDelimiterSettingsViewFactory(Csv)),
            ExceptionHandler);

        public HardwareMaterialsViewModel HardwareMaterialsScreen => new HardwareMaterialsViewModel(new Fake<IBasicApplicationInfrastructure>().Object,
            HardwareMaterials, HardwareRepository,
            new HardwareMaterialDialogFactory(HardwareMaterials, HardwareMaterialFactory, HardwareRepository, Dialog.Object, Tax),
            Prompt.Object, new Fake<ICsvOpenDialogFactory>().Object,
            new MaterialsImportHardwareCsvAction(new Fake<ICsvOpenDialogFactory>().Object, LastRememberedPath, ImportHardware, new CsvImportDelimiterSettingsViewFactory(Csv)),
            JobMaterialsChanged.Object, LastRememberedPath,
            new MaterialsExportHardwareCsvAction(new Fake<ICsvSaveDialogFactory>().Object, LastRememberedPath, ExportHardware, new CsvExportSettingsSelectorViewFactory(Csv)),
            ExceptionHandler);

        public ISheetMaterial Sheet(string name)
        {
            var sheet = SheetMaterialFactory.Create();
            sheet.Name = name;
            SheetMaterials.Add(sheet.UID, sheet);
            return sheet;
        }

        public IHardwareMaterial Hardware(string name)
        {
            var hardware = HardwareMaterialFactory.Create();
            hardware.Name = name;
            HardwareMaterials.Add(hardware);
            return hardware;
        }

        public string CsvFile(string text)
        {
            Directory.CreateDirectory(Folder);
            var file = Path.Combine(Folder, "materials.csv");
            File.WriteAllText(file, text);
            return file;
        }

        public void Dispose()
        {
            if (Directory.Exists(Folder)) Directory.Delete(Folder, true);
        }
    }
}
