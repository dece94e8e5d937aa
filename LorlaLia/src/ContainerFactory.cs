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
using Licensing.Core;
using log4net;
using LorlaLia.About;
using LorlaLia.Analytics.ContainerBindings;
using LorlaLia.CLI.ContainerBindings;
using LorlaLia.CLI.Implementations;
using LorlaLia.Core.ContainerBindings;
using LorlaLia.Csv;
using LorlaLia.Csv.Interfaces;
using LorlaLia.Customers;
using LorlaLia.DataFiles.ContainerBindings;
using LorlaLia.Dialog;
using LorlaLia.Dialog.Interfaces;
using LorlaLia.Domain.ContainerBindings;
using LorlaLia.Domain.Job;
using LorlaLia.Domain.Job.Dialogs;
using LorlaLia.Domain.Job.Interfaces;
using LorlaLia.Domain.Library;
using LorlaLia.Domain.Library.Interfaces;
using LorlaLia.Domain.Materials.Interfaces;
using LorlaLia.Dxf;
using LorlaLia.Experimental;
using LorlaLia.Exports.ContainerBindings;
using LorlaLia.Factories;
using LorlaLia.Imports.ContainerBindings;
using LorlaLia.ImportExport;
using LorlaLia.ImportExport.Clipboard;
using LorlaLia.ImportExport.Csv;
using LorlaLia.Infrastructure;
using LorlaLia.Infrastructure.ContainerBindings;
using LorlaLia.Infrastructure.Interfaces;
using LorlaLia.Infrastructure.Interfaces.Csv;
using LorlaLia.InfraStructure.Xaml;
using LorlaLia.Infrastrucutre.Xaml.Interfaces.AutoComplete;
using LorlaLia.InputItems;
using LorlaLia.InputItems.ContainerBindings;
using LorlaLia.InputItems.Export;
using LorlaLia.InputItems.Import;
using LorlaLia.InputItems.Interfaces;
using LorlaLia.InputItems.MassChanges;
using LorlaLia.Interfaces;
using LorlaLia.Interfaces.Clipboard;
using LorlaLia.Interfaces.Csv;
using LorlaLia.Interfaces.Import;
using LorlaLia.Interfaces.ImportExport;
using LorlaLia.Interfaces.InputItems;
using LorlaLia.Interfaces.Jobs;
using LorlaLia.Interfaces.Jobs.CreateNewJob;
using LorlaLia.Interfaces.Jobs.OpenJob;
using LorlaLia.Interfaces.Jobs.SaveJobAs;
using LorlaLia.Interfaces.OptimizedResults.Export;
using LorlaLia.Interfaces.Print;
using LorlaLia.Interfaces.Render;
using LorlaLia.Interfaces.Invoices.Export;
using LorlaLia.Invoice.Export;
using LorlaLia.Interfaces.Services;
using LorlaLia.Interfaces.Support;
using LorlaLia.Jobs;
using LorlaLia.Jobs.CreateNewJob;
using LorlaLia.Jobs.OpenJob;
using LorlaLia.Jobs.SaveJobAs;
using LorlaLia.LabourResources;
using LorlaLia.Languages;
using LorlaLia.Library;
using LorlaLia.Licensing.Interfaces;
using LorlaLia.MassAction.ChangeAllMaterials;
using LorlaLia.Materials;
using LorlaLia.Materials.Csv;
using LorlaLia.Materials.Interfaces;
using LorlaLia.Menu;
using LorlaLia.OptimizationRender;
using LorlaLia.OptimizationRender.BaseRenderers;
using LorlaLia.OptimizationRender.General;
using LorlaLia.OptimizationRender.Interfaces;
using LorlaLia.OptimizedResults;
using LorlaLia.OptimizedResults.Export;
using LorlaLia.Optimize.ContainerBindings;
using LorlaLia.OSEnvironment.ContainerBindings;
using LorlaLia.Presentation.ContainerBindings;
using LorlaLia.Presentation.Settings;
using LorlaLia.Presentation.Settings.General;
using LorlaLia.Presentation.Settings.Interfaces;
using LorlaLia.Print;
using LorlaLia.Reports;
using LorlaLia.ProcessedJob;
using LorlaLia.ProcessedJob.Interfaces;
using LorlaLia.Reports.ContainerBindings;
using LorlaLia.Sales.ContainerBindings;
using LorlaLia.Sales.Implementations;
using LorlaLia.Services;
using LorlaLia.SummarizedResults;
using LorlaLia.Support;
using LorlaLia.Themes;
using LorlaLia.UpdatesAvailable;
using LorlaLia.Versioning.ContainerBindings;
using LorlaLia.Versioning.Interfaces;
using LorlaLia.Wrappers;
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
            builder.RegisterModule(new LicensingModule(crackDetectReductionInMinutes));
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

            // ILanguage was already registered inside RegisterLanguages, which ran earlier, so
            // this later registration becomes the default. Each SingleInstance registration keeps
            // its own object, so resolving IEnumerable<ILanguage> yields two distinct Language
            // instances.
            builder.RegisterType<Language>().As<ILanguage>().SingleInstance();
            // The same class is registered again below by its concrete type. The two registrations
            // hold separate singletons, so state kept in the one behind the interface is not
            // visible through the class-typed one.
            builder.RegisterType<TaxSettingsSelectorFactory>().As<ITaxSettingsSelectorFactory>().SingleInstance();
            // Registered only as itself, so it can be resolved solely by its concrete type, never
            // through any interface it implements.
            builder.RegisterType<NotificationDialogWithoutLogging>().As<NotificationDialogWithoutLogging>();
            builder.RegisterType<LibraryRepositoryWriter>().As<ILibraryRepositoryWriter>();
            builder.RegisterType<LibraryRepositoryReader>().As<ILibraryRepositoryReader>();
            builder.RegisterType<PanelPreviewGroovingRenderer>().As<IPanelPreviewGroovingRenderer>();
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
            // AppEnviromentLogger gets the same instance.
            builder.RegisterType<AppEnviromentLogger>().As<AppEnviromentLogger>().SingleInstance();

            builder.RegisterType<FileExtensions>().As<IFileExtensions>().SingleInstance();
            builder.RegisterType<InputItemsImportCsvAction>().As<IInputItemsImportAction>().SingleInstance();
            builder.RegisterType<InputItemsImportSelectionDialog>().As<InputItemsImportSelectionDialog>().SingleInstance();
            builder.RegisterType<LorlaLia.InputItems.Export.InputItemsExportSelectionDialog>().As<LorlaLia.InputItems.Export.InputItemsExportSelectionDialog>().SingleInstance();
            builder.RegisterType<PieceNameAutoCompleteItems>().As<IAutoCompleteItems>().SingleInstance();
            builder.RegisterType<LanguageSettingsChangedNotification>().As<ILanguageSettingsChangedNotification>().SingleInstance();
            builder.RegisterType<StartupPromptDefaultLanguage>().As<StartupPromptDefaultLanguage>().SingleInstance();
            // Shared and resolved by class; a single DefaultMaterialsCreator instance serves every
            // consumer for the container's lifetime.
            builder.RegisterType<DefaultMaterialsCreator>().As<DefaultMaterialsCreator>().SingleInstance();
            builder.RegisterType<CustomersViewModelFactory>().As<CustomersViewModelFactory>().SingleInstance();
            builder.RegisterType<CustomerViewModelFactory>().As<CustomerViewModelFactory>().SingleInstance();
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
            builder.RegisterType<PanelLabelTextDeterminer>().As<PanelLabelTextDeterminer>().SingleInstance();
            builder.RegisterType<CustomerSelectorViewDialogFactory>().As<CustomerSelectorViewDialogFactory>().SingleInstance();
            builder.RegisterType<MassChangeSelectionDialog>().As<MassChangeSelectionDialog>().SingleInstance();
            builder.RegisterType<SpecificFileTypeSaveFileDialogFactory>().As<ISpecificFileTypeSaveFileDialogFactory>().SingleInstance();
            builder.RegisterType<ZipSaveDialogFactory>().As<IZipSaveDialogFactory>().SingleInstance();
            // Each material kind (hardware, edging and sheet) has a matching CSV
            // import type and export type. All of them are registered by concrete type and shared.
            builder.RegisterType<ImportHardwareMaterialsFromCsv>().As<ImportHardwareMaterialsFromCsv>().SingleInstance();
            builder.RegisterType<ExportHardwareMaterialsAsCsv>().As<ExportHardwareMaterialsAsCsv>().SingleInstance();
            builder.RegisterType<ImportEdgingMaterialsFromCsv>().As<ImportEdgingMaterialsFromCsv>().SingleInstance();
            builder.RegisterType<ExportEdgingMaterialsAsCsv>().As<ExportEdgingMaterialsAsCsv>().SingleInstance();
            builder.RegisterType<ImportSheetMaterialsFromCsv>().As<ImportSheetMaterialsFromCsv>().SingleInstance();
            builder.RegisterType<ExportSheetMaterialsAsCsv>().As<ExportSheetMaterialsAsCsv>().SingleInstance();
            builder.RegisterType<CurrencySelectorViewModelDialogFactory>().As<CurrencySelectorViewModelDialogFactory>().SingleInstance();
            builder.RegisterType<CsvSaveDialogFactory>().As<ICsvSaveDialogFactory>().SingleInstance();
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
            builder.RegisterType<LorlaLia.OptimizedResults.Export.ExportLayoutsDialog>().As<LorlaLia.OptimizedResults.Export.ExportLayoutsDialog>().SingleInstance();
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
            builder.RegisterType<TimerOnUIThreadFactory>().As<Infrastrucutre.Xaml.Interfaces.ITimerOnUIThreadFactory>().SingleInstance();
            builder.RegisterType<InputItemAdd>().As<IInputItemAdd>().SingleInstance();
            builder.RegisterType<DefaultInputItemAdder>().As<IDefaultInputItemAdder>().SingleInstance();
            builder.RegisterType<OptimizeRunner>().As<IOptimizeRunner>().SingleInstance();
            // Registered once and shared, so every consumer works on the same IInputItemCollection
            // object.
            builder.RegisterType<InputItemCollection>().As<IInputItemCollection>().SingleInstance();

            builder.RegisterType<CsvOpenDialogFactory>().As<ICsvOpenDialogFactory>().SingleInstance();
            builder.RegisterType<CsvExportSettingsSelectorViewFactory>().As<CsvExportSettingsSelectorViewFactory>().SingleInstance();
            builder.RegisterType<MaterialSubSizeDialog>().As<MaterialSubSizeDialog>().SingleInstance();
            builder.RegisterType<SheetSubSizeViewModelFactory>().As<SheetSubSizeViewModelFactory>().SingleInstance();
            builder.RegisterType<SheetSubSizesViewModelFactory>().As<SheetSubSizesViewModelFactory>().SingleInstance();

            builder.RegisterType<NewJobAction>().As<INewJobAction>().SingleInstance();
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
            builder.RegisterType<OptimizationDiagramZoomRequest>().As<IOptimizationDiagramZoomRequest>().SingleInstance();
            builder.RegisterType<ScaleToView>().As<IScaleToView>().SingleInstance();
            builder.RegisterType<Zoom>().As<IZoom>().SingleInstance();
            builder.RegisterType<LibraryManagerViewModelFactory>().As<LibraryManagerViewModelFactory>().SingleInstance();
            builder.RegisterType<OptimizationDiagramRotateRequest>().As<IOptimizationDiagramRotateRequest>().SingleInstance();
            builder.RegisterType<OptimizationDiagramFlipRequest>().As<IOptimizationDiagramFlipRequest>().SingleInstance();
            builder.RegisterType<OptimizationDiagramScaleToFitRequest>().As<IOptimizationDiagramScaleToFitRequest>().SingleInstance();
            builder.RegisterType<TabOptimizedResultsRenderSideBarViewModel>().As<TabOptimizedResultsRenderSideBarViewModel>().SingleInstance();
            // ShowOptimizationTimeSettingsRequest is the type behind
            // IShowOptimizationTimeSettingsRequest, so code that asks for that interface gets this
            // class.
            builder.RegisterType<ShowOptimizationTimeSettingsRequest>().As<IShowOptimizationTimeSettingsRequest>().SingleInstance();
            // Each change or completion notification is a single shared object. A component that
            // raises one and the components that listen to it resolve the same instance.
            builder.RegisterType<OptimizationSettingsChangedNotification>().As<IOptimizationSettingsChangedNotification>().SingleInstance();
            builder.RegisterType<OptimizationMaterialChangedNotification>().As<IOptimizationMaterialChangedNotification>().SingleInstance();
            builder.RegisterType<OptimizationLayoutChangedNotification>().As<IOptimizationLayoutChangedNotification>().SingleInstance();
            builder.RegisterType<OptimizationCompletedNotification>().As<IOptimizationCompletedNotification>().SingleInstance();
            builder.RegisterType<TabOptimizedResultsOverlayViewModel>().As<TabOptimizedResultsOverlayViewModel>().SingleInstance();
            // The PNG and cuts DXF prompt types are registered here by interface and again later
            // by class. Those are separate registrations with separate singletons.
            builder.RegisterType<PromptOptimizedSheetExportPng>().As<IPromptOptimizedSheetExportPng>().SingleInstance();
            builder.RegisterType<PromptOptimizedSheetExportCutsDxf>().As<IPromptOptimizedSheetExportDxf>().SingleInstance();
            builder.RegisterType<PromptOptimizedSheetExportPanelsDxf>().As<IPromptOptimizedSheetExportPanelsDxf>().SingleInstance();
            builder.RegisterType<TabOptimizedResultsRenderArea>().As<TabOptimizedResultsRenderArea>().SingleInstance();
            builder.RegisterType<TabOptimizedResultsBottomNavigationViewModel>().As<TabOptimizedResultsBottomNavigationViewModel>().SingleInstance();
            builder.RegisterType<TabOptimizedResultsReoptimizeOverlayViewModel>().As<TabOptimizedResultsReoptimizeOverlayViewModel>().SingleInstance();
            builder.RegisterType<TabOptimizedResultsAddInputItemOverlayViewModel>().As<TabOptimizedResultsAddInputItemOverlayViewModel>().SingleInstance();
            builder.RegisterType<InputItemsAdder>().As<IInputItemsAdder>().SingleInstance();
            builder.RegisterType<FileOpenJob>().As<IFileOpenJob>().SingleInstance();
            // CsvSheetMaterialSourceFactory is registered again further down with the same class
            // and lifetime. The later registration is the default, and the two keep separate
            // instances.
            builder.RegisterType<CsvSheetMaterialSourceFactory>().As<CsvSheetMaterialSourceFactory>().SingleInstance();
            builder.RegisterType<PromptOpenJobService>().As<IPromptOpenJobService>().SingleInstance();
            builder.RegisterType<JobOpenFileFactory>().As<IJobOpenFileFactory>().SingleInstance();
            builder.RegisterType<JobPersistanceNotification>().As<IJobPersistanceNotification>().SingleInstance();
            builder.RegisterType<JobLoaderNotification>().As<IJobLoaderNotification>().SingleInstance();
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

            builder.RegisterType<ExportInputItemsCsvSettingsDialog>().As<IExportInputitemsCsvSettingsDialog>().SingleInstance();
            builder.RegisterType<EdgingDashPatternPopulator>().As<EdgingDashPatternPopulator>().SingleInstance();
            builder.RegisterType<DashPatternFactory>().As<DashPatternFactory>().SingleInstance();
            builder.RegisterType<EdgingDashPatternGenerator>().As<EdgingDashPatternGenerator>().SingleInstance();
            builder.RegisterType<BaseRendererFactory>().As<BaseRendererFactory>().SingleInstance();
            builder.RegisterType<TabOptimizedResultsEdgingLegendViewModel>().As<TabOptimizedResultsEdgingLegendViewModel>().SingleInstance();
            builder.RegisterType<TabOptimizedResultsLayoutBarViewModel>().As<TabOptimizedResultsLayoutBarViewModel>().SingleInstance();
            // EdgingDashPatterns is registered here by class and again later under
            // IEdgingDashPatterns. Each registration has its own singleton, so the two routes give
            // different objects.
            builder.RegisterType<EdgingDashPatterns>().As<EdgingDashPatterns>().SingleInstance();
            builder.RegisterType<SheetPanelsFactory>().As<SheetPanelsFactory>().SingleInstance();
            builder.RegisterType<RenderRectFactory>().As<RenderRectFactory>().SingleInstance();
            builder.RegisterType<SheetPanelDimensionRendererFactory>().As<SheetPanelDimensionRendererFactory>().SingleInstance();
            builder.RegisterType<SheetPanelNameRendererFactory>().As<SheetPanelNameRendererFactory>().SingleInstance();
            builder.RegisterType<SheetPanelRendererFactory>().As<SheetPanelRendererFactory>().SingleInstance();
            builder.RegisterType<SheetPanelEdgingRendererFactory>().As<SheetPanelEdgingRendererFactory>().SingleInstance();
            builder.RegisterType<OptimizationRenderFactory>().As<OptimizationRenderFactory>().SingleInstance();
            builder.RegisterType<OptimizationRenderSettingsFactory>().As<OptimizationRenderSettingsFactory>().SingleInstance();
            builder.RegisterType<NormalizeRect>().As<INormalizeRect>().SingleInstance();
            builder.RegisterType<NormalizeRectangleForRendering>().As<INormalizeRectangleForRendering>().SingleInstance();
            builder.RegisterType<NormalizePointForRendering>().As<INormalizePointForRendering>().SingleInstance();
            builder.RegisterType<SheetPanelGroovingRendererFactory>().As<SheetPanelGroovingRendererFactory>().SingleInstance();
            builder.RegisterType<SheetPanelHolesRendererFactory>().As<SheetPanelHolesRendererFactory>().SingleInstance();
            builder.RegisterType<DefaultPanelPreviewHoleRenderer>().As<IPanelPreviewHoleRenderer>().SingleInstance();
            // This is the interface counterpart of the class-typed EdgingDashPatterns registration
            // above: two registrations, two shared instances.
            builder.RegisterType<EdgingDashPatterns>().As<IEdgingDashPatterns>().SingleInstance();
            builder.RegisterType<OptimizationRenderSettings>().As<IOptimizationRenderSettings>().SingleInstance();
            builder.RegisterType<NormalizeLineForRendering>().As<INormalizeLineForRendering>().SingleInstance();
            builder.RegisterType<UniqueOptimizedSheetsViewModelFactory>().As<UniqueOptimizedSheetsViewModelFactory>().SingleInstance();
           
            builder.RegisterType<AppWrapper>().As<IAppWrapper>().As<IApplicationWrapper>().SingleInstance();
            builder.RegisterType<UpgradeViewFactory>().As<IUpgradeViewFactory>().SingleInstance();
            // This closed generic covers IDisplayItem only. Other item types need their own
            // registration to be resolvable through IUniqueLibraryItemNameGenerator.
            builder.RegisterType<UniqueLibraryItemNameGenerator<IDisplayItem>>().As<IUniqueLibraryItemNameGenerator<IDisplayItem>>().SingleInstance();
            builder.RegisterType<CommunityEditionViewDialogFactory>().As<CommunityEditionViewDialogFactory>().SingleInstance();
            builder.RegisterType<LibraryLimitReachedDialogFactory>().As<ILibraryLimitReachedDialogFactory>().SingleInstance();
            builder.RegisterType<CustomerLimitReachedDialogFactory>().As<CustomerLimitReachedDialogFactory>().SingleInstance();
            builder.RegisterType<JobInputItemCsvFactory>().As<IJobInputItemCsvFactory>().SingleInstance();
            // CellSplitterClipboard is registered again later under ICellSplitter. Consumers of
            // the two interfaces receive different instances.
            builder.RegisterType<CellSplitterClipboard>().As<ICellSplitterClipboard>().SingleInstance();
            builder.RegisterType<InputItemImportCsvFactory>().As<IInputItemImportCsvFactory>().SingleInstance();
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
            // Only the IEdgingMaterial closed form of the notifier is registered here, and only by
            // class.
            builder.RegisterType<MaterialsImporterNotifier<IEdgingMaterial>>().As<MaterialsImporterNotifier<IEdgingMaterial>>().SingleInstance();

            builder.RegisterType<InputItemsImportCsvFactory>().As<IInputItemsImportCsvFactory>().SingleInstance();
            builder.RegisterType<TableSplitterCsv>().As<ITableSplitterCsv>().SingleInstance();
            // Fully qualified names keep the clipboard table splitter and the CSV import bound to
            // the intended interfaces.
            builder.RegisterType<LorlaLia.InputItems.TableSplitterClipboard>().As<LorlaLia.Interfaces.Clipboard.ITableSplitterClipboard>().SingleInstance();
            builder.RegisterType<DataSourceCsvFactory>().As<IDataSourceCsvFactory>().SingleInstance();
            builder.RegisterType<LorlaLia.ImportExport.Csv.InputItemsCsvImport>().As<LorlaLia.Interfaces.Clipboard.IInputItemsCsvImport>().SingleInstance();

            builder.RegisterType<LorlaLia.InputItems.Export.ExportInputItemsCsvDialog>().As<LorlaLia.Interfaces.Import.IExportInputItemsCsvDialog>().SingleInstance();
            builder.RegisterType<ImportInputItemsCsvDialog>().As<IImportInputItemsCsvDialog>().SingleInstance();

            builder.RegisterType<LorlaLia.Dialog.OpenFileDialogWrapper>().As<IOpenFileDialog>().SingleInstance();
            // GlobalEvents is registered again by class further down. Those are two registrations
            // with two singletons, so a component resolving GlobalEvents and one resolving
            // IGlobalEvents hold different objects and do not see each other's state.
            builder.RegisterType<GlobalEvents>().As<IGlobalEvents>().SingleInstance();
            builder.RegisterType<WindowReloadEvents>().As<IWindowReloadEvents>().SingleInstance();
            builder.RegisterType<ApplicationTitle>().As<IApplicationTitle>().SingleInstance();
            builder.RegisterType<MissingMaterialsCollection>().As<IMissingMaterialsCollection>().SingleInstance();
            builder.RegisterType<ReplacementMaterialsCollection>().As<IReplacementMaterialsCollection>().SingleInstance();
            builder.RegisterType<MissingLibraryItemMassChangerViewDialogFactory>().As<IMissingLibraryItemMassChangerViewDialogFactory>().SingleInstance();
            builder.RegisterType<MissingMissingMaterialTextReplacements>().As<IMissingMaterialTextReplacements>().SingleInstance();
            builder.RegisterType<MaterialSelectorViewDialogFactory>().As<IMaterialSelectorViewDialogFactory>().SingleInstance();
            builder.RegisterType<SheetMaterialSelectorViewDialogFactory>().As<ISheetMaterialSelectorViewDialogFactory>().SingleInstance();
            builder.RegisterType<EdgingMaterialSelectorViewDialogFactory>().As<IEdgingMaterialSelectorViewDialogFactory>().SingleInstance();
            builder.RegisterType<HardwareMaterialSelectorViewDialogFactory>().As<IHardwareMaterialSelectorViewDialogFactory>().SingleInstance();
            builder.RegisterType<InputItemsMissingMaterials>().As<IInputItemsMissingMaterials>().SingleInstance();

            builder.RegisterType<ApplicationShutdownMode>().As<IApplicationShutdownMode>().SingleInstance();
            builder.RegisterType<ArgumentList>().As<IArgumentList>().SingleInstance();
            // Registered as a single shared handler, so every consumer of IGlobalExceptionHandler
            // receives the same instance.
            builder.RegisterType<GlobalExceptionHandler>().As<IGlobalExceptionHandler>().SingleInstance(); ;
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
            builder.RegisterType<GeneralSettingsViewDialogFactory>().As<GeneralSettingsViewDialogFactory>().As<IGeneralSettingsViewDialogFactory>().SingleInstance();
            builder.RegisterType<PrintSettingsViewDialogFactory>().As<PrintSettingsViewDialogFactory>().As<IPrintSettingsViewDialogFactory>().SingleInstance();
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
            builder.RegisterType<LorlaLia.ImportExport.Clipboard.InputItemsClipboardImport>().As<LorlaLia.ImportExport.Clipboard.InputItemsClipboardImport>().SingleInstance();
            builder.RegisterType<LorlaLia.ImportExport.Clipboard.InputItemsClipboardExport>().As<LorlaLia.ImportExport.Clipboard.InputItemsClipboardExport>().SingleInstance();
            builder.RegisterType<PieceLayoutDetailsViewDialogFactory>().As<IPieceLayoutDetailsViewDialogFactory>().SingleInstance();
            builder.RegisterType<JobInputItemsViewModelFactory>().As<JobInputItemsViewModelFactory>().SingleInstance();
            builder.RegisterType<TabOptimizedResultsSummaryBarViewModel>().As<TabOptimizedResultsSummaryBarViewModel>().SingleInstance();
            builder.RegisterType<TabOptimizedResultsNavigationViewModel>().As<TabOptimizedResultsNavigationViewModel>().SingleInstance();
            builder.RegisterType<OptimizedResultsViewModelFactory>().As<OptimizedResultsViewModelFactory>().SingleInstance();
            builder.RegisterType<SummarizedResultsViewModelFactory>().As<SummarizedResultsViewModelFactory>().SingleInstance();
            // The job-saving helper is shared and resolvable only by class.
            builder.RegisterType<SaveJobBeforeContinuingService>().As<SaveJobBeforeContinuingService>().SingleInstance();
            builder.RegisterType<MenuFileViewModel>().As<MenuFileViewModel>().SingleInstance();
            builder.RegisterType<MenuHelpViewModel>().As<MenuHelpViewModel>().SingleInstance();
            builder.RegisterType<LibraryBackupService>().As<ILibraryBackupService>().SingleInstance();
            builder.RegisterType<MenuPrintViewModel>().As<MenuPrintViewModel>().SingleInstance();
            builder.RegisterType<CultureInfoFactory>().As<CultureInfoFactory>().SingleInstance();
            builder.RegisterType<SheetMaterialViewDialogFactory>().As<SheetMaterialViewDialogFactory>().SingleInstance();
            builder.RegisterType<EdgingMaterialViewDialogFactory>().As<EdgingMaterialViewDialogFactory>().SingleInstance();
            // Fully qualified names select the job details view model factory and its interface
            // from the Jobs namespace.
            builder.RegisterType<LorlaLia.Jobs.JobDetailsViewModelFactory>().As<LorlaLia.Jobs.IJobDetailsViewModelFactory>().SingleInstance();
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
            builder.RegisterType<LorlaLia.Factories.ResourceDictionaryFactory>().As<Infrastrucutre.Xaml.Interfaces.IResourceDictionaryFactory>().SingleInstance();
            builder.RegisterType<LorlaLia.Factories.UriFactory>().As<LorlaLia.Interfaces.Factories.IUriFactory>().SingleInstance();
            builder.RegisterType<TryDoIfErrorDisplayMessageService>().As<ITryDoIfErrorDisplayMessageService>().SingleInstance();
            // The CSV input-item exporter is exposed through an interface in the Export namespace.
            builder.RegisterType<CsvExportInputItemsCsv>().As<LorlaLia.Interfaces.Export.IExportInputItems>().SingleInstance();
            // IJobInputItemDirectoryPluginFinder is also registered in RegisterInputItems, which
            // ran near the start of Create. This fully qualified registration comes later and so
            // is the default.
            builder.RegisterType<JobInputItemDirectoryPluginFinder>().As<LorlaLia.InputItems.Interfaces.IJobInputItemDirectoryPluginFinder>().SingleInstance();
            // The settings validators and the theme setting are registered by class only, so their
            // consumers must request each concrete type.
            builder.RegisterType<LorlaLia.Services.SettingsValidateLanguage>().As<LorlaLia.Services.SettingsValidateLanguage>().SingleInstance();
            builder.RegisterType<LorlaLia.Services.SettingsValidateMeasurementSystem>().As<LorlaLia.Services.SettingsValidateMeasurementSystem>().SingleInstance();
            builder.RegisterType<SettingsValidateTheme>().As<SettingsValidateTheme>().SingleInstance();
            builder.RegisterType<LorlaLia.Services.SettingsValidateIndustryTypes>().As<LorlaLia.Services.SettingsValidateIndustryTypes>().SingleInstance();
            builder.RegisterType<LorlaLia.Services.SettingsValidateCompanySize>().As<LorlaLia.Services.SettingsValidateCompanySize>().SingleInstance();
            builder.RegisterType<LorlaLia.Services.UpgradeVersionSettingsService>().As<LorlaLia.Interfaces.IUpgradeVersionSettingsService>().SingleInstance();
            // These services are shared singletons behind their interfaces.
            // PromptForInvalidSettings is the class that answers
            // IPromptIfNotValidatedStartupService.
            builder.RegisterType<StartupFirstTime>().As<ISetupWizardDialogService>().As<IStartupFirstTime>().SingleInstance();
            builder.RegisterType<LorlaLia.Services.StartupService>().As<IStartupService>().SingleInstance();
            builder.RegisterType<LorlaLia.Services.PromptForInvalidSettings>().As<IPromptIfNotValidatedStartupService>().SingleInstance();
            // IJobInputItemPluginsFinder was also registered in RegisterInputItems. This later
            // registration is the default.
            builder.RegisterType<JobInputItemPluginsFinder>().As<IJobInputItemPluginsFinder>().SingleInstance();
            // These are the interface routes for the clipboard export and import classes
            // registered by class above. They keep separate instances from those class-typed
            // registrations.
            builder.RegisterType<LorlaLia.ImportExport.Clipboard.InputItemsClipboardExport>().As<IInputItemsClipboardExport>().SingleInstance();
            builder.RegisterType<LorlaLia.ImportExport.Clipboard.InputItemsClipboardImport>().As<IInputItemsClipboardImport>().SingleInstance();
            builder.RegisterType<LorlaLia.ImportExport.Clipboard.InputItemsClipboardCellClean>().As<IInputItemsClipboardCellClean>().SingleInstance();
            builder.RegisterType<LorlaLia.ImportExport.IdentifyJobInputItemFromUniqueIdentifier>().As<IIdentifyJobInputItemFromUniqueIdentifier>().SingleInstance();
            builder.RegisterType<InputItemAddApproachDefault>().As<IInputItemAddApproach>().SingleInstance();
            builder.RegisterType<SaveJobAsDialog>().As<ISaveJobAsDialog>().SingleInstance();
            // The fully qualified name binds the SaveJob class in the SaveJob namespace to
            // ISaveJob.
            builder.RegisterType<LorlaLia.Jobs.SaveJob.SaveJob>().As<LorlaLia.Interfaces.Jobs.ISaveJob>().SingleInstance();
            builder.RegisterType<OpenJobDialog>().As<IOpenJobDialog>().SingleInstance();
            builder.RegisterType<CurrentJobFileHandler>().As<ICurrentJobFileHandler>().SingleInstance();
            builder.RegisterType<CreateNewJobDialog>().As<ICreateNewJobDialog>().SingleInstance();
            builder.RegisterType<PrintService>().As<IPrintService>().SingleInstance();
            builder.RegisterType<SupportBundleService>().As<ISupportBundleService>().SingleInstance();

            // The image store, the program's version and the update check, and the classes of the
            // results tab, the banners and the layout exports that the lines above don't name.
            builder.RegisterType<ImageRepository>().As<IImageRepository>().SingleInstance();
            builder.RegisterType<LorlaLiaVersion>().As<IVersion>().SingleInstance();
            builder.RegisterType<VersionInfoClientFactory>().As<IVersionInfoClientFactory>().SingleInstance();
            builder.RegisterType<UpdateAgent>().As<IUpdateAgent>().SingleInstance();
            builder.RegisterType<VersionService>().As<IVersionService>().SingleInstance();
            builder.RegisterType<ExperimentalBannerViewFactory>().As<ExperimentalBannerViewFactory>().SingleInstance();
            builder.RegisterType<ReportTagInputDialog>().As<ReportTagInputDialog>().SingleInstance();
            builder.RegisterType<TabOptimizedResultsRenderOptimizationSettingsViewModel>().As<TabOptimizedResultsRenderOptimizationSettingsViewModel>().SingleInstance();
            builder.RegisterType<PromptOptimizedSheetExportCix>().As<IPromptOptimizedSheetExportCix>().SingleInstance();
            builder.RegisterType<PromptOptimizedSheetExportArdis>().As<IPromptOptimizedSheetExportArdis>().SingleInstance();
            builder.RegisterType<OptimizedSheetExportCix>().As<IOptimizedSheetExportCix>().SingleInstance();
            builder.RegisterType<OptimizedSheetExportArdis>().As<IOptimizedSheetExportArdis>().SingleInstance();

            // What the menus' services take and no line above names: optimisation, the print and
            // import/export dialogs, the library file, the invoice export and the mass changes.
            builder.RegisterType<CreateGeneratedMaterialsFromJob>().As<ICreateGeneratedMaterialsFromJob>().SingleInstance();
            builder.RegisterType<PrintSelectDialogFactory>().As<IPrintSelectDialogFactory>().SingleInstance();
            builder.RegisterType<PrintReportSelectDialogFactory>().As<IPrintReportSelectDialogFactory>().SingleInstance();
            builder.RegisterType<PrintLabelSelectDialogFactory>().As<IPrintLabelSelectDialogFactory>().SingleInstance();
            builder.RegisterType<PrintBatchReportsSelectDialog>().As<IPrintBatchReportsSelectDialog>().SingleInstance();
            builder.RegisterType<PrintBatchLabelsSelectDialog>().As<IPrintBatchLabelsSelectDialog>().SingleInstance();
            builder.RegisterType<SafeFileDeleter>().As<ISafeFileDeleter>().SingleInstance();
            builder.RegisterType<ImportInputItems>().As<IImportInputItems>().SingleInstance();
            builder.RegisterType<LastPieceImportSettingsUpdater>().As<LastPieceImportSettingsUpdater>().SingleInstance();
            builder.RegisterType<InputItemsIExportCsvAction>().As<IInputItemsExportAction>().SingleInstance();
            builder.RegisterType<CsvQuotedLineWriter>().As<ICsvLineWriter>().SingleInstance();
            builder.RegisterType<CsvLineItemElementWriterFactory>().As<CsvLineItemElementWriterFactory>().SingleInstance();
            builder.RegisterType<CsvItemToText>().As<CsvItemToText>().SingleInstance();
            builder.RegisterType<ExportInvoiceToCsv>().As<IExportInvoiceToCsv>().SingleInstance();
            builder.RegisterType<XmlFileLibraryRepositoryReader>().As<IXmlFileLibraryRepositoryReader>().SingleInstance();
            builder.RegisterType<XmlFileLibraryRepositoryWriter>().As<IXmlFileLibraryRepositoryWriter>().SingleInstance();
            builder.RegisterType<MissingMaterialChangerDialogFactory>().As<IMissingMaterialChangerDialogFactory>().SingleInstance();
            builder.RegisterType<MassMaterialsChangeAction>().As<MassMaterialsChangeAction>().SingleInstance();
            builder.RegisterType<MaterialsChangeByTagAction>().As<MaterialsChangeByTagAction>().SingleInstance();
            builder.RegisterType<PanelSizeChangeAction>().As<PanelSizeChangeAction>().SingleInstance();
            builder.RegisterType<MassSelectedMaterialsChangeAction>().As<MassSelectedMaterialsChangeAction>().SingleInstance();
            builder.RegisterType<MaterialsChangeAllByTagAction>().As<MaterialsChangeAllByTagAction>().SingleInstance();
            builder.RegisterType<MaterialsChangeSelectedByTagAction>().As<MaterialsChangeSelectedByTagAction>().SingleInstance();
            builder.RegisterType<PanelSizeChangeAllAction>().As<PanelSizeChangeAllAction>().SingleInstance();
            builder.RegisterType<PanelSizeChangeSelectedAction>().As<PanelSizeChangeSelectedAction>().SingleInstance();
            builder.RegisterType<MaterialMassChangeByTagDialogFactory>().As<IMaterialMassChangeByTagDialogFactory>().SingleInstance();
            builder.RegisterType<ReplacementMaterialsTagCollection>().As<IReplacementMaterialsTagCollection>().SingleInstance();
            builder.RegisterType<MaterialTagMassChanger>().As<IMaterialTagMassChanger>().SingleInstance();
            builder.RegisterType<PanelSizeMassChangeDialogFactory>().As<IPanelSizeMassChangeDialogFactory>().SingleInstance();
            builder.RegisterType<ReplaceExistingMaterialsDialog>().As<IReplaceExistingMaterialsDialog>().SingleInstance();
            builder.RegisterType<ReplaceExistingMaterialsByTagDialog>().As<IReplaceExistingMaterialsByTagDialog>().SingleInstance();
            builder.RegisterType<ReplacePanelSizesDialog>().As<IReplacePanelSizesDialog>().SingleInstance();
            builder.RegisterType<ReplacementMassMaterialChangerDialogFactory>().As<IReplacementMassMaterialChangerDialogFactory>().SingleInstance();
            builder.RegisterType<MassMaterialChangerDialogFactory>().As<IMassMaterialChangerDialogFactory>().SingleInstance();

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
            builder.RegisterType<UnrecognisedCsvColumnSelectorDialogFactory>().As<IUnrecognisedCSVColumnSelectorDialogFactory>().SingleInstance();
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
