using System.Collections.Generic;
using Autofac;
using Autofac.Core;
using LorlaLia;
using LorlaLia.Domain.Job.Interfaces;
using LorlaLia.Exports.ContainerBindings;
using LorlaLia.ImportExport.Csv;
using LorlaLia.Imports.ContainerBindings;
using LorlaLia.Infrastructure.OptimizationRenderSettings.Interfaces;
using LorlaLia.InputItems;
using LorlaLia.InputItems.ContainerBindings;
using LorlaLia.InputItems.Export;
using LorlaLia.InputItems.Interfaces;
using LorlaLia.InputItems.MassChanges;
using LorlaLia.Interfaces;
using LorlaLia.Interfaces.Jobs;
using LorlaLia.Interfaces.Jobs.CreateNewJob;
using LorlaLia.Interfaces.Jobs.OpenJob;
using LorlaLia.Interfaces.OptimizedResults.Export;
using LorlaLia.Interfaces.Services;
using LorlaLia.Jobs;
using LorlaLia.Jobs.CreateNewJob;
using LorlaLia.Jobs.OpenJob;
using LorlaLia.OptimizationRender;
using LorlaLia.OptimizationRender.General;
using LorlaLia.OptimizationRender.Interfaces;
using LorlaLia.OptimizedResults;
using LorlaLia.OptimizedResults.Export;
using LorlaLia.Presentation.ContainerBindings;
using LorlaLia.Presentation.Settings;
using LorlaLia.Presentation.Settings.Interfaces;
using LorlaLia.ProcessedJob;
using LorlaLia.ProcessedJob.Interfaces;
using LorlaLia.Reports.ContainerBindings;
using LorlaLia.Sales.ContainerBindings;
using LorlaLia.Services;
using LorlaLia.SummarizedResults;
using LorlaLia.Versioning.ContainerBindings;

// The core optimizer drives one engine for the whole program, so the test classes, which each
// optimise a job, run one at a time.
[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

namespace App.Tests
{
    /// <summary>
    /// What ContainerFactory adds to the modules Container.Tests starts: the other modules of the
    /// start, in its order, and its own registrations of the main program's classes that the menus'
    /// services take, each made the way ContainerFactory makes it (same class, same service, same
    /// lifetime). Only what ContainerFactory registers is here: a service it leaves out stays out.
    /// </summary>
    public static class MainProgram
    {
        public static IEnumerable<Module> ModulesOfTheStart()
        {
            yield return new ReportsContainerBindings(false);
            yield return new ExportsContainerBindings();
            yield return new ImportsContainerBindings();
            yield return new PresentationContainerBindings();
            yield return new InputItemsContainerBindings();
            yield return new VersioningContainerBindings();
            yield return new SalesContainerBindings();
        }

        public static void Register(ContainerBuilder builder)
        {
            foreach (var module in ModulesOfTheStart()) builder.RegisterModule(module);

            // The job and its file.
            builder.RegisterType<JobFile>().As<IJobFile>().SingleInstance();
            builder.RegisterType<JobFileExists>().As<IJobFileExists>().SingleInstance();
            builder.RegisterType<InputItemCollection>().As<IInputItemCollection>().SingleInstance();
            builder.RegisterType<MissingMaterialsCollection>().As<IMissingMaterialsCollection>().SingleInstance();
            builder.RegisterType<MissingMissingMaterialTextReplacements>().As<IMissingMaterialTextReplacements>().SingleInstance();
            builder.RegisterType<InputItemsMissingMaterials>().As<IInputItemsMissingMaterials>().SingleInstance();
            builder.RegisterType<JobInputItemsChangedNotification>().As<IJobInputItemsChangedNotification>().SingleInstance();
            builder.RegisterType<JobLoaderNotification>().As<IJobLoaderNotification>().SingleInstance();
            builder.RegisterType<JobPersistanceNotification>().As<IJobPersistanceNotification>().SingleInstance();

            // File > New, Open, Save, Save As and the recent files.
            builder.RegisterType<NewJobAction>().As<INewJobAction>().SingleInstance();
            builder.RegisterType<CreateNewJobDialog>().As<ICreateNewJobDialog>().SingleInstance();
            builder.RegisterType<SaveJobBeforeContinuingService>().As<SaveJobBeforeContinuingService>().SingleInstance();
            builder.RegisterType<JobSave>().As<IJobSave>().SingleInstance();
            builder.RegisterType<JobSaveAs>().As<IJobSaveAs>().SingleInstance();
            builder.RegisterType<LorlaLia.Jobs.SaveJob.SaveJob>().As<ISaveJob>().SingleInstance();
            builder.RegisterType<FileOpenJob>().As<IFileOpenJob>().SingleInstance();
            builder.RegisterType<JobOpenFileFactory>().As<IJobOpenFileFactory>().SingleInstance();
            builder.RegisterType<PromptOpenJobService>().As<IPromptOpenJobService>().SingleInstance();
            builder.RegisterType<OpenJobDialog>().As<IOpenJobDialog>().SingleInstance();
            builder.RegisterType<ArgumentList>().As<IArgumentList>().SingleInstance();
            builder.RegisterType<OpenJobFileRequest>().As<IOpenJobFileRequest>().SingleInstance();
            builder.RegisterType<OptimizationRunner>().As<IOptimizationRunner>().SingleInstance();

            // File > Export input items (CSV).
            builder.RegisterType<CsvExportInputItemsCsv>().As<LorlaLia.Interfaces.Export.IExportInputItems>().SingleInstance();
            builder.RegisterType<ExportInputItemsCsvDialog>().As<LorlaLia.Interfaces.Import.IExportInputItemsCsvDialog>().SingleInstance();

            // File > Import input items (CSV).
            builder.RegisterType<LorlaLia.Dialog.CsvOpenDialogFactory>().As<LorlaLia.Dialog.Interfaces.ICsvOpenDialogFactory>().SingleInstance();
            builder.RegisterType<LorlaLia.InputItems.Import.ImportInputItemsCsvDialog>().As<LorlaLia.Interfaces.Import.IImportInputItemsCsvDialog>().SingleInstance();
            builder.RegisterType<LorlaLia.ImportExport.Csv.InputItemsCsvImport>().As<LorlaLia.Interfaces.Clipboard.IInputItemsCsvImport>().SingleInstance();
            builder.RegisterType<LorlaLia.Csv.CsvImportDialogSelectorViewFactory>().As<LorlaLia.Csv.CsvImportDialogSelectorViewFactory>().SingleInstance();
            builder.RegisterType<LorlaLia.ImportExport.FileExtensions>().As<LorlaLia.Interfaces.ImportExport.IFileExtensions>().SingleInstance();
            builder.RegisterType<LorlaLia.ImportExport.SafeFileDeleter>().As<LorlaLia.ImportExport.ISafeFileDeleter>().SingleInstance();
            builder.RegisterType<RowSplitterCsv>().As<LorlaLia.Infrastructure.Interfaces.IRowSplitterCsv>().SingleInstance();
            builder.RegisterType<CellSplitterCsvFactory>().As<LorlaLia.Infrastructure.Interfaces.Csv.ICellSplitterCsvFactory>().SingleInstance();
            builder.RegisterType<DelimeterNormalizerCsv>().As<LorlaLia.Interfaces.Clipboard.IDelimeterNormalizerCsv>().SingleInstance();
            builder.RegisterType<InputItemsImportCsvFactory>().As<LorlaLia.Interfaces.ImportExport.IInputItemsImportCsvFactory>().SingleInstance();
            builder.RegisterType<InputItemImportCsvFactory>().As<LorlaLia.Interfaces.ImportExport.IInputItemImportCsvFactory>().SingleInstance();
            builder.RegisterType<JobInputItemCsvFactory>().As<LorlaLia.Interfaces.ImportExport.IJobInputItemCsvFactory>().SingleInstance();
            builder.RegisterType<TableSplitterCsv>().As<LorlaLia.Infrastructure.Interfaces.Csv.ITableSplitterCsv>().SingleInstance();
            builder.RegisterType<RowComparisonCsv>().As<LorlaLia.Infrastructure.Interfaces.Csv.IRowComparisonCsv>().SingleInstance();
            builder.RegisterType<DataSourceCsvFactory>().As<LorlaLia.Interfaces.ImportExport.IDataSourceCsvFactory>().SingleInstance();
            builder.RegisterType<LorlaLia.ImportExport.IdentifyJobInputItemFromUniqueIdentifier>().As<LorlaLia.Interfaces.Clipboard.IIdentifyJobInputItemFromUniqueIdentifier>().SingleInstance();
            builder.RegisterType<LorlaLia.ImportExport.Clipboard.InputItemsClipboardCellClean>().As<LorlaLia.Interfaces.Clipboard.IInputItemsClipboardCellClean>().SingleInstance();
            builder.RegisterType<LorlaLia.ImportExport.Clipboard.CellSplitterClipboard>().As<LorlaLia.Infrastructure.Interfaces.Csv.ICellSplitter>().SingleInstance();
            builder.RegisterType<LorlaLia.Library.MissingLibraryItemMassChangerViewDialogFactory>().As<LorlaLia.Library.IMissingLibraryItemMassChangerViewDialogFactory>().SingleInstance();
            builder.RegisterType<LorlaLia.ImportExport.InputItemDataFactory>().As<LorlaLia.Interfaces.Clipboard.IInputItemDataFactory>().SingleInstance();

            // Optimise.
            builder.RegisterType<OptimizerService>().As<IOptimizerService>().SingleInstance();
            builder.RegisterType<CreateGeneratedMaterialsFromJob>().As<ICreateGeneratedMaterialsFromJob>().SingleInstance();
            builder.RegisterType<InputItemsOptimizatiationDetailsSymbolGenerator>().As<IInputItemsOptimizatiationDetailsSymbolGenerator>().SingleInstance();
            builder.RegisterType<InputItemsOptimizatiationDetailsDescriptionGenerator>().As<IInputItemsOptimizatiationDetailsDescriptionGenerator>().SingleInstance();
            builder.RegisterType<InputItemsOptimizatiationPieceLayoutGenerator>().As<IInputItemsOptimizatiationPieceLayoutGenerator>().SingleInstance();
            builder.RegisterType<InputItemsProcessedJobResultsUpdater>().As<IInputItemsProcessedJobResultsUpdater>().SingleInstance();

            // The summary tab, which follows the optimisation results.
            builder.RegisterType<TabSummarizedResultsContentsViewModel>().As<TabSummarizedResultsContentsViewModel>().SingleInstance();

            // The library (File > Import/Export library items).
            builder.RegisterType<LorlaLia.Domain.Library.LibraryItems>().As<LorlaLia.Domain.Library.Interfaces.ILibraryItems>().SingleInstance();
            builder.RegisterType<LorlaLia.Domain.Library.LibraryRepositoryWriter>().As<LorlaLia.Domain.Library.Interfaces.ILibraryRepositoryWriter>();
            builder.RegisterType<LorlaLia.Domain.Library.LibraryRepositoryReader>().As<LorlaLia.Domain.Library.Interfaces.ILibraryRepositoryReader>();
            builder.RegisterType<LorlaLia.Domain.Library.LibraryItemFactory>().As<LorlaLia.Domain.Library.Interfaces.ILibraryItemFactory>().SingleInstance();
            builder.RegisterType<LorlaLia.Domain.Library.LibraryItem>().As<LorlaLia.Domain.Library.Interfaces.ILibraryItem>();
            builder.RegisterType<AddItemsFactory>().As<IAddItemsFactory>();
            builder.RegisterType<LorlaLia.Domain.Library.UniqueLibraryItemNameGenerator<IDisplayItem>>().As<LorlaLia.Domain.Library.Interfaces.IUniqueLibraryItemNameGenerator<IDisplayItem>>().SingleInstance();
            builder.RegisterType<LorlaLia.Domain.Library.LibraryRestoreService>().As<LorlaLia.Domain.Library.Interfaces.ILibraryRestoreService>().SingleInstance();
            builder.RegisterType<LorlaLia.Domain.Library.LibraryBackupService>().As<LorlaLia.Domain.Library.Interfaces.ILibraryBackupService>().SingleInstance();

            // Manage > Customers.
            builder.RegisterType<LorlaLia.Customers.CustomersViewModelFactory>().As<LorlaLia.Customers.CustomersViewModelFactory>().SingleInstance();
            builder.RegisterType<LorlaLia.Customers.CustomerViewModelFactory>().As<LorlaLia.Customers.CustomerViewModelFactory>().SingleInstance();
            builder.RegisterType<LorlaLia.Customers.CustomerLimitReachedDialogFactory>().As<LorlaLia.Customers.CustomerLimitReachedDialogFactory>().SingleInstance();

            // Settings > Language, and the settings saved when the main window closes.
            builder.RegisterType<LanguageSelector>().As<ILanguageSelector>().SingleInstance();
            builder.RegisterType<GlobalEvents>().As<IGlobalEvents>().SingleInstance();
            builder.RegisterType<WindowReloadEvents>().As<IWindowReloadEvents>().SingleInstance();
            builder.RegisterType<ApplicationShutdownMode>().As<IApplicationShutdownMode>().SingleInstance();

            // The lines ContainerFactory adds for the open, import/export, summary and library services.
            builder.RegisterType<MissingMaterialChangerDialogFactory>().As<IMissingMaterialChangerDialogFactory>().SingleInstance();
            builder.RegisterType<LorlaLia.MassAction.ChangeAllMaterials.MaterialSubstitutes>().As<IMaterialSubstitutes>().SingleInstance();
            builder.RegisterType<MaterialSelectorViewDialogFactory>().As<LorlaLia.Materials.Interfaces.IMaterialSelectorViewDialogFactory>().SingleInstance();
            builder.RegisterType<LorlaLia.ImportExport.ImportInputItems>().As<LorlaLia.Interfaces.Import.IImportInputItems>().SingleInstance();
            builder.RegisterType<LorlaLia.ImportExport.LastPieceImportSettingsUpdater>().As<LorlaLia.ImportExport.LastPieceImportSettingsUpdater>().SingleInstance();
            builder.RegisterType<InputItemsIExportCsvAction>().As<IInputItemsExportAction>().SingleInstance();
            builder.RegisterType<LorlaLia.Domain.Job.CsvQuotedLineWriter>().As<ICsvLineWriter>().SingleInstance();
            builder.RegisterType<LorlaLia.Domain.Job.CsvLineItemElementWriterFactory>().As<LorlaLia.Domain.Job.CsvLineItemElementWriterFactory>().SingleInstance();
            builder.RegisterType<LorlaLia.Domain.Job.CsvItemToText>().As<LorlaLia.Domain.Job.CsvItemToText>().SingleInstance();
            builder.RegisterType<LorlaLia.Invoice.Export.ExportInvoiceToCsv>().As<LorlaLia.Interfaces.Invoices.Export.IExportInvoiceToCsv>().SingleInstance();
            builder.RegisterType<LorlaLia.Domain.Library.XmlFileLibraryRepositoryReader>().As<LorlaLia.Domain.Library.Interfaces.IXmlFileLibraryRepositoryReader>().SingleInstance();
            builder.RegisterType<LorlaLia.Domain.Library.XmlFileLibraryRepositoryWriter>().As<LorlaLia.Domain.Library.Interfaces.IXmlFileLibraryRepositoryWriter>().SingleInstance();
        }

        /// <summary>
        /// ContainerFactory's registrations of the results tab's layout exports and the renderers
        /// under them.
        /// </summary>
        public static void RegisterLayoutExport(ContainerBuilder builder)
        {
            builder.RegisterType<OptimizationRenderSettings>().As<IOptimizationRenderSettings>().SingleInstance();
            foreach (var type in new[] { typeof(OptimizationRenderSettingsFactory), typeof(OptimizationRenderFactory), typeof(SheetPanelsFactory),
                typeof(SheetPanelRendererFactory), typeof(SheetPanelEdgingRendererFactory), typeof(SheetPanelNameRendererFactory),
                typeof(SheetPanelDimensionRendererFactory), typeof(SheetPanelGroovingRendererFactory), typeof(SheetPanelHolesRendererFactory),
                typeof(RenderRectFactory), typeof(PanelLabelTextDeterminer), typeof(DashPatternFactory), typeof(EdgingDashPatternGenerator),
                typeof(EdgingDashPatternPopulator), typeof(TabOptimizedResultsEdgingLegendViewModel) })
            {
                builder.RegisterType(type).AsSelf().SingleInstance();
            }

            builder.RegisterType<NormalizePointForRendering>().As<INormalizePointForRendering>().SingleInstance();
            builder.RegisterType<OptimizedSheetExportCutsDxf>().As<IOptimizedSheetExportDxf>().SingleInstance();
            builder.RegisterType<OptimizedSheetExportPanelsDxf>().As<IOptimizedSheetExportPanelsDxf>().SingleInstance();
            builder.RegisterType<OptimizedSheetExportCix>().As<IOptimizedSheetExportCix>().SingleInstance();
            builder.RegisterType<OptimizedSheetExportArdis>().As<IOptimizedSheetExportArdis>().SingleInstance();
            builder.RegisterType<PromptOptimizedSheetExportCutsDxf>().As<IPromptOptimizedSheetExportDxf>().SingleInstance();
            builder.RegisterType<PromptOptimizedSheetExportPanelsDxf>().As<IPromptOptimizedSheetExportPanelsDxf>().SingleInstance();
            builder.RegisterType<PromptOptimizedSheetExportCix>().As<IPromptOptimizedSheetExportCix>().SingleInstance();
            builder.RegisterType<PromptOptimizedSheetExportArdis>().As<IPromptOptimizedSheetExportArdis>().SingleInstance();
            builder.RegisterType<ExportAllUniqueLayoutsToDirectory>().As<IExportAllUniqueLayoutsToDirectory>().SingleInstance();
        }
    }
}
