/*
 * Builds the Autofac container that every part of the sheet-cutting desktop application resolves
 * its services from. Create reads three values from the parsed command-line options: whether the
 * Alpha option is present, whether the CommunityEdition option is present, and a minute count. It
 * records the alpha flag in the WPF application's properties. It then registers the logger, the
 * caller's application object, a few helper groups, the feature modules that receive those flags,
 * and a long list of direct type registrations, and finally returns the built container. Many
 * services are registered more than once. Autofac makes the last registration the default for a
 * single dependency, so the order of these calls decides which implementation a consumer receives.
 * Most components are shared singletons; the few without a lifetime are created anew on every
 * resolution.
 */
using Autofac;
using log4net;
using LorlaLia.Analytics.ContainerBindings;
using LorlaLia.CLI.ContainerBindings;
using LorlaLia.CLI.Implementations;
using LorlaLia.Core.ContainerBindings;
using LorlaLia.DataFiles.ContainerBindings;
using LorlaLia.Dialog.Implementations;
using LorlaLia.Dialog.Implementations.CabMaster;
using LorlaLia.Dialog.Implementations.ExportRender.Export;
using LorlaLia.Dialog.Implementations.Factories;
using LorlaLia.Dialog.Implementations.General;
using LorlaLia.Dialog.Implementations.GrainMatch.Render;
using LorlaLia.Dialog.Implementations.ImportExport;
using LorlaLia.Dialog.Implementations.ImportExport.Clipboard;
using LorlaLia.Dialog.Implementations.ImportExport.Csv;
using LorlaLia.Dialog.Implementations.ImportExport.Excel;
using LorlaLia.Dialog.Implementations.ImportExport.Xml.CsvSettings.Export;
using LorlaLia.Dialog.Implementations.ImportExport.Xml.CsvSettings.Import;
using LorlaLia.Dialog.Implementations.InputItems;
using LorlaLia.Dialog.Implementations.InputItems.Export.Csv;
using LorlaLia.Dialog.Implementations.InputItems.Export.Excel;
using LorlaLia.Dialog.Implementations.InputItems.Import;
using LorlaLia.Dialog.Implementations.Jobs;
using LorlaLia.Dialog.Implementations.Jobs.CreateNewJob;
using LorlaLia.Dialog.Implementations.Jobs.OpenJob;
using LorlaLia.Dialog.Implementations.Jobs.SaveJob;
using LorlaLia.Dialog.Implementations.Jobs.SaveJobAs;
using LorlaLia.Dialog.Implementations.KdMax;
using LorlaLia.Dialog.Implementations.Library;
using LorlaLia.Dialog.Implementations.MassChange;
using LorlaLia.Dialog.Implementations.Materials.Export.Csv;
using LorlaLia.Dialog.Implementations.Materials.Import.Csv;
using LorlaLia.Dialog.Implementations.OptimizedResults;
using LorlaLia.Dialog.Implementations.Print;
using LorlaLia.Dialog.Implementations.Render;
using LorlaLia.Dialog.Implementations.Services;
using LorlaLia.Dialog.Implementations.SketchUp;
using LorlaLia.Dialog.Implementations.SummarizedResults;
using LorlaLia.Dialog.Implementations.Support;
using LorlaLia.Domain.ContainerBindings;
using LorlaLia.Domain.Job.Interfaces;
using LorlaLia.Domain.Materials.Interfaces;
using LorlaLia.Exports.ContainerBindings;
using LorlaLia.Imports.ContainerBindings;
using LorlaLia.Imports.Interfaces;
using LorlaLia.Infrastructure.ContainerBindings;
using LorlaLia.Infrastrucutre.Xaml.Interfaces;
using LorlaLia.Infrastrucutre.Xaml.Interfaces.AutoComplete;
using LorlaLia.Infrastructure.Interfaces.Csv;
using LorlaLia.Infrastructure.Xaml.Interfaces.OptimizationLayoutRenderer;
using LorlaLia.InfraStructure.Xaml.Implementations;
using LorlaLia.InfraStructure.Xaml.Implementations.Input;
using LorlaLia.InfraStructure.Xaml.Implementations.OptimizationLayoutRenderer;
using LorlaLia.InputItems.ContainerBindings;
using LorlaLia.InputItems.Interfaces;
using LorlaLia.InputItemsBaseTemplate.Interfaces;
using LorlaLia.Interfaces;
using LorlaLia.Interfaces.CabMaster;
using LorlaLia.Interfaces.Clipboard;
using LorlaLia.Interfaces.Dialog;
using LorlaLia.Interfaces.Export;
using LorlaLia.Interfaces.Import;
using LorlaLia.Interfaces.ImportExport;
using LorlaLia.Interfaces.InputItems;
using LorlaLia.Interfaces.InputItems.Import;
using LorlaLia.Interfaces.Jobs;
using LorlaLia.Interfaces.Jobs.CreateNewJob;
using LorlaLia.Interfaces.Jobs.OpenJob;
using LorlaLia.Interfaces.Jobs.SaveJobAs;
using LorlaLia.Interfaces.KdMax;
using LorlaLia.Interfaces.Materials.Import.Csv;
using LorlaLia.Interfaces.OptimizedResults.Export;
using LorlaLia.Interfaces.Render;
using LorlaLia.Interfaces.Services;
using LorlaLia.Interfaces.Support;
using LorlaLia.Languages;
using LorlaLia.Licensing.ContainerBindings;
using LorlaLia.Menu;
using LorlaLia.Optimize.ContainerBindings;
using LorlaLia.OSEnvironment.ContainerBindings;
using LorlaLia.Presentation.ContainerBindings;
using LorlaLia.Report.Interfaces;
using LorlaLia.Reports.ContainerBindings;
using LorlaLia.Sales.ContainerBindings;
using LorlaLia.Versioning.ContainerBindings;
using Microsoft.Practices.Prism.Events;

namespace LorlaLia
{
    /// <summary>
    /// Keeps no state of its own. Every call to Create starts from a fresh ContainerBuilder, so two
    /// calls produce two independent containers, each with its own set of singletons.
    /// </summary>
    public class ContainerFactory
    {
        /// <summary>
        /// Turns the global options into constructor arguments for three modules and one
        /// application property, registers everything, and builds the container. The caller owns
        /// the returned IContainer, and SingleInstance components live as long as it does. Those
        /// components are created lazily on first resolution, not here. Autofac does not check
        /// constructor dependencies when it builds, so a missing registration only shows up when
        /// something that needs it is resolved.
        /// </summary>
        public IContainer Create(IApp application, CliGlobalOptions cliGlobalOptions)
        {
            // Only the presence of the Alpha option matters. Any non-null option object turns the
            // preview features on, whatever argument it carries, and an absent option leaves them
            // off.
            bool enableAlpha = cliGlobalOptions.Alpha != null;
            // Uses the same presence test as the alpha flag. This value reaches only
            // InfrastructureContainerBindings, which receives it beside the alpha flag.
            bool commandLineCommunityEdition = cliGlobalOptions.CommunityEdition != null;

            // Computed before any registration, so the licence module gets a plain integer. The
            // helper maps an absent or unparsable argument to zero.
            int crackDetectReductionInMinutes = GetCrackDetectTimerReductionInMinutes(cliGlobalOptions);

            // Application.Current is null when no WPF Application object exists in the process. In
            // that case the guard skips the property write instead of throwing a
            // NullReferenceException.
            if (global::System.Windows.Application.Current != null)
            {
                // Stores the flag as a boxed bool in the application-wide Properties dictionary
                // under this key, overwriting any earlier value. Any reader must use the identical
                // key string and cast the value back to bool.
                global::System.Windows.Application.Current.Properties["AlphaFeaturesEnabled"] = enableAlpha;
            }
            
            var builder = new ContainerBuilder();
            // The delegate runs the first time ILog is resolved, not here. SingleInstance then
            // keeps that one logger for the container's lifetime, so every component asking for
            // ILog shares the same object.
            builder.Register(context => new LogFactory().Create()).As<ILog>().SingleInstance();
            // Hands out the application object the caller passed in rather than constructing one.
            // The lambda closes over the parameter, so every resolution of IApp returns that same
            // object.
            builder.Register(context => application).As<IApp>().SingleInstance();
            // These helpers run before the modules and the direct registrations below. Several
            // services they register are registered again later in Create. Because the last
            // registration becomes the default, the later calls decide what a single dependency
            // receives (see RegisterLanguages and the column repositories).
            RegisterDl(builder);
            RegisterDomainJobs(builder);
            RegisterCsv(builder);
            RegisterInputItems(builder);
            RegisterMaterials(builder);
            RegisterThemes(builder);
            RegisterLanguages(builder);
            RegisterDomainJobsInterfaces(builder);
            
            // Prism's EventAggregator is the publish/subscribe hub. Registering it once as a
            // single instance means publishers and subscribers resolved anywhere in the container
            // meet on the same hub. A per-dependency lifetime would give each one a separate hub,
            // and events would never reach their subscribers.
            builder.RegisterType<EventAggregator>().As<IEventAggregator>().SingleInstance();
            // Each feature area adds its registrations through an Autofac module. Modules that
            // need runtime switches get them through their constructors, as the following lines
            // show.
            builder.RegisterModule(new OsEnvironmentContainerBindings());
            builder.RegisterModule(new CliContainerBindings());
            builder.RegisterModule(new CoreContainerBindings());
            // Reports receives the alpha flag at construction, so its choice of registrations for
            // preview features is fixed when the container is built and cannot change afterwards.
            builder.RegisterModule(new ReportsContainerBindings(enableAlpha));
            builder.RegisterModule(new ExportsContainerBindings());
            builder.RegisterModule(new ImportsContainerBindings());
            // This is the only module that receives both the alpha flag and the community-edition
            // flag, in that order.
            builder.RegisterModule(new InfrastructureContainerBindings(enableAlpha, commandLineCommunityEdition));
            builder.RegisterModule(new AnalyticsContainerBindings());
            // The minute count from GetCrackDetectTimerReductionInMinutes is passed unchanged. It
            // is 0 when the option is absent or its argument is not an integer.
            builder.RegisterModule(new LicenseContainerBindings(crackDetectReductionInMinutes));
            builder.RegisterModule(new OptimizeContainerBindings());
            builder.RegisterModule(new DomainContainerBindings());
            builder.RegisterModule(new DataFilesContainerBindings());
            builder.RegisterModule(new PresentationContainerBindings());
            builder.RegisterModule(new InputItemsContainerBindings());
            builder.RegisterModule(new VersioningContainerBindings());
            builder.RegisterModule(new SalesContainerBindings());
            
            // From here on, types are registered directly. When no lifetime is given, Autofac
            // creates a new instance for every resolution. SingleInstance gives one shared
            // instance per registration, not per type, so a type registered twice has two separate
            // shared instances.
            builder.RegisterType<OpenDialogCreationFactory>().As<IOpenDialogCreationFactory>().SingleInstance();
            builder.RegisterType<SaveDialogCreationFactory>().As<ISaveDialogCreationFactory>().SingleInstance();

            // ILanguage was already registered inside RegisterLanguages, which ran earlier, so
            // this later registration becomes the default. Each SingleInstance registration keeps
            // its own object, so resolving IEnumerable<ILanguage> yields two distinct Language
            // instances.
            builder.RegisterType<Language>().As<ILanguage>().SingleInstance();
            // No lifetime is set, so every consumer of the interface gets a new
            // DefaultPanelLabelTextDeterminer. The same class is registered again further down by
            // its concrete type as SingleInstance. Asking by class therefore returns one shared
            // object, while asking by interface returns a fresh one each time.
            builder.RegisterType<DefaultPanelLabelTextDeterminer>().As<IDefaultPanelLabelTextDeterminer>();
            // The same class is registered again below by its concrete type. The two registrations
            // hold separate singletons, so state kept in the one behind the interface is not
            // visible through the class-typed one.
            builder.RegisterType<TaxSettingsSelectorFactory>().As<ITaxSettingsSelectorFactory>().SingleInstance();
            // Registered only as itself, so it can be resolved solely by its concrete type, never
            // through any interface it implements.
            builder.RegisterType<NotificationDialogWithoutLogging>().As<NotificationDialogWithoutLogging>();
            builder.RegisterType<LibraryRepositoryWriter>().As<ILibraryRepositoryWriter>();
            builder.RegisterType<LibraryRepositoryReader>().As<ILibraryRepositoryReader>();
            builder.RegisterType<PanelPreviewGroovingRenderer>().As<IDefaultPanelPreviewGroovingRenderer>();
            builder.RegisterType<SetupWizardSettingsOptionSelectorViewModelDialogFactory>().As<SetupWizardSettingsOptionSelectorViewModelDialogFactory>();
            // Has a transient lifetime: each resolution of ILorlaLiaApplication constructs a fresh
            // LorlaLiaApplication along with its dependencies.
            builder.RegisterType<LorlaLiaApplication>().As<ILorlaLiaApplication>();
            // LibraryItems is one shared object, while the LibraryItem registration further down
            // is transient. The collection is therefore single and each resolved ILibraryItem is
            // new.
            builder.RegisterType<LibraryItems>().As<ILibraryItems>().SingleInstance();
            // Transient under the interface. The concrete-type registration near the end of this
            // long list is SingleInstance, so resolving IAddItemsFactory and resolving
            // AddItemsFactory never yield the same object.
            builder.RegisterType<AddItemsFactory>().As<IAddItemsFactory>();
            builder.RegisterType<CsvImportDelimiterSettingsViewFactory>().As<CsvImportDelimiterSettingsViewFactory>().SingleInstance();
            builder.RegisterType<OptimizationSettingsGroovingSelectorFactory>().As<IOptimizationSettingsGroovingSelectorFactory>().SingleInstance();
            builder.RegisterType<OpenJobFileRequest>().As<IOpenJobFileRequest>().SingleInstance();
            // Shared and resolvable only by class, so every component that asks for
            // AppEnvironmentLogger gets the same instance.
            builder.RegisterType<AppEnvironmentLogger>().As<AppEnvironmentLogger>().SingleInstance();

            builder.RegisterType<FileExtensions>().As<IFileExtensions>().SingleInstance();
            // Both KdMax import actions are registered by concrete type only. A consumer must name
            // the specific one it needs, because nothing here picks between them.
            builder.RegisterType<InputItemsImportKdMaxPreVersion6_1Action>().As<InputItemsImportKdMaxPreVersion6_1Action>().SingleInstance();
            builder.RegisterType<InputItemsImportKdMaxVersion6_1Action>().As<InputItemsImportKdMaxVersion6_1Action>().SingleInstance();
            builder.RegisterType<InputItemsImportCabMaster>().As<InputItemsImportCabMaster>().SingleInstance();
            builder.RegisterType<InputItemsImportSketchUp>().As<InputItemsImportSketchUp>().SingleInstance();
            builder.RegisterType<InputItemsImportCsvAction>().As<IInputItemsImportCsvAction>().SingleInstance();
            // Fully qualified names pin the exact implementation and interface among the many
            // imported namespaces. This pair maps the CSV export action to its interface; the next
            // line does the same for Excel.
            builder.RegisterType<LorlaLia.Dialog.Implementations.InputItems.Export.Csv.InputItemsExportCsvAction>().As<LorlaLia.Interfaces.InputItems.Export.IInputItemsExportCsvAction>().SingleInstance();
            builder.RegisterType<LorlaLia.Dialog.Implementations.InputItems.Export.Excel.InputItemsExportExcelAction>().As<LorlaLia.Interfaces.InputItems.Export.IInputItemsExportExcelAction>().SingleInstance();
            builder.RegisterType<InputItemsImportSelectionDialog>().As<InputItemsImportSelectionDialog>().SingleInstance();
            builder.RegisterType<LorlaLia.Dialog.Implementations.InputItems.Export.InputItemsExportSelectionDialog>().As<LorlaLia.Dialog.Implementations.InputItems.Export.InputItemsExportSelectionDialog>().SingleInstance();
            // RowSplitterClipboard is registered again later under IRowSplitter. Each registration
            // has its own singleton, so consumers of IRowSplitterClipboard and of IRowSplitter
            // hold different objects.
            builder.RegisterType<RowSplitterClipboard>().As<IRowSplitterClipboard>().SingleInstance();
            builder.RegisterType<PieceNameAutoCompleteItems>().As<IPieceNameAutoCompleteItems>().SingleInstance();
            builder.RegisterType<PieceNotesAutoCompleteItems>().As<IPieceNotesAutoCompleteItems>().SingleInstance();
            builder.RegisterType<LanguageSettingsChangedNotification>().As<ILanguageSettingsChangedNotification>().SingleInstance();
            builder.RegisterType<StartupPromptDefaultLanguage>().As<StartupPromptDefaultLanguage>().SingleInstance();
            // Shared and resolved by class; a single DefaultMaterialsCreator instance serves every
            // consumer for the container's lifetime.
            builder.RegisterType<DefaultMaterialsCreator>().As<DefaultMaterialsCreator>().SingleInstance();
            builder.RegisterType<CustomersViewModelFactory>().As<CustomersViewModelFactory>().SingleInstance();
            builder.RegisterType<LorlaLia.Dialog.Implementations.CustomerViewModelFactory>().As<LorlaLia.Dialog.Implementations.CustomerViewModelFactory>().SingleInstance();
            // This concrete-type registration keeps an instance separate from the
            // ITaxSettingsSelectorFactory registration near the top of the list.
            builder.RegisterType<TaxSettingsSelectorFactory>().As<TaxSettingsSelectorFactory>().SingleInstance();
            builder.RegisterType<LibraryRestoreService>().As<ILibraryRestoreService>().SingleInstance();
            builder.RegisterType<ZipOpenDialogFactory>().As<IZipOpenDialogFactory>().SingleInstance();
            builder.RegisterType<MeasurementMatcher>().As<MeasurementMatcher>().SingleInstance();
            builder.RegisterType<ReportTagParser>().As<ReportTagParser>().SingleInstance();
            builder.RegisterType<ImageValidator>().As<ImageValidator>().SingleInstance();
            builder.RegisterType<ImageOpenDialogFactory>().As<ImageOpenDialogFactory>().SingleInstance();
            builder.RegisterType<MeasurementSettingsChangedNotification>().As<IMeasurementSettingsChangedNotification>().SingleInstance();
            // Shares no instance with the interface registration of the same class near the top,
            // which is transient.
            builder.RegisterType<DefaultPanelLabelTextDeterminer>().As<DefaultPanelLabelTextDeterminer>().SingleInstance();
            builder.RegisterType<MissingMaterialReplacerDialogFactory>().As<IMissingMaterialReplacerDialogFactory>().SingleInstance();
            builder.RegisterType<CustomerSelectorViewDialogFactory>().As<CustomerSelectorViewDialogFactory>().SingleInstance();
            builder.RegisterType<MassChangeSelectionDialog>().As<MassChangeSelectionDialog>().SingleInstance();
            builder.RegisterType<SpecificFileTypeSaveFileDialogFactory>().As<ISpecificFileTypeSaveFileDialogFactory>().SingleInstance();
            builder.RegisterType<ZipSaveDialogFactory>().As<IZipSaveDialogFactory>().SingleInstance();
            // Each material kind (hardware, edging, sheet and labour resource) has a matching CSV
            // import type and export type. All of them are registered by concrete type and shared.
            builder.RegisterType<ImportHardwareMaterialsFromCsv>().As<ImportHardwareMaterialsFromCsv>().SingleInstance();
            builder.RegisterType<ExportHardwareMaterialsAsCsv>().As<ExportHardwareMaterialsAsCsv>().SingleInstance();
            builder.RegisterType<ImportEdgingMaterialsFromCsv>().As<ImportEdgingMaterialsFromCsv>().SingleInstance();
            builder.RegisterType<ExportEdgingMaterialsAsCsv>().As<ExportEdgingMaterialsAsCsv>().SingleInstance();
            builder.RegisterType<ImportSheetMaterialsFromCsv>().As<ImportSheetMaterialsFromCsv>().SingleInstance();
            builder.RegisterType<ExportSheetMaterialsAsCsv>().As<ExportSheetMaterialsAsCsv>().SingleInstance();
            builder.RegisterType<ExportLabourResourcesAsCsv>().As<ExportLabourResourcesAsCsv>().SingleInstance();
            builder.RegisterType<ImportLabourResourcesFromCsv>().As<ImportLabourResourcesFromCsv>().SingleInstance();
            builder.RegisterType<SaveDialogFactory>().As<ISaveDialogFactory>().SingleInstance();
            builder.RegisterType<CurrencySelectorViewModelDialogFactory>().As<CurrencySelectorViewModelDialogFactory>().SingleInstance();
            builder.RegisterType<CsvSaveDialogFactory>().As<ICsvSaveDialogFactory>().SingleInstance();
            builder.RegisterType<ExcelSaveDialogFactory>().As<IExcelSaveDialogFactory>().SingleInstance();
            builder.RegisterType<LibraryItemsViewModelFactory>().As<LibraryItemsViewModelFactory>().SingleInstance();
            builder.RegisterType<LibraryItemFactory>().As<ILibraryItemFactory>().SingleInstance();
            // Transient, so each resolution of ILibraryItem gives a new item. LibraryItemFactory,
            // registered on the line above, is the shared factory.
            builder.RegisterType<LibraryItem>().As<ILibraryItem>();
            builder.RegisterType<HardwareMaterialsImporterFactory>().As<HardwareMaterialsImporterFactory>().SingleInstance();
            // A closed generic is registered like any other type. Among these registrations only
            // the ISheetMaterial form of MaterialsImporterFactory appears, so it is the only
            // closed form resolvable from them.
            builder.RegisterType<MaterialsImporterFactory<ISheetMaterial>>().As<MaterialsImporterFactory<ISheetMaterial>>().SingleInstance();
            // These map the sheet and edging material source interfaces to their CSV-backed
            // implementations, one shared instance each.
            builder.RegisterType<CsvSheetMaterialsSource>().As<ISheetMaterialsSource>().SingleInstance();
            builder.RegisterType<CsvEdgingMaterialsSource>().As<IEdgingMaterialsSource>().SingleInstance();
            builder.RegisterType<BitmapImageSourceColourAdjuster>().As<BitmapImageSourceColourAdjuster>().SingleInstance();
            builder.RegisterType<ExportAllUniqueLayoutsToDirectory>().As<IExportAllUniqueLayoutsToDirectory>().SingleInstance();
            builder.RegisterType<SelectDirectoryDialogWrapper>().As<ISelectDirectoryDialogWrapper>().SingleInstance();
            builder.RegisterType<OptimizationDiagramExportAllLayoutsRequest>().As<IOptimizationDiagramExportAllLayoutsRequest>().SingleInstance();
            builder.RegisterType<LorlaLia.Dialog.Implementations.ExportRender.Export.ExportLayoutsDialog>().As<LorlaLia.Dialog.Implementations.ExportRender.Export.ExportLayoutsDialog>().SingleInstance();
            builder.RegisterType<SendToMachineDialog>().As<SendToMachineDialog>().SingleInstance();
            builder.RegisterType<AvailableExportFormatsFactory>().As<AvailableExportFormatsFactory>().SingleInstance();
            // The on-new-canvas renderer is exposed through its interface.
            // CanvasOptimizationLayoutRenderer further down is registered only by class, so the
            // two registrations are independent.
            builder.RegisterType<CanvasOptimizationLayoutRendererOnNewCanvas>().As<ICanvasOptimizationLayoutRendererOnNewCanvas>().SingleInstance();
            builder.RegisterType<OptimizedSheetExportPng>().As<IOptimizedSheetExportPng>().SingleInstance();
            builder.RegisterType<SavePngDialog>().As<ISavePngDialog>().SingleInstance();
            // The cuts DXF exporter backs IOptimizedSheetExportDxf, and the panels DXF exporter on
            // the next line has its own interface. A consumer of the unqualified DXF interface
            // therefore receives the cuts variant.
            builder.RegisterType<OptimizedSheetExportCutsDxf>().As<IOptimizedSheetExportDxf>().SingleInstance();
            builder.RegisterType<OptimizedSheetExportPanelsDxf>().As<IOptimizedSheetExportPanelsDxf>().SingleInstance();
            builder.RegisterType<SaveDxfDialog>().As<ISaveDxfDialog>().SingleInstance();
            builder.RegisterType<SaveDialog>().As<ISaveDialog>().SingleInstance();
            builder.RegisterType<PromptDialog>().As<IPromptDialog>().SingleInstance();
            builder.RegisterType<LorlaLia.InfraStructure.Xaml.Implementations.Timer.TimerOnUIThreadFactory>().As<ITimerOnUIThreadFactory>().SingleInstance();
            // IInputItemAddDeterminer is registered twice in a row, the second time through a
            // fully qualified type name. Whatever type each name binds to, the second registration
            // is the default for a single dependency. IEnumerable<IInputItemAddDeterminer> yields
            // both, each as its own singleton.
            builder.RegisterType<InputItemAddDeterminer>().As<IInputItemAddDeterminer>().SingleInstance();
            builder.RegisterType<LorlaLia.Dialog.Implementations.InputItems.InputItemAddDeterminer>().As<IInputItemAddDeterminer>().SingleInstance();
            builder.RegisterType<InputItemAdd>().As<IInputItemAdd>().SingleInstance();
            builder.RegisterType<AddInputItemRequest>().As<IAddInputItemRequest>().SingleInstance();
            builder.RegisterType<ChangeToInputItemsTabRequest>().As<IChangeToInputItemsTabRequest>().SingleInstance();
            builder.RegisterType<DefaultInputItemAdder>().As<IDefaultInputItemAdder>().SingleInstance();
            builder.RegisterType<OptimizeRunner>().As<IOptimizeRunner>().SingleInstance();
            // Registered once and shared, so every consumer works on the same IInputItemCollection
            // object.
            builder.RegisterType<InputItemCollection>().As<IInputItemCollection>().SingleInstance();

            builder.RegisterType<CsvOpenDialogFactory>().As<ICsvOpenDialogFactory>().SingleInstance();
            builder.RegisterType<XmlOpenDialogFactory>().As<IXmlOpenDialogFactory>().SingleInstance();
            builder.RegisterType<CsvExportSettingsSelectorViewFactory>().As<CsvExportSettingsSelectorViewFactory>().SingleInstance();
            builder.RegisterType<MaterialSubSizeDialog>().As<MaterialSubSizeDialog>().SingleInstance();
            builder.RegisterType<SheetSubSizeViewModelFactory>().As<SheetSubSizeViewModelFactory>().SingleInstance();
            builder.RegisterType<SheetSubSizesViewModelFactory>().As<SheetSubSizesViewModelFactory>().SingleInstance();

            builder.RegisterType<NewJobAction>().As<INewJobAction>().SingleInstance();
            builder.RegisterType<TabSummarizedResultsAddInputItemOverlayViewModel>().As<TabSummarizedResultsAddInputItemOverlayViewModel>().SingleInstance();
            builder.RegisterType<TabSummarizedResultsReoptimizeOverlayViewModel>().As<TabSummarizedResultsReoptimizeOverlayViewModel>().SingleInstance();
            // These summarized-results view models are SingleInstance, so they keep their state
            // for the container's lifetime. Resolving one a second time returns the same object
            // rather than a fresh view model.
            builder.RegisterType<OptimizedOverlayUpdater>().As<IOptimizedOverlayUpdater>().SingleInstance();
            builder.RegisterType<TabSummarizedResultsContentsViewModel>().As<TabSummarizedResultsContentsViewModel>().SingleInstance();
            builder.RegisterType<TabSummarizedResultsOverlayViewModel>().As<TabSummarizedResultsOverlayViewModel>().SingleInstance();

            builder.RegisterType<OptimizationRunner>().As<IOptimizationRunner>().SingleInstance();
            builder.RegisterType<JobInputItemsChangedNotification>().As<IJobInputItemsChangedNotification>().SingleInstance();
            // No lifetime is set, so every consumer receives its own grouping collection instead
            // of sharing one.
            builder.RegisterType<GroupingObservableCollection>().As<IGroupingObservableCollection>();
            builder.RegisterType<JobMaterialsChangedNotification>().As<IJobMaterialsChangedNotification>().SingleInstance();
            builder.RegisterType<OptimizationLayoutCanvasFactory>().As<OptimizationLayoutCanvasFactory>().SingleInstance();
            builder.RegisterType<CanvasOptimizationLayoutRenderer>().As<CanvasOptimizationLayoutRenderer>().SingleInstance();
            builder.RegisterType<GrainMatchPreviewRenderer>().As<GrainMatchPreviewRenderer>().SingleInstance();
            builder.RegisterType<OptimizationDiagramZoomRequest>().As<IOptimizationDiagramZoomRequest>().SingleInstance();
            builder.RegisterType<ScaleToView>().As<IScaleToView>().SingleInstance();
            builder.RegisterType<Zoom>().As<IZoom>().SingleInstance();
            builder.RegisterType<LibraryManagerViewModelFactory>().As<LibraryManagerViewModelFactory>().SingleInstance();
            builder.RegisterType<OptimizationDiagramRotateRequest>().As<IOptimizationDiagramRotateRequest>().SingleInstance();
            builder.RegisterType<OptimizationDiagramFlipRequest>().As<IOptimizationDiagramFlipRequest>().SingleInstance();
            builder.RegisterType<OptimizationDiagramScaleToFitRequest>().As<IOptimizationDiagramScaleToFitRequest>().SingleInstance();
            builder.RegisterType<OptimizedResultsRenderSideBarViewModel>().As<OptimizedResultsRenderSideBarViewModel>().SingleInstance();
            // ShowOptimizationEngineSettingsRequest is the type behind
            // IShowOptimizationTimeSettingsRequest, so code that asks for that interface gets this
            // class.
            builder.RegisterType<ShowOptimizationEngineSettingsRequest>().As<IShowOptimizationTimeSettingsRequest>().SingleInstance();
            // Each change or completion notification is a single shared object. A component that
            // raises one and the components that listen to it resolve the same instance.
            builder.RegisterType<OptimizationSettingsChangedNotification>().As<IOptimizationSettingsChangedNotification>().SingleInstance();
            builder.RegisterType<OptimizationMaterialChangedNotification>().As<IOptimizationMaterialChangedNotification>().SingleInstance();
            builder.RegisterType<OptimizationLayoutChangedNotification>().As<IOptimizationLayoutChangedNotification>().SingleInstance();
            builder.RegisterType<OptimizationCompletedNotification>().As<IOptimizationCompletedNotification>().SingleInstance();
            builder.RegisterType<OptimizedResultsOverlayViewModel>().As<OptimizedResultsOverlayViewModel>().SingleInstance();
            // The PNG and cuts DXF prompt types are registered here by interface and again later
            // by class. Those are separate registrations with separate singletons.
            builder.RegisterType<PromptOptimizedSheetExportPng>().As<IPromptOptimizedSheetExportPng>().SingleInstance();
            builder.RegisterType<PromptOptimizedSheetExportCutsDxf>().As<IPromptOptimizedSheetExportDxf>().SingleInstance();
            builder.RegisterType<PromptOptimizedSheetExportPanelsDxf>().As<IPromptOptimizedSheetExportPanelsDxf>().SingleInstance();
            builder.RegisterType<OptimizedResultsRenderAreaViewModel>().As<OptimizedResultsRenderAreaViewModel>().SingleInstance();
            builder.RegisterType<OptimizedResultsBottomNavigationViewModel>().As<OptimizedResultsBottomNavigationViewModel>().SingleInstance();
            builder.RegisterType<OptimizedResultsReoptimizeOverlayViewModel>().As<OptimizedResultsReoptimizeOverlayViewModel>().SingleInstance();
            builder.RegisterType<OptimizedResultsExpansionLegendViewModel>().As<OptimizedResultsExpansionLegendViewModel>().SingleInstance();
            builder.RegisterType<OptimizedResultsAddInputItemOverlayViewModel>().As<OptimizedResultsAddInputItemOverlayViewModel>().SingleInstance();
            builder.RegisterType<InputItemsAdder>().As<IInputItemsAdder>().SingleInstance();
            builder.RegisterType<FileOpenJob>().As<IFileOpenJob>().SingleInstance();
            // CsvSheetMaterialSourceFactory is registered again further down with the same class
            // and lifetime. The later registration is the default, and the two keep separate
            // instances.
            builder.RegisterType<CsvSheetMaterialSourceFactory>().As<CsvSheetMaterialSourceFactory>().SingleInstance();
            builder.RegisterType<OpenJob>().As<IOpenJob>().SingleInstance();
            builder.RegisterType<InputItemDragDropHandler>().As<IInputItemDragDropHandler>().SingleInstance();
            builder.RegisterType<PromptOpenJobService>().As<IPromptOpenJobService>().SingleInstance();
            builder.RegisterType<JobOpenFileFactory>().As<IJobOpenFileFactory>().SingleInstance();
            builder.RegisterType<OpenJobActionFactory>().As<IOpenJobActionFactory>().SingleInstance();
            builder.RegisterType<JobPersistanceNotification>().As<IJobPersistanceNotification>().SingleInstance();
            builder.RegisterType<JobLoaderNotification>().As<IJobLoaderNotification>().SingleInstance();
            builder.RegisterType<LastAddedItemCache>().As<ILastAddedItemCache>().SingleInstance();
            builder.RegisterType<InputItemAddFactory>().As<IInputItemAddFactory>().SingleInstance();
            builder.RegisterType<JobFileExists>().As<IJobFileExists>().SingleInstance();
            builder.RegisterType<JobSave>().As<IJobSave>().SingleInstance();
            builder.RegisterType<JobSaveAs>().As<IJobSaveAs>().SingleInstance();
            builder.RegisterType<InputItemsOptimizatiationDetailsSymbolGenerator>().As<IInputItemsOptimizatiationDetailsSymbolGenerator>().SingleInstance();
            builder.RegisterType<InputItemsOptimizatiationDetailsDescriptionGenerator>().As<IInputItemsOptimizatiationDetailsDescriptionGenerator>().SingleInstance();
            builder.RegisterType<InputItemsOptimizatiationPieceLayoutGenerator>().As<IInputItemsOptimizatiationPieceLayoutGenerator>().SingleInstance();
            builder.RegisterType<InputItemsProcessedJobResultsUpdater>().As<IInputItemsProcessedJobResultsUpdater>().SingleInstance();
            // Shared by class, in contrast to the transient interface registration of the same
            // type near the top of the list.
            builder.RegisterType<AddItemsFactory>().As<AddItemsFactory>().SingleInstance();

            builder.RegisterType<ExportInputItemsCsvSettingsDialog>().As<IExportInputItemsCsvSettingsDialog>().SingleInstance();
            builder.RegisterType<EdgingDashPatternLegendGenerator>().As<EdgingDashPatternLegendGenerator>().SingleInstance();
            builder.RegisterType<DashPatternFactory>().As<DashPatternFactory>().SingleInstance();
            builder.RegisterType<DefaultEdgingDashPatternGenerator>().As<IDefaultEdgingDashPatternGenerator>().SingleInstance();
            builder.RegisterType<DefaultBaseRendererFactory>().As<DefaultBaseRendererFactory>().SingleInstance();
            builder.RegisterType<OptimizedResultsEdgingLegendViewModel>().As<OptimizedResultsEdgingLegendViewModel>().SingleInstance();
            builder.RegisterType<OptimizedResultsLayoutBarViewModel>().As<OptimizedResultsLayoutBarViewModel>().SingleInstance();
            // EdgingDashPatterns is registered here by class and again later under
            // IEdgingDashPatterns. Each registration has its own singleton, so the two routes give
            // different objects.
            builder.RegisterType<EdgingDashPatterns>().As<EdgingDashPatterns>().SingleInstance();
            builder.RegisterType<DefaultRenderer>().As<IDefaultRenderer>().SingleInstance();
            // Transient, so every consumer of IDefaultRenderLine gets its own
            // DefaultRenderLineNew.
            builder.RegisterType<DefaultRenderLineNew>().As<IDefaultRenderLine>();
            builder.RegisterType<DefaultSheetPanelsFactory>().As<IDefaultSheetPanelsFactory>().SingleInstance();
            builder.RegisterType<DefaultPanelLabelTextDeterminerFactory>().As<IDefaultPanelLabelTextDeterminerFactory>().SingleInstance();
            // The edging, panel and rect render factories are transient under their interfaces
            // here. They are registered again by class just below as SingleInstance, so the
            // interface route yields a new object on each resolution and the class route yields
            // one shared object.
            builder.RegisterType<DefaultSheetPanelEdgingRendererFactory>().As<IDefaultSheetPanelEdgingRendererFactory>();
            builder.RegisterType<DefaultSheetPanelRendererFactory>().As<IDefaultSheetPanelRendererFactory>();
            builder.RegisterType<DefaultRenderRectFactory>().As<IDefaultRenderRectFactory>();
            // DefaultSheetPanelsFactory is already shared through its interface above. This
            // class-typed registration keeps a second, separate instance.
            builder.RegisterType<DefaultSheetPanelsFactory>().As<DefaultSheetPanelsFactory>().SingleInstance();
            builder.RegisterType<DefaultRenderRectFactory>().As<DefaultRenderRectFactory>().SingleInstance();
            builder.RegisterType<DefaultSheetPanelDimensionRendererFactory>().As<DefaultSheetPanelDimensionRendererFactory>().SingleInstance();
            builder.RegisterType<DefaultSheetPanelNameRendererFactory>().As<DefaultSheetPanelNameRendererFactory>().SingleInstance();
            builder.RegisterType<DefaultSheetPanelDimensionRenderer>().As<DefaultSheetPanelDimensionRenderer>().SingleInstance();
            builder.RegisterType<DefaultSheetPanelRendererFactory>().As<DefaultSheetPanelRendererFactory>().SingleInstance();
            builder.RegisterType<DefaultSheetPanelEdgingRendererFactory>().As<DefaultSheetPanelEdgingRendererFactory>().SingleInstance();
            builder.RegisterType<DefaultOptimizationRenderFactory>().As<IDefaultOptimizationRenderFactory>().SingleInstance();
            builder.RegisterType<DefaultOptimizationRenderSettingsFactory>().As<IDefaultOptimizationRenderSettingsFactory>().SingleInstance();
            builder.RegisterType<DefaultNormalizeRect>().As<IDefaultNormalizeRect>().SingleInstance();
            builder.RegisterType<DefaultNormalizeRectangleForRendering>().As<IDefaultNormalizeRectangleForRendering>().SingleInstance();
            builder.RegisterType<DefaultNormalizePointForRendering>().As<IDefaultNormalizePointForRendering>().SingleInstance();
            builder.RegisterType<DefaultSheetPanelGroovingRenderer>().As<IDefaultSheetPanelGroovingRenderer>().SingleInstance();
            builder.RegisterType<DefaultGroovingRenderSettings>().As<IDefaultGroovingRenderSettings>().SingleInstance();
            builder.RegisterType<DefaultSheetPanelGroovingRendererFactory>().As<DefaultSheetPanelGroovingRendererFactory>().SingleInstance();
            builder.RegisterType<DefaultSheetPanelHolesRendererFactory>().As<DefaultSheetPanelHolesRendererFactory>().SingleInstance();
            builder.RegisterType<DefaultSheetPanelContextMenuButtonRendererFactory>().As<IDefaultSheetPanelContextMenuButtonRendererFactory>().SingleInstance();
            builder.RegisterType<DefaultPanelPreviewHoleRenderer>().As<IDefaultPanelPreviewHoleRenderer>().SingleInstance();
            // This is the interface counterpart of the class-typed EdgingDashPatterns registration
            // above: two registrations, two shared instances.
            builder.RegisterType<EdgingDashPatterns>().As<IEdgingDashPatterns>().SingleInstance();
            builder.RegisterType<DefaultOptimizationPoint>().As<IDefaultOptimizationPoint>().SingleInstance();
            builder.RegisterType<DefaultOptimizationRenderSettings>().As<IOptimizationRenderSettings>().SingleInstance();
            builder.RegisterType<DefaultNormalizeLineForRendering>().As<IDefaultNormalizeLineForRendering>().SingleInstance();
            builder.RegisterType<UniqueOptimizedSheetsViewModelFactory>().As<UniqueOptimizedSheetsViewModelFactory>().SingleInstance();
           
            builder.RegisterType<AppWrapper>().As<IAppWrapper>().SingleInstance();
            builder.RegisterType<UpgradeViewFactory>().As<IUpgradeViewFactory>().SingleInstance();
            // This closed generic covers IDisplayItem only. Other item types need their own
            // registration to be resolvable through IUniqueLibraryItemNameGenerator.
            builder.RegisterType<UniqueLibraryItemNameGenerator<IDisplayItem>>().As<IUniqueLibraryItemNameGenerator<IDisplayItem>>().SingleInstance();
            builder.RegisterType<CommunityEditionViewDialogFactory>().As<CommunityEditionViewDialogFactory>().SingleInstance();
            builder.RegisterType<LibraryLimitReachedDialogFactory>().As<ILibraryLimitReachedDialogFactory>().SingleInstance();
            builder.RegisterType<LibraryItemLimitService>().As<ILibraryItemLimitService>().SingleInstance();
            builder.RegisterType<GrainMatchWorkflowService>().As<IGrainMatchWorkflowService>().SingleInstance();
            builder.RegisterType<CustomerLimitReachedDialogFactory>().As<CustomerLimitReachedDialogFactory>().SingleInstance();
            builder.RegisterType<LorlaLia.Dialog.Implementations.GenericLimitReachedDialogFactory>().As<IGenericLimitReachedDialogFactory>().SingleInstance();
            builder.RegisterType<OptimizationRestrictionsReachedDialogFactory>().As<OptimizationRestrictionsReachedDialogFactory>().SingleInstance();
            // LayoutInteractionRestrictionsReachedDialogFactory is the implementation behind
            // IRestrictionsReachedDialogFactory. OptimizationRestrictionsReachedDialogFactory, on
            // the line above, can be resolved only by its class.
            builder.RegisterType<LayoutInteractionRestrictionsReachedDialogFactory>().As<IRestrictionsReachedDialogFactory>().SingleInstance();
            builder.RegisterType<PrintDialogFactory>().As<IPrintDialogFactory>().SingleInstance();
            builder.RegisterType<JobInputItemClipboardFactory>().As<IJobInputItemClipboardFactory>().SingleInstance();
            // These lines wire the CabMaster import path: type determiner, item factory, import
            // factory, importer, dialog, format reader and row-to-item converter, each shared
            // under its own interface.
            builder.RegisterType<JobInputItemTypeDeterminerForCabMaster>().As<IJobInputItemTypeDeterminerForCabMaster>().SingleInstance();
            builder.RegisterType<JobInputItemCabMasterFactory>().As<IJobInputItemCabMasterFactory>().SingleInstance();
            builder.RegisterType<InputItemsImportCabMasterFactory>().As<IInputItemsImportCabMasterFactory>().SingleInstance();
            builder.RegisterType<InputItemsCabMasterImport>().As<IInputItemsCabMasterImport>().SingleInstance();
            builder.RegisterType<ImportInputItemsCabMasterDialog>().As<IImportInputItemsCabMasterDialog>().SingleInstance();
            builder.RegisterType<ImportInputItemsInCabMasterFormat>().As<IImportInputItemsInCabMasterFormat>().SingleInstance();
            builder.RegisterType<CabMasterImportDataRowToImportItems>().As<ICabMasterImportDataRowToImportItems>().SingleInstance();
            builder.RegisterType<JobInputItemKdMaxFactory>().As<IJobInputItemKdMaxFactory>().SingleInstance();
            builder.RegisterType<JobInputItemCsvFactory>().As<IJobInputItemCsvFactory>().SingleInstance();
            builder.RegisterType<JobInputItemExcelFactory>().As<IJobInputItemExcelFactory>().SingleInstance();
            // CellSplitterClipboard is registered again later under ICellSplitter. Consumers of
            // the two interfaces receive different instances.
            builder.RegisterType<CellSplitterClipboard>().As<ICellSplitterClipboard>().SingleInstance();
            builder.RegisterType<InputItemImportCsvFactory>().As<IInputItemImportCsvFactory>().SingleInstance();
            builder.RegisterType<InputItemImportClipboardFactory>().As<IInputItemImportClipboardFactory>().SingleInstance();
            builder.RegisterType<RowComparisonClipboard>().As<IRowComparisonClipboard>().SingleInstance();
            builder.RegisterType<RowComparisonCsv>().As<IRowComparisonCsv>().SingleInstance();
            // IRowSplitterCsv was also registered in RegisterCsv, which ran earlier. This later
            // registration is the default, and the earlier one keeps a separate singleton.
            builder.RegisterType<RowSplitterCsv>().As<IRowSplitterCsv>().SingleInstance();
            builder.RegisterType<CellSplitterCsvFactory>().As<ICellSplitterCsvFactory>().SingleInstance();
            builder.RegisterType<HardwareTypeImporter>().As<HardwareTypeImporter>().SingleInstance();

            // Each material kind has a CSV source factory. The sheet one repeats the earlier
            // registration of the same class, so this later line becomes its default.
            builder.RegisterType<CsvEdgingMaterialSourceFactory>().As<CsvEdgingMaterialSourceFactory>().SingleInstance();
            builder.RegisterType<CsvHardwareMaterialSourceFactory>().As<CsvHardwareMaterialSourceFactory>().SingleInstance();
            builder.RegisterType<CsvSheetMaterialSourceFactory>().As<CsvSheetMaterialSourceFactory>().SingleInstance();
            builder.RegisterType<CsvLabourResourceSourceFactory>().As<CsvLabourResourceSourceFactory>().SingleInstance();
            // Only the IEdgingMaterial closed form of the notifier is registered here, and only by
            // class.
            builder.RegisterType<MaterialsImporterNotifier<IEdgingMaterial>>().As<MaterialsImporterNotifier<IEdgingMaterial>>().SingleInstance();

            builder.RegisterType<InputItemsImportKdMaxFactory>().As<IInputItemsImportKdMaxFactory>().SingleInstance();
            builder.RegisterType<InputItemsImportCsvFactory>().As<IInputItemsImportCsvFactory>().SingleInstance();
            builder.RegisterType<TableSplitterCsv>().As<ITableSplitterCsv>().SingleInstance();
            // Fully qualified names keep the clipboard table splitter, the CSV import and the
            // clipboard import factory bound to the intended interfaces.
            builder.RegisterType<LorlaLia.Dialog.Implementations.InputItems.TableSplitterClipboard>().As<LorlaLia.Interfaces.Clipboard.ITableSplitterClipboard>().SingleInstance();
            builder.RegisterType<DataSourceCsvFactory>().As<IDataSourceCsvFactory>().SingleInstance();
            builder.RegisterType<LorlaLia.Dialog.Implementations.ImportExport.Csv.InputItemsCsvImport>().As<LorlaLia.Interfaces.Clipboard.IInputItemsCsvImport>().SingleInstance();
            builder.RegisterType<InputItemsKdMaxImport>().As<IInputItemsKdMaxImport>().SingleInstance();
            builder.RegisterType<LorlaLia.Dialog.Implementations.ImportExport.Clipboard.InputItemsImportClipboardFactory>().As<LorlaLia.Interfaces.ImportExport.IInputItemsImportClipboardFactory>().SingleInstance();

            builder.RegisterType<LorlaLia.Dialog.Implementations.InputItems.Export.Csv.ExportInputItemsCsvDialog>().As<LorlaLia.Interfaces.Export.IExportInputItemsCsvDialog>().SingleInstance();
            builder.RegisterType<LorlaLia.Dialog.Implementations.InputItems.Export.Excel.ExportInputItemsExcelDialog>().As<LorlaLia.Interfaces.Export.IExportInputItemsExcelDialog>().SingleInstance();
            builder.RegisterType<ImportInputItemsKdMaxDialog>().As<IImportInputItemsKdMaxDialog>().SingleInstance();
            builder.RegisterType<ImportInputItemsCsvDialog>().As<IImportInputItemsCsvDialog>().SingleInstance();

            builder.RegisterType<ExportCsvSettings>().As<IExportCsvSettings>().SingleInstance();
            // IImportCsvImportSettingsDialog is registered again further down with the same class.
            // The later registration is the default, and the two keep separate instances.
            builder.RegisterType<ImportCsvImportSettingsDialog>().As<IImportCsvImportSettingsDialog>().SingleInstance();
            builder.RegisterType<ExportCsvImportSettingsDialog>().As<IExportCsvImportSettingsDialog>().SingleInstance();
            builder.RegisterType<OpenFileDialogWrapper>().As<IOpenFileDialog>().SingleInstance();
            // GlobalEvents is registered again by class further down. Those are two registrations
            // with two singletons, so a component resolving GlobalEvents and one resolving
            // IGlobalEvents hold different objects and do not see each other's state.
            builder.RegisterType<GlobalEvents>().As<IGlobalEvents>().SingleInstance();
            builder.RegisterType<WindowReloadEvents>().As<IWindowReloadEvents>().SingleInstance();
            builder.RegisterType<ApplicationTitle>().As<IApplicationTitle>().SingleInstance();
            builder.RegisterType<MissingMaterialsCollection>().As<IMissingMaterialsCollection>().SingleInstance();
            builder.RegisterType<ReplacementMaterialsCollection>().As<IReplacementMaterialsCollection>().SingleInstance();
            builder.RegisterType<MissingLibraryItemMassChangerViewDialogFactory>().As<IMissingLibraryItemMassChangerViewDialogFactory>().SingleInstance();
            builder.RegisterType<MissingMaterialsReplacerDialogFactory>().As<MissingMaterialsReplacerDialogFactory>().SingleInstance();
            builder.RegisterType<MissingMissingMaterialTextReplacements>().As<IMissingMaterialTextReplacements>().SingleInstance();
            builder.RegisterType<MaterialSelectorViewDialogFactory>().As<IMaterialSelectorViewDialogFactory>().SingleInstance();
            builder.RegisterType<SheetMaterialSelectorViewDialogFactory>().As<ISheetMaterialSelectorViewDialogFactory>().SingleInstance();
            builder.RegisterType<EdgingMaterialSelectorViewDialogFactory>().As<IEdgingMaterialSelectorViewDialogFactory>().SingleInstance();
            builder.RegisterType<HardwareMaterialSelectorViewDialogFactory>().As<IHardwareMaterialSelectorViewDialogFactory>().SingleInstance();
            builder.RegisterType<LabourResourceSelectorViewDialogFactory>().As<ILabourResourceSelectorViewDialogFactory>().SingleInstance();
            builder.RegisterType<InputItemsMissingMaterials>().As<IInputItemsMissingMaterials>().SingleInstance();

            builder.RegisterType<ApplicationShutdownMode>().As<IApplicationShutdownMode>().SingleInstance();
            builder.RegisterType<ArgumentList>().As<IArgumentList>().SingleInstance();
            // Registered as a single shared handler, so every consumer of IGlobalExceptionHandler
            // receives the same instance.
            builder.RegisterType<GlobalExceptionHandler>().As<IGlobalExceptionHandler>().SingleInstance(); ;
            // This is the second registration of RowSplitterClipboard; this one answers
            // IRowSplitter and holds its own instance, separate from the IRowSplitterClipboard
            // one.
            builder.RegisterType<RowSplitterClipboard>().As<IRowSplitter>().SingleInstance();
            builder.RegisterType<CellSplitterClipboard>().As<ICellSplitter>().SingleInstance();
            builder.RegisterType<DataSourceClipboard>().As<IDataSourceClipboard>().SingleInstance();
            builder.RegisterType<InputItemDataFactory>().As<IInputItemDataFactory>().SingleInstance();
            builder.RegisterType<ApplicationStartup>().As<IApplicationStartup>().SingleInstance();
            builder.RegisterType<ApplicationShutdown>().As<IApplicationShutdown>().SingleInstance();
            builder.RegisterType<GlobalEvents>().As<GlobalEvents>().SingleInstance();
            builder.RegisterType<MainViewFactory>().As<IMainViewFactory>().SingleInstance();
            // MainViewModel is resolvable only by class and is shared, so the main view and
            // anything else that asks for it work on one object.
            builder.RegisterType<MainViewModel>().As<MainViewModel>().SingleInstance();
            builder.RegisterType<ThemeSelectorViewModelDialogFactory>().As<ThemeSelectorViewModelDialogFactory>().SingleInstance();
            builder.RegisterType<LanguageSelectorViewModelDialogFactory>().As<LanguageSelectorViewModelDialogFactory>().SingleInstance();
            builder.RegisterType<MeasurementSelectorViewDialogFactory>().As<MeasurementSelectorViewDialogFactory>().SingleInstance();
            builder.RegisterType<GeneralSettingsViewDialogFactory>().As<GeneralSettingsViewDialogFactory>().SingleInstance();
            builder.RegisterType<PrintSettingsViewDialogFactory>().As<PrintSettingsViewDialogFactory>().SingleInstance();
            builder.RegisterType<MenuManageViewModel>().As<MenuManageViewModel>().SingleInstance();
            builder.RegisterType<MenuSettingsViewModel>().As<MenuSettingsViewModel>().SingleInstance();
            builder.RegisterType<MenuEditViewModel>().As<MenuEditViewModel>().SingleInstance();
            builder.RegisterType<SheetMaterialViewModelFactory>().As<SheetMaterialViewModelFactory>().SingleInstance();
            builder.RegisterType<DefaultSettings>().As<IDefaultSettings>().SingleInstance();
            // These are the class-typed counterparts of the interface registrations for the PNG
            // and cuts DXF prompts above; each holds its own singleton.
            builder.RegisterType<PromptOptimizedSheetExportPng>().As<PromptOptimizedSheetExportPng>().SingleInstance();
            builder.RegisterType<PromptOptimizedSheetExportCutsDxf>().As<PromptOptimizedSheetExportCutsDxf>().SingleInstance();
            builder.RegisterType<EdgingMaterialViewModelFactory>().As<EdgingMaterialViewModelFactory>().SingleInstance();
            builder.RegisterType<DefaultInputItemTypePromptViewDialogFactory>().As<DefaultInputItemTypePromptViewDialogFactory>().SingleInstance();
            // The clipboard import and export classes are registered here by class and further
            // down under their interfaces. Each route has its own singleton.
            builder.RegisterType<LorlaLia.Dialog.Implementations.ImportExport.Clipboard.InputItemsClipboardImport>().As<LorlaLia.Dialog.Implementations.ImportExport.Clipboard.InputItemsClipboardImport>().SingleInstance();
            builder.RegisterType<LorlaLia.Dialog.Implementations.ImportExport.Clipboard.InputItemsClipboardExport>().As<LorlaLia.Dialog.Implementations.ImportExport.Clipboard.InputItemsClipboardExport>().SingleInstance();
            builder.RegisterType<PieceLayoutDetailsViewDialogFactory>().As<IPieceLayoutDetailsViewDialogFactory>().SingleInstance();
            builder.RegisterType<JobAddInputItemOverlayViewModel>().As<JobAddInputItemOverlayViewModel>().SingleInstance();
            builder.RegisterType<JobInputItemsViewModelFactory>().As<JobInputItemsViewModelFactory>().SingleInstance();
            builder.RegisterType<MultipleDuplicateViewModelFactory>().As<IMultipleDuplicateViewModelFactory>().SingleInstance();
            builder.RegisterType<OptimizedResultsSummaryBarViewModel>().As<OptimizedResultsSummaryBarViewModel>().SingleInstance();
            builder.RegisterType<OptimizedResultsNavigationViewModel>().As<OptimizedResultsNavigationViewModel>().SingleInstance();
            builder.RegisterType<OptimizedResultsViewModelFactory>().As<OptimizedResultsViewModelFactory>().SingleInstance();
            builder.RegisterType<SummarizedResultsViewModelFactory>().As<SummarizedResultsViewModelFactory>().SingleInstance();
            // Both job-saving helpers are shared and resolvable only by class.
            builder.RegisterType<PromptSaveJobBeforeOpenJob>().As<PromptSaveJobBeforeOpenJob>().SingleInstance();
            builder.RegisterType<SaveJobBeforeContinuingService>().As<SaveJobBeforeContinuingService>().SingleInstance();
            builder.RegisterType<MenuFileViewModel>().As<MenuFileViewModel>().SingleInstance();
            builder.RegisterType<MenuHelpViewModel>().As<MenuHelpViewModel>().SingleInstance();
            builder.RegisterType<LibraryBackupService>().As<ILibraryBackupService>().SingleInstance();
            builder.RegisterType<MenuPrintViewModel>().As<MenuPrintViewModel>().SingleInstance();
            builder.RegisterType<PromptSaveChangesDialog>().As<PromptSaveChangesDialog>().SingleInstance();
            builder.RegisterType<CultureInfoFactory>().As<CultureInfoFactory>().SingleInstance();
            builder.RegisterType<SheetMaterialViewDialogFactory>().As<SheetMaterialViewDialogFactory>().SingleInstance();
            builder.RegisterType<EdgingMaterialViewDialogFactory>().As<EdgingMaterialViewDialogFactory>().SingleInstance();
            builder.RegisterType<FileDialogFilterGenerator>().As<FileDialogFilterGenerator>().SingleInstance();
            // Fully qualified names select the job details view model factory and its interface
            // from the Jobs namespace.
            builder.RegisterType<LorlaLia.Dialog.Implementations.Jobs.JobDetailsViewModelFactory>().As<LorlaLia.Dialog.Implementations.Jobs.IJobDetailsViewModelFactory>().SingleInstance();
            builder.RegisterType<OptimizerService>().As<IOptimizerService>().SingleInstance();
            builder.RegisterType<OpenDialogFactory>().As<IOpenDialogFactory>().SingleInstance();
            // IColumnsRepository shows the last-wins rule. In call order, the registrations are
            // PieceColumns in RegisterDl, then EdgingColumns and MaterialColumns in
            // RegisterMaterials, then EdgingColumns on this line and MaterialColumns on the next.
            // A single IColumnsRepository dependency therefore gets the MaterialColumns registered
            // on the next line. IEnumerable<IColumnsRepository> gets all five, with the edging and
            // material columns appearing twice each as separate objects.
            builder.RegisterType<EdgingColumns>().As<IColumnsRepository>().SingleInstance();

            builder.RegisterType<MaterialColumns>().As<IColumnsRepository>().SingleInstance();
            // This maps the dialog-layer resource dictionary and URI factories to the
            // infrastructure and interface abstractions that other layers depend on.
            builder.RegisterType<LorlaLia.Dialog.Implementations.Factories.ResourceDictionaryFactory>().As<Infrastrucutre.Xaml.Interfaces.IResourceDictionaryFactory>().SingleInstance();
            builder.RegisterType<LorlaLia.Dialog.Implementations.Factories.UriFactory>().As<LorlaLia.Interfaces.Factories.IUriFactory>().SingleInstance();
            builder.RegisterType<TryDoIfErrorDisplayMessageService>().As<ITryDoIfErrorDisplayMessageService>().SingleInstance();
            // The CSV and Excel input-item exporters and the Excel writer factory are each exposed
            // through an interface in the Export namespace.
            builder.RegisterType<CsvExportInputItemsCsv>().As<LorlaLia.Interfaces.Export.IExportInputItemsCsv>().SingleInstance();
            builder.RegisterType<ExcelInputItemsFileWriterFactory>().As<LorlaLia.Interfaces.Export.IExcelInputItemsFileWriterFactory>().SingleInstance();
            builder.RegisterType<ExportInputItemsExcel>().As<LorlaLia.Interfaces.Export.IExportInputItemsExcel>().SingleInstance();
            // IJobInputItemDirectoryPluginFinder is also registered in RegisterInputItems, which
            // ran near the start of Create. This fully qualified registration comes later and so
            // is the default.
            builder.RegisterType<LorlaLia.Dialog.Implementations.JobInputItemDirectoryPluginFinder>().As<LorlaLia.InputItems.Interfaces.IJobInputItemDirectoryPluginFinder>().SingleInstance();
            // The settings validators and the theme setting are registered by class only, so their
            // consumers must request each concrete type.
            builder.RegisterType<LorlaLia.Dialog.Implementations.Services.SettingsValidateLanguage>().As<LorlaLia.Dialog.Implementations.Services.SettingsValidateLanguage>().SingleInstance();
            builder.RegisterType<LorlaLia.Dialog.Implementations.Services.SettingsValidateMeasurementSystem>().As<LorlaLia.Dialog.Implementations.Services.SettingsValidateMeasurementSystem>().SingleInstance();
            builder.RegisterType<LorlaLia.Dialog.Implementations.Services.SettingsTheme>().As<LorlaLia.Dialog.Implementations.Services.SettingsTheme>().SingleInstance();
            builder.RegisterType<LorlaLia.Dialog.Implementations.Services.SettingsValidateIndustryTypes>().As<LorlaLia.Dialog.Implementations.Services.SettingsValidateIndustryTypes>().SingleInstance();
            builder.RegisterType<LorlaLia.Dialog.Implementations.Services.SettingsValidateCompanySize>().As<LorlaLia.Dialog.Implementations.Services.SettingsValidateCompanySize>().SingleInstance();
            builder.RegisterType<LorlaLia.Dialog.Implementations.Services.SettingsValidateOptimizationFonts>().As<LorlaLia.Dialog.Implementations.Services.SettingsValidateOptimizationFonts>().SingleInstance();
            builder.RegisterType<LorlaLia.Dialog.Implementations.Services.UpgradeVersionSettingsService>().As<LorlaLia.Interfaces.IUpgradeVersionSettingsService>().SingleInstance();
            builder.RegisterType<LorlaLia.Dialog.Implementations.Services.MaterialReloadService>().As<LorlaLia.Interfaces.Services.IMaterialReloadService>().SingleInstance();
            builder.RegisterType<LorlaLia.Dialog.Implementations.Services.ReportCsvExportService>().As<LorlaLia.Interfaces.Services.IReportCsvExportService>().SingleInstance();
            // These services are shared singletons behind their interfaces.
            // PromptForInvalidSettings is the class that answers
            // IPromptIfNotValidatedStartupService.
            builder.RegisterType<SetupWizardDialogService>().As<ISetupWizardDialogService>().SingleInstance();
            builder.RegisterType<LorlaLia.Dialog.Implementations.Services.StartupService>().As<IStartupService>().SingleInstance();
            builder.RegisterType<LorlaLia.Dialog.Implementations.Services.PromptForInvalidSettings>().As<IPromptIfNotValidatedStartupService>().SingleInstance();
            // IJobInputItemPluginsFinder was also registered in RegisterInputItems. This later
            // registration is the default.
            builder.RegisterType<JobInputItemPluginsFinder>().As<IJobInputItemPluginsFinder>().SingleInstance();
            // These are the interface routes for the clipboard export and import classes
            // registered by class above. They keep separate instances from those class-typed
            // registrations.
            builder.RegisterType<LorlaLia.Dialog.Implementations.ImportExport.Clipboard.InputItemsClipboardExport>().As<IInputItemsClipboardExport>().SingleInstance();
            builder.RegisterType<LorlaLia.Dialog.Implementations.ImportExport.Clipboard.InputItemsClipboardImport>().As<IInputItemsClipboardImport>().SingleInstance();
            builder.RegisterType<LorlaLia.Dialog.Implementations.ImportExport.Clipboard.InputItemsClipboardCellClean>().As<IInputItemsClipboardCellClean>().SingleInstance();
            builder.RegisterType<LorlaLia.Dialog.Implementations.ImportExport.IdentifyJobInputItemFromUniqueIdentifier>().As<IIdentifyJobInputItemFromUniqueIdentifier>().SingleInstance();
            builder.RegisterType<InputItemAddApproachDefault>().As<IInputItemAddApproach>().SingleInstance();
            builder.RegisterType<SaveJobAsDialog>().As<ISaveJobAsDialog>().SingleInstance();
            // The fully qualified name binds the SaveJob class in the SaveJob namespace to
            // ISaveJob.
            builder.RegisterType<LorlaLia.Dialog.Implementations.Jobs.SaveJob.SaveJob>().As<LorlaLia.Interfaces.Jobs.ISaveJob>().SingleInstance();
            builder.RegisterType<OpenJobDialog>().As<IOpenJobDialog>().SingleInstance();
            builder.RegisterType<SaveJobBeforePromptingOpeningNewFileService>().As<ISaveJobBeforePromptingOpeningNewFileService>().SingleInstance();
            builder.RegisterType<CurrentJobFileHandler>().As<ICurrentJobFileHandler>().SingleInstance();
            builder.RegisterType<CreateNewJobDialog>().As<ICreateNewJobDialog>().SingleInstance();
            builder.RegisterType<ImportInputItemsInKdMaxFormat>().As<IImportInputItemsInKdMaxFormat>().SingleInstance();
            builder.RegisterType<KdMaxImportDataRowToImportItems>().As<IKdMaxImportDataRowToImportItems>().SingleInstance();
            builder.RegisterType<ImportInputItemsInCsvFormat>().As<IImportInputItemsInCsvFormat>().SingleInstance();
            // ImportCsvSettings is shared, so every consumer of IImportCsvSettings reads and
            // writes the same settings object.
            builder.RegisterType<ImportCsvSettings>().As<IImportCsvSettings>().SingleInstance();
            // This second registration of the CSV import settings dialog comes last, so it is the
            // default for IImportCsvImportSettingsDialog.
            builder.RegisterType<ImportCsvImportSettingsDialog>().As<IImportCsvImportSettingsDialog>().SingleInstance();
            builder.RegisterType<PrintService>().As<IPrintService>().SingleInstance();
            // The fully qualified name binds the support-layer frameworks detector to
            // IDotNetFrameworksDetector.
            builder.RegisterType<LorlaLia.Dialog.Implementations.Support.DotNetFrameworksDetector>().As<LorlaLia.Interfaces.IDotNetFrameworksDetector>().SingleInstance();
            builder.RegisterType<SupportBundleService>().As<ISupportBundleService>().SingleInstance();
           
            // Build turns all the registrations into the container, and the builder is not used
            // again afterwards. No instances are created here except through later resolution.
            return builder.Build();
        }

        /// <summary>
        /// Returns the minute count passed to the licence module, or 0 when the option is absent or
        /// its argument is not an integer.
        /// </summary>
        private static int GetCrackDetectTimerReductionInMinutes(CliGlobalOptions cliGlobalOptions)
        {
            // An absent option means no reduction.
            if (cliGlobalOptions.ReduceCrackDetectionTimer == null)
            {
                return 0;
            }

            // Argument is the raw text supplied with the option and is parsed below.
            string stringDetectionCrackReductionInMinutes = cliGlobalOptions.ReduceCrackDetectionTimer.Argument;
            
            // int.TryParse uses the current culture. For example, "30" gives 30, " 15 " gives 15
            // because surrounding whitespace is allowed, and "-5" gives -5 because a leading sign
            // is accepted. By contrast, "abc", an empty string, null, or a value beyond Int32 such
            // as "3000000000" all fail and fall through to 0. No range check follows, so a parsed
            // negative value is returned as is.
            if (!int.TryParse(stringDetectionCrackReductionInMinutes, out int crackDetectReductionInMinutes))
            {
                return 0;
            }

            return crackDetectReductionInMinutes;
        }

        /// <summary>
        /// Called from Create before the direct registrations. ILanguage is registered again in
        /// Create, so that later registration, not the one here, is the default.
        /// </summary>
        private static void RegisterLanguages(ContainerBuilder builder)
        {
            builder.RegisterType<LanguageFactory>().As<ILanguageFactory>().SingleInstance();
            builder.RegisterType<LanguageSelector>().As<ILanguageSelector>().SingleInstance();
            builder.RegisterType<Language>().As<ILanguage>().SingleInstance();
        }
        
        /// <summary>
        /// Called first among the helpers, so its PieceColumns is the earliest IColumnsRepository
        /// registration. It is never the single default while the later column registrations exist,
        /// but it stays in the enumerable. IMaterialSubstitutes is registered only here.
        /// </summary>
        private static void RegisterDl(ContainerBuilder builder)
        {
            builder.RegisterType<MaterialSubstitutes>().As<IMaterialSubstitutes>().SingleInstance();
            builder.RegisterType<PieceColumns>().As<IColumnsRepository>().SingleInstance();
        }

        /// <summary>
        /// The theme factory, selector and theme are each registered once, all as shared instances.
        /// </summary>
        private static void RegisterThemes(ContainerBuilder builder)
        {
            builder.RegisterType<ApplicationThemeFactory>().As<IApplicationThemeFactory>().SingleInstance();
            builder.RegisterType<ThemeSelector>().As<IThemeSelector>().SingleInstance();
            builder.RegisterType<Theme>().As<ITheme>().SingleInstance();
        }

        /// <summary>
        /// Several types here are registered more than once. EdgingMaterialViewModelFactory appears
        /// twice in this method and again in Create. The edging and sheet selector dialog factories
        /// appear twice each here and again in Create. Each extra registration adds another
        /// singleton, and the one made later in Create is the default.
        /// </summary>
        private static void RegisterMaterials(ContainerBuilder builder)
        {
            builder.RegisterType<EdgingMaterialViewModelFactory>().As<EdgingMaterialViewModelFactory>().SingleInstance();
            builder.RegisterType<MaterialSelectorViewDialogFactory>().As<IMaterialSelectorViewDialogFactory>().SingleInstance();
            builder.RegisterType<SheetMaterialSelectorViewDialogFactory>().As<ISheetMaterialSelectorViewDialogFactory>().SingleInstance();
            builder.RegisterType<EdgingMaterialSelectorViewDialogFactory>().As<IEdgingMaterialSelectorViewDialogFactory>().SingleInstance();
            builder.RegisterType<SheetMaterialViewModelFactory>().As<SheetMaterialViewModelFactory>().SingleInstance();
            builder.RegisterType<SheetMaterialViewDialogFactory>().As<SheetMaterialViewDialogFactory>().SingleInstance();
            builder.RegisterType<EdgingMaterialViewDialogFactory>().As<EdgingMaterialViewDialogFactory>().SingleInstance();
            // These column repositories are the middle entries in the IColumnsRepository ordering
            // described in Create. They are superseded as the default by the registrations there.
            builder.RegisterType<EdgingColumns>().As<IColumnsRepository>().SingleInstance();
            builder.RegisterType<MaterialColumns>().As<IColumnsRepository>().SingleInstance();
            // The hardware selector dialog factory is registered only here, under its own
            // interface.
            builder.RegisterType<HardwareMaterialSelectorDialogFactory>().As<IHardwareMaterialSelectorDialogFactory>().SingleInstance();
            builder.RegisterType<EdgingMaterialSelectorViewDialogFactory>().As<IEdgingMaterialSelectorViewDialogFactory>().SingleInstance();
            builder.RegisterType<SheetMaterialSelectorViewDialogFactory>().As<ISheetMaterialSelectorViewDialogFactory>().SingleInstance();
            builder.RegisterType<HardwareMaterialDialogFactory>().As<HardwareMaterialDialogFactory>().SingleInstance();
            builder.RegisterType<LabourResourceDialogFactory>().As<LabourResourceDialogFactory>().SingleInstance();
            builder.RegisterType<HardwareMaterialsViewModelFactory>().As<HardwareMaterialsViewModelFactory>().SingleInstance();
            builder.RegisterType<LabourResourcesViewModelFactory>().As<LabourResourcesViewModelFactory>().SingleInstance();
            builder.RegisterType<EdgingMaterialViewModelFactory>().As<EdgingMaterialViewModelFactory>().SingleInstance();
            builder.RegisterType<EdgingMaterialsViewModelFactory>().As<EdgingMaterialsViewModelFactory>().SingleInstance();
            builder.RegisterType<SheetMaterialsViewModelFactory>().As<SheetMaterialsViewModelFactory>().SingleInstance();
            // MaterialsSelectorViewDialogFactories is registered only here, as a shared
            // IMaterialsSelectorViewDialogFactories.
            builder.RegisterType<MaterialsSelectorViewDialogFactories>().As<IMaterialsSelectorViewDialogFactories>().SingleInstance();
        }

        /// <summary>
        /// Both plugin finders registered here are registered again later in Create, which makes
        /// those later ones the defaults.
        /// </summary>
        private static void RegisterInputItems(ContainerBuilder builder)
        {
            builder.RegisterType<InputItemDetails>().As<IInputItemDetails>().SingleInstance();
            builder.RegisterType<JobInputItemTypePromptViewDialogFactory>().As<JobInputItemTypePromptViewDialogFactory>().SingleInstance();
            builder.RegisterType<InputItemEditSelectorFactory>().As<InputItemEditSelectorFactory>().SingleInstance();
            builder.RegisterType<JobInputItemDirectoryPluginFinder>().As<IJobInputItemDirectoryPluginFinder>().SingleInstance();
            builder.RegisterType<JobInputItemPluginsFinder>().As<IJobInputItemPluginsFinder>().SingleInstance();
        }

        /// <summary>
        /// Called after RegisterDomainJobs and before RegisterInputItems. Its IRowSplitterCsv
        /// registration is later overridden as the default by the one in Create.
        /// </summary>
        private static void RegisterCsv(ContainerBuilder builder)
        {
            builder.RegisterType<UnrecognisedCsvColumnSelectorDialogFactory>().As<IUnrecognisedCsvColumnSelectorDialogFactory>().SingleInstance();
            // DelimeterNormalizerCsv and UnrecognisedCsvColumnSelectorDialogFactory are registered
            // only here.
            builder.RegisterType<DelimeterNormalizerCsv>().As<IDelimeterNormalizerCsv>().SingleInstance();
            builder.RegisterType<RowSplitterCsv>().As<IRowSplitterCsv>().SingleInstance();
            builder.RegisterType<CsvImportDialogSelectorViewFactory>().As<CsvImportDialogSelectorViewFactory>().SingleInstance();
        }

        /// <summary>
        /// Contains a single registration, the shared IAvailableInputItemPlugins.
        /// </summary>
        private static void RegisterDomainJobs(ContainerBuilder builder)
        {
            builder.RegisterType<AvailableInputItemPlugins>().As<IAvailableInputItemPlugins>().SingleInstance();
        }

        /// <summary>
        /// Called last among the helpers. IJobFile is registered only here, as one shared JobFile
        /// for the container.
        /// </summary>
        private static void RegisterDomainJobsInterfaces(ContainerBuilder builder)
        {
            builder.RegisterType<JobFile>().As<IJobFile>().SingleInstance();
        }
    }
}
