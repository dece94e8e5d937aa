using System;
using System.IO;
using Infrastructure.Tests;
using LorlaLia.DateTime;
using LorlaLia.Dialog.Interfaces;
using LorlaLia.FileSystem;
using LorlaLia.Handlers;
using LorlaLia.Infrastructure.Interfaces;
using LorlaLia.Interfaces;
using LorlaLia.Metrics.Interfaces;
using LorlaLia.Services;
using LorlaLia.Settings;
using LorlaLia.Settings.Entity;
using LorlaLia.Settings.Xml;
using LorlaLia.Xml;
using log4net;

namespace Settings.Tests
{
    /// <summary>
    /// One set of the program's settings objects over a temp folder, joined the way the program's
    /// container joins them: one instance of each settings object, shared by its loader and its
    /// writer. Only the environment, the dialogs, the tracker and the version are fakes.
    /// </summary>
    public class ProgramSettings : IDisposable
    {
        public ProgramSettings(string folder = null)
        {
            Folder = folder ?? Path.Combine(Path.GetTempPath(), "Settings.Tests-" + Guid.NewGuid());
            Environment.On("ApplicationSettingsPath", Path.Combine(Folder, "Settings", "LorlaLiaSettings.xml"))
                       .On("ApplicationSettingsLocationPath", Path.Combine(Folder, "SettingsLocation.xml"))
                       .On("DefaultApplicationSettingsPath", Path.Combine(Folder, "Settings", "LorlaLiaSettings.xml"))
                       .On("ApplicationDataPath", Folder)
                       .On("UserMyDocumentsPath", Path.Combine(Folder, "Documents"));
            Csv = new SettingsCsv(new ImportColumns());
            OptimizationRender = new SettingsOptimizationRender(Optimizer);
            Misc = new SettingsMiscWrapper(new RecentFilesOrganizer());
        }

        public string Folder { get; }
        public string SettingsFile => Environment.Object.ApplicationSettingsPath;

        public Fake<ILorlaLiaEnvironment> Environment { get; } = new Fake<ILorlaLiaEnvironment>();
        public Fake<INotificationDialog> Dialog { get; } = new Fake<INotificationDialog>();
        public Fake<ISettingsTracker> Tracker { get; } = new Fake<ISettingsTracker>();
        public Fake<IVersion> Version { get; } = new Fake<IVersion>().On("ToString", "7.0.0.0");

        public InputItemPanelSettings InputItemPanel { get; } = new InputItemPanelSettings();
        public SettingsDelivery Delivery { get; } = new SettingsDelivery();
        public SettingsExportDiagram ExportDiagram { get; } = new SettingsExportDiagram();
        public SettingsCsv Csv { get; }
        public SettingsOptimizer Optimizer { get; } = new SettingsOptimizer();
        public SettingsTax Tax { get; } = new SettingsTax();
        public SettingsOptimizationRender OptimizationRender { get; }
        public SettingsCompany Company { get; } = new SettingsCompany();
        public SettingsJobDefaults JobDefaults { get; } = new SettingsJobDefaults();
        public SettingsJobClient JobClient { get; } = new SettingsJobClient();
        public SettingsInputItems InputItems { get; } = new SettingsInputItems();
        public SettingsUser User { get; } = new SettingsUser();
        public SettingsLabel Label { get; } = new SettingsLabel();
        public SettingsLocalization Localization { get; } = new SettingsLocalization();
        public SettingsCurrency Currency { get; } = new SettingsCurrency();
        public SettingsMiscWrapper Misc { get; }
        public SettingsDisplay Display { get; } = new SettingsDisplay();
        public SettingsLastRememberedPath LastRememberedPath { get; } = new SettingsLastRememberedPath();
        public SettingsBatchPrint BatchPrint { get; } = new SettingsBatchPrint();
        public SettingsSummary Summary { get; } = new SettingsSummary();
        public SettingsIndustryTypes IndustryTypes { get; } = new SettingsIndustryTypes();
        public SettingsCompanyLogo CompanyLogo { get; } = new SettingsCompanyLogo();
        public SettingsTermsAndConditions TermsAndConditions { get; } = new SettingsTermsAndConditions();
        public SettingsLocationWrapper Location { get; } = new SettingsLocationWrapper();

        private static readonly ContainerElementParser Parser = new ContainerElementParser();
        private static readonly LorlaLiaFileSystem FileSystem = new LorlaLiaFileSystem();
        private static readonly ILog Log = LogManager.GetLogger(typeof(ProgramSettings));

        public ExceptionHandler ExceptionHandler => new ExceptionHandler(Log, Dialog.Object);

        public SettingsFileExistenceChecker ExistenceChecker => new SettingsFileExistenceChecker(Environment.Object);

        public SettingsFileCreator FileCreator => new SettingsFileCreator(Environment.Object, new DirectoryServices(FileSystem));

        public ElementSettingsRepositoryLoader ElementLoader => new ElementSettingsRepositoryLoader(
            new ElementSettingsDeliveryRepositoryLoader(Delivery, Parser),
            new ElementSettingsExportDiagramRepositoryLoader(ExportDiagram, Environment.Object, Parser),
            new ElementSettingsCsvRepositoryLoader(Csv, Environment.Object, Parser),
            new ElementSettingsOptimizerRepositoryLoader(Optimizer, Parser),
            new ElementSettingsTaxRepositoryLoader(Tax, Parser),
            new ElementSettingsOptimizationRenderRepositoryLoader(OptimizationRender, Parser),
            new ElementSettingsCompanyRepositoryLoader(Company, Parser),
            new ElementSettingsJobCodeRepositoryLoader(JobDefaults, Parser),
            new ElementSettingsJobClientRepositoryLoader(JobClient, Parser),
            new ElementSettingsInputItemsRepositoryLoader(InputItems, Parser),
            new ElementSettingsUserRepositoryLoader(User, Parser),
            new ElementSettingsLabelRepositoryLoader(Label, Parser),
            new ElementSettingsLocalizationRepositoryLoader(Localization, Parser, Currency),
            new ElementSettingsMiscRepositoryLoader(Misc, Environment.Object, Parser, Version.Object),
            new ElementSettingsDisplayRepositoryLoader(Display, Parser),
            new ElementSettingsLastRememberedPathRepositoryLoader(LastRememberedPath, Environment.Object, Parser, new LorlaLiaDateTime()),
            new ElementSettingsBatchPrintRepositoryLoader(BatchPrint, Parser),
            new XElementInputItemSettingsRepositoryLoader(InputItemPanel, Parser),
            new ElementSettingsSummaryRepositoryLoader(Summary, Parser),
            new ElementSettingsIndustryTypeRepositoryLoader(IndustryTypes, Parser),
            new ElementSettingsCompanyLogoRepositoryLoader(CompanyLogo, Parser),
            new ElementSettingsTermsAndConditionsRepositoryLoader(TermsAndConditions, Parser));

        public FileSettingsRepositoryReader Reader => new FileSettingsRepositoryReader(Environment.Object, Log, ElementLoader,
            new DirectoryServices(FileSystem), Dialog.Object, FileSystem, ExceptionHandler, Tracker.Object);

        public SettingsRepositoryWriter Writer => new SettingsRepositoryWriter(
            new SettingsInputItemsToXElement(InputItems),
            new SettingsCsvToXElement(Csv),
            new SettingsTaxWrapperToXElement(Tax),
            new SettingsDeliveryWrapperToXElement(Delivery),
            new SettingsOptimizerWrapperToXElement(Optimizer),
            new SettingsOptimizationRenderSettingsWrapperToXElement(OptimizationRender),
            new SettingsExportDiagramWrapperToXElement(ExportDiagram),
            new SettingsJobDefaultsToXElement(JobDefaults),
            new SettingsJobClientWrapperToXElement(JobClient),
            new SettingsLocalizationWrapperToXElement(Localization),
            new SettingsInputItemPanelToXElement(InputItemPanel),
            new SettingsDisplayToXElement(Display),
            new SettingsMiscToXElement(Misc),
            new DirectoryServices(FileSystem),
            new SettingsBatchPrintToXElement(BatchPrint),
            new SettingsCompanyWrapperToXElement(Company),
            new SettingsLastRememberedPathToXElement(LastRememberedPath),
            Environment.Object,
            new SettingsUserWrapperToXElement(User),
            new Fake<IXmlDataCleaner>().Object,
            new SettingsSummaryWrapperToXElement(Summary),
            FileSystem,
            ExceptionHandler,
            new SettingsIndustryTypeWrapperToXElement(IndustryTypes),
            new SettingsCompanyLogoWrapperToXElement(CompanyLogo),
            new SettingsTermsAndConditionsWrapperToXElement(TermsAndConditions),
            new SettingsLabelWrapperToXElement(Label));

        public SettingsLocationRepositoryReader LocationReader => new SettingsLocationRepositoryReader(FileSystem, Environment.Object, Log,
            new ElementSettingsLocationRepositoryLoader(Location, Parser, Environment.Object), ExceptionHandler, Location, Dialog.Object, new LorlaLiaXDocument());

        public SettingsLocationRepositoryWriter LocationWriter => new SettingsLocationRepositoryWriter(new LorlaLiaXElement(), Environment.Object, Location);

        public void Dispose()
        {
            if (Directory.Exists(Folder)) Directory.Delete(Folder, true);
        }
    }
}
