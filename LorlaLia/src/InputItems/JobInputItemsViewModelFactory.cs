/*
 * Gathers every service the job's item-entry tab needs and hands them to a new
 * TabJobInputItemsViewModel on request. The constructor stores each dependency in a readonly
 * field, and Create forwards all of them, so the factory holds no state beyond these references. A
 * caller constructs the factory once with its dependencies and then calls Create whenever it needs
 * a tab view model; no other call has to come first.
 */
using Microsoft.Practices.Prism.Events;
using LorlaLia.Domain.Job.Dialogs;
using LorlaLia.Domain.Job.Interfaces;
using LorlaLia.Domain.Library;
using LorlaLia.Domain.Library.Interfaces;
using LorlaLia.Dialog;
using LorlaLia.Domain.Optimizer;
using LorlaLia.Domain.Optimizer.Interfaces;
using LorlaLia.Factories;
using LorlaLia.Handlers;
using LorlaLia.Interfaces;
using LorlaLia.Interfaces.Clipboard;
using LorlaLia.Interfaces.Import;
using LorlaLia.Interfaces.InputItems;
using LorlaLia.Interfaces.Jobs;
using LorlaLia.MassAction.ChangeAllMaterials;
using LorlaLia.Materials;
using LorlaLia.Settings.Interfaces;
using LorlaLia.Presentation.Settings;
using LorlaLia.Dialog.Interfaces;
using LorlaLia.Materials.Interfaces;
using LorlaLia.Services.Interfaces;
using LorlaLia.InputItems;


namespace LorlaLia.InputItems
{
    /// <summary>
    /// Code that needs the tab depends only on this class and its parameterless Create, and does
    /// not have to supply the view model's long dependency list itself.
    /// </summary>
    public class JobInputItemsViewModelFactory
    {
        /// <summary>
        /// Every field is set once in the constructor and never reassigned, so each view model
        /// built by Create receives the very same instances, not fresh ones.
        /// </summary>
        private readonly IEventAggregator eventAggregator;
        private readonly IInputItemsClipboardExport inputItemsClipboardExport;
        private readonly IInputItemsClipboardImport inputItemsClipboardImport;
        private readonly InputItemEditSelectorFactory inputItemEditSelectorFactory;
        private readonly IPieceLayoutDetailsViewDialogFactory pieceLayoutDetailsViewDialogFactory;
        private readonly IInputItemsMissingMaterials inputItemsMissingMaterials;
        private readonly IDataSourceClipboard dataSourceClipboard;
        private readonly IOptimizationRunner optimizationRunner;
        private readonly IDefaultInputItemAdder defaultInputItemAdder;
        private readonly IImportInputItemsCsvDialog importInputItemsCsvDialog;
        private readonly IExportInputitemsCsvSettingsDialog exportInputItemsCsvDialog;
        private readonly MassChangeSelectionDialog massChangeSelectionDialog;
        private readonly IPromptDialog promptDialog;
        private readonly SheetMaterialsViewModelFactory sheetMaterialsViewModelFactory;
        private readonly HardwareMaterialsViewModelFactory hardwareMaterialsViewModelFactory;
        private readonly EdgingMaterialsViewModelFactory edgingMaterialsViewModelFactory;
        private readonly ISettingsDisplay settingsDisplay;
        /// <summary>
        /// Every tab view model from this factory gets this one job instance, the one supplied when
        /// the factory was built, not a job chosen when Create is called.
        /// </summary>
        private readonly IJob job;
        private readonly ILibraryItemFactory libraryItemFactory;
        private readonly LibraryItemsViewModelFactory libraryItemsViewModelFactory;
        private readonly PanelItemDefaultsViewModelFactory panelItemViewModelFactory;
        private readonly DefaultInputItemTypePromptViewDialogFactory defaultInputItemTypePromptViewDialogFactory;
        private readonly IAvailableInputItemPlugins availableInputItemPlugins;
        private readonly IExceptionHandler exceptionHandler;
        private readonly IGroupInputItemGenerator groupInputItemGenerator;
        private readonly LibraryManagerViewModelFactory libraryManagerViewModelFactory;
        private readonly MassMaterialsChangeAction massMaterialsChangeAction;
        private readonly MaterialsChangeByTagAction materialsChangeByTagAction;
        private readonly PanelSizeChangeAction panelSizeChangeAction;

        /// <summary>
        /// Only stores its arguments, and checks none of them for null here. Its parameter order
        /// differs from the order Create passes them on, so keep the two lists distinct in mind
        /// when adding a dependency.
        /// </summary>
        public JobInputItemsViewModelFactory(IEventAggregator eventAggregator, IInputItemsClipboardExport inputItemsClipboardExport, IInputItemsClipboardImport inputItemsClipboardImport, InputItemEditSelectorFactory inputItemEditSelectorFactory, IPieceLayoutDetailsViewDialogFactory pieceLayoutDetailsViewDialogFactory, IInputItemsMissingMaterials inputItemsMissingMaterials, IDataSourceClipboard dataSourceClipboard, IOptimizationRunner optimizationRunner, IDefaultInputItemAdder defaultInputItemAdder, IImportInputItemsCsvDialog importInputItemsCsvDialog, IExportInputitemsCsvSettingsDialog exportInputItemsCsvDialog, MassChangeSelectionDialog massChangeSelectionDialog, IPromptDialog promptDialog, SheetMaterialsViewModelFactory sheetMaterialsViewModelFactory, HardwareMaterialsViewModelFactory hardwareMaterialsViewModelFactory, EdgingMaterialsViewModelFactory edgingMaterialsViewModelFactory, ISettingsDisplay settingsDisplay, IJob job, LibraryItemsViewModelFactory libraryItemsViewModelFactory, ILibraryItemFactory libraryItemFactory, PanelItemDefaultsViewModelFactory panelItemViewModelFactory, DefaultInputItemTypePromptViewDialogFactory defaultInputItemTypePromptViewDialogFactory, IAvailableInputItemPlugins availableInputItemPlugins, IExceptionHandler exceptionHandler, IGroupInputItemGenerator groupInputItemGenerator, LibraryManagerViewModelFactory libraryManagerViewModelFactory, MassMaterialsChangeAction massMaterialsChangeAction, MaterialsChangeByTagAction materialsChangeByTagAction, PanelSizeChangeAction panelSizeChangeAction)
        {
            this.groupInputItemGenerator = groupInputItemGenerator;
            this.availableInputItemPlugins = availableInputItemPlugins;
            this.defaultInputItemTypePromptViewDialogFactory = defaultInputItemTypePromptViewDialogFactory;
            this.panelItemViewModelFactory = panelItemViewModelFactory;
            this.libraryItemFactory = libraryItemFactory;
            this.libraryItemsViewModelFactory = libraryItemsViewModelFactory;
            this.job = job;
            this.sheetMaterialsViewModelFactory = sheetMaterialsViewModelFactory;
            this.hardwareMaterialsViewModelFactory = hardwareMaterialsViewModelFactory;
            this.edgingMaterialsViewModelFactory = edgingMaterialsViewModelFactory;
            this.settingsDisplay = settingsDisplay;
            this.eventAggregator = eventAggregator;
            this.inputItemsClipboardExport = inputItemsClipboardExport;
            this.inputItemsClipboardImport = inputItemsClipboardImport;
            this.inputItemEditSelectorFactory = inputItemEditSelectorFactory;
            this.pieceLayoutDetailsViewDialogFactory = pieceLayoutDetailsViewDialogFactory;
            this.inputItemsMissingMaterials = inputItemsMissingMaterials;
            this.dataSourceClipboard = dataSourceClipboard;
            this.optimizationRunner = optimizationRunner;
            this.defaultInputItemAdder = defaultInputItemAdder;
            this.importInputItemsCsvDialog = importInputItemsCsvDialog;
            this.exportInputItemsCsvDialog = exportInputItemsCsvDialog;
            this.massChangeSelectionDialog = massChangeSelectionDialog;
            this.promptDialog = promptDialog;
            this.exceptionHandler = exceptionHandler;
            this.libraryManagerViewModelFactory = libraryManagerViewModelFactory;
            this.materialsChangeByTagAction = materialsChangeByTagAction;
            this.massMaterialsChangeAction = massMaterialsChangeAction;
            this.panelSizeChangeAction = panelSizeChangeAction;
        }

        /// <summary>
        /// Builds a new view model on every call with no caching, so two calls give two distinct
        /// objects that still share the same services and job.
        /// </summary>
        public TabJobInputItemsViewModel Create()
        {
            // Arguments are positional and follow TabJobInputItemsViewModel's constructor, not
            // this class's: pieceLayoutDetailsViewDialogFactory comes after optimizationRunner
            // here. A new dependency needs a field, a constructor parameter, an assignment and an
            // argument placed at the target constructor's position.
            return new TabJobInputItemsViewModel(eventAggregator, inputItemsClipboardExport, inputItemsClipboardImport, inputItemEditSelectorFactory, inputItemsMissingMaterials, dataSourceClipboard, optimizationRunner, pieceLayoutDetailsViewDialogFactory, defaultInputItemAdder, importInputItemsCsvDialog, exportInputItemsCsvDialog, massChangeSelectionDialog, promptDialog, sheetMaterialsViewModelFactory, hardwareMaterialsViewModelFactory, edgingMaterialsViewModelFactory, settingsDisplay, job, libraryItemsViewModelFactory, libraryItemFactory, panelItemViewModelFactory, defaultInputItemTypePromptViewDialogFactory, availableInputItemPlugins, exceptionHandler, groupInputItemGenerator, libraryManagerViewModelFactory, massMaterialsChangeAction, materialsChangeByTagAction, panelSizeChangeAction);
        }
    }
}
