/*
 * Backs the input items tab: the job's parts list with its library side bar, and the list commands
 * (add, edit, delete, duplicate, group, ungroup, move, copy, paste, CSV import and export, mass
 * changes, add to or update in the library, piece layout details, optimise). Each command acts on
 * the job's selected items through the job's item collection and the services handed in, then
 * announces that the job's items changed.
 */
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Linq;
using LorlaLia.Dialog.Interfaces;
using LorlaLia.Domain.Job.Dialogs;
using LorlaLia.Domain.Job.Interfaces;
using LorlaLia.Domain.Library;
using LorlaLia.Domain.Library.Interfaces;
using LorlaLia.EventAggregation;
using LorlaLia.Factories;
using LorlaLia.Handlers;
using LorlaLia.InfraStructure.Xaml;
using LorlaLia.InputItems.Interfaces;
using LorlaLia.Interfaces;
using LorlaLia.Interfaces.Clipboard;
using LorlaLia.Interfaces.Import;
using LorlaLia.Interfaces.InputItems;
using LorlaLia.Interfaces.Jobs;
using LorlaLia.Languages.Properties;
using LorlaLia.MassAction.ChangeAllMaterials;
using LorlaLia.Materials;
using LorlaLia.Presentation.Settings;
using LorlaLia.Settings.Interfaces;
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.Events;

namespace LorlaLia.InputItems
{
    public class TabJobInputItemsViewModel : ViewModelBase
    {
        private readonly IEventAggregator _eventAggregator;
        private readonly IJobInputItemsChangedNotification _jobInputItemsChangedNotification;
        private readonly IInputItemsClipboardExport _inputItemsClipboardExport;
        private readonly IInputItemsClipboardImport _inputItemsClipboardImport;
        private readonly InputItemEditSelectorFactory _inputItemEditSelectorFactory;
        private readonly IInputItemsMissingMaterials _inputItemsMissingMaterials;
        private readonly IDataSourceClipboard _dataSourceClipboard;
        private readonly IOptimizationRunner _optimizationRunner;
        private readonly IPieceLayoutDetailsViewDialogFactory _pieceLayoutDetailsViewDialogFactory;
        private readonly IDefaultInputItemAdder _defaultInputItemAdder;
        private readonly IImportInputItemsCsvDialog _importInputItemsCsvDialog;
        private readonly IExportInputitemsCsvSettingsDialog _exportInputItemsCsvDialog;
        private readonly MassChangeSelectionDialog _massChangeSelectionDialog;
        private readonly IPromptDialog _promptDialog;
        private readonly IJob _job;
        private readonly ILibraryItemFactory _libraryItemFactory;
        private readonly IGroupInputItemGenerator _groupInputItemGenerator;
        private readonly List<DelegateCommand<object>> _selectionCommands = new List<DelegateCommand<object>>();

        public TabJobInputItemsViewModel(IEventAggregator eventAggregator, IInputItemsClipboardExport inputItemsClipboardExport,
            IInputItemsClipboardImport inputItemsClipboardImport, InputItemEditSelectorFactory inputItemEditSelectorFactory,
            IInputItemsMissingMaterials inputItemsMissingMaterials, IDataSourceClipboard dataSourceClipboard, IOptimizationRunner optimizationRunner,
            IPieceLayoutDetailsViewDialogFactory pieceLayoutDetailsViewDialogFactory, IDefaultInputItemAdder defaultInputItemAdder,
            IImportInputItemsCsvDialog importInputItemsCsvDialog, IExportInputitemsCsvSettingsDialog exportInputItemsCsvDialog,
            MassChangeSelectionDialog massChangeSelectionDialog, IPromptDialog promptDialog, SheetMaterialsViewModelFactory sheetMaterialsViewModelFactory,
            HardwareMaterialsViewModelFactory hardwareMaterialsViewModelFactory, EdgingMaterialsViewModelFactory edgingMaterialsViewModelFactory,
            ISettingsDisplay settingsDisplay, IJob job, LibraryItemsViewModelFactory libraryItemsViewModelFactory, ILibraryItemFactory libraryItemFactory,
            PanelItemDefaultsViewModelFactory panelItemViewModelFactory, DefaultInputItemTypePromptViewDialogFactory defaultInputItemTypePromptViewDialogFactory,
            IAvailableInputItemPlugins availableInputItemPlugins, IExceptionHandler exceptionHandler, IGroupInputItemGenerator groupInputItemGenerator,
            LibraryManagerViewModelFactory libraryManagerViewModelFactory, MassMaterialsChangeAction massMaterialsChangeAction,
            MaterialsChangeByTagAction materialsChangeByTagAction, PanelSizeChangeAction panelSizeChangeAction)
        {
            _eventAggregator = eventAggregator;
            _jobInputItemsChangedNotification = new LorlaLia.Jobs.JobInputItemsChangedNotification(eventAggregator);
            _inputItemsClipboardExport = inputItemsClipboardExport;
            _inputItemsClipboardImport = inputItemsClipboardImport;
            _inputItemEditSelectorFactory = inputItemEditSelectorFactory;
            _inputItemsMissingMaterials = inputItemsMissingMaterials;
            _dataSourceClipboard = dataSourceClipboard;
            _optimizationRunner = optimizationRunner;
            _pieceLayoutDetailsViewDialogFactory = pieceLayoutDetailsViewDialogFactory;
            _defaultInputItemAdder = defaultInputItemAdder;
            _importInputItemsCsvDialog = importInputItemsCsvDialog;
            _exportInputItemsCsvDialog = exportInputItemsCsvDialog;
            _massChangeSelectionDialog = massChangeSelectionDialog;
            _promptDialog = promptDialog;
            _job = job;
            _libraryItemFactory = libraryItemFactory;
            _groupInputItemGenerator = groupInputItemGenerator;
            LibraryItemsViewModel = libraryItemsViewModelFactory.Create();

            AddCommand = Command(() => _defaultInputItemAdder.PromptAdd(), false);
            EditCommand = Command(EditSelectedItem, true);
            DeleteCommand = Command(DeleteSelectedItems, true);
            DuplicateCommand = Command(() => Change(() => Items.DuplicateSelectedItems()), true);
            GroupCommand = Command(GroupSelectedItems, true);
            UnGroupCommand = Command(() => Change(() => Items.UnGroup()), true);
            MoveOutOfGroupCommand = Command(() => Change(() => Items.MoveSelectedItemsOutOfGroup()), true);
            MoveUpCommand = Command(() => Change(() => Items.MoveSelectedItemsUp()), true);
            MoveDownCommand = Command(() => Change(() => Items.MoveSelectedItemsDown()), true);
            CopyCommand = Command(() => _inputItemsClipboardExport.Execute(Items.SelectedItems.ToList()), true);
            PasteCommand = Command(Paste, false);
            ImportCsvCommand = Command(() => _importInputItemsCsvDialog.AskQuestion().Execute(), false);
            ExportCsvCommand = Command(() => _exportInputItemsCsvDialog.ShowDialog(), false);
            MassChangesCommand = Command(ShowMassChanges, false);
            CreateLibraryItemCommand = Command(AddSelectedItemsToLibrary, true);
            UpdateLibraryItemCommand = Command(UpdateSelectedItemsInLibrary, true);
            PieceLayoutDetailsCommand = Command(ShowPieceLayoutDetails, true);
            OptimizeCommand = Command(() => _optimizationRunner.RunOptimization(), false);

            var collectionChanged = _job.Items as INotifyCollectionChanged;
            if (collectionChanged != null)
                collectionChanged.CollectionChanged += (s, e) => OnPropertyChanged(nameof(DisplayItems));
            _eventAggregator.GetEvent<NotifyJobInputItemsChanged>().Subscribe(x => OnPropertyChanged(nameof(DisplayItems)));
            _eventAggregator.GetEvent<DisplayMassChangesOptions>().Subscribe(x => ShowMassChanges());
        }

        public LibraryItemsViewModel LibraryItemsViewModel { get; private set; }

        /// <summary>
        /// The job's items as the list shows them: the top-level items, then the items in groups.
        /// </summary>
        public IEnumerable<IDisplayItem> DisplayItems
        {
            get { return Items.GetFlattenedCollection().ToList(); }
        }

        /// <summary>
        /// The view hands its selection in here; the collection's commands act on it.
        /// </summary>
        public IEnumerable<IDisplayItem> SelectedItems
        {
            get { return Items.SelectedItems; }
            set
            {
                Items.SelectedItems.Clear();
                foreach (var item in value)
                    Items.SelectedItems.Add(item);
                foreach (var command in _selectionCommands)
                    command.RaiseCanExecuteChanged();
            }
        }

        public DelegateCommand<object> AddCommand { get; private set; }
        public DelegateCommand<object> EditCommand { get; private set; }
        public DelegateCommand<object> DeleteCommand { get; private set; }
        public DelegateCommand<object> DuplicateCommand { get; private set; }
        public DelegateCommand<object> GroupCommand { get; private set; }
        public DelegateCommand<object> UnGroupCommand { get; private set; }
        public DelegateCommand<object> MoveOutOfGroupCommand { get; private set; }
        public DelegateCommand<object> MoveUpCommand { get; private set; }
        public DelegateCommand<object> MoveDownCommand { get; private set; }
        public DelegateCommand<object> CopyCommand { get; private set; }
        public DelegateCommand<object> PasteCommand { get; private set; }
        public DelegateCommand<object> ImportCsvCommand { get; private set; }
        public DelegateCommand<object> ExportCsvCommand { get; private set; }
        public DelegateCommand<object> MassChangesCommand { get; private set; }
        public DelegateCommand<object> CreateLibraryItemCommand { get; private set; }
        public DelegateCommand<object> UpdateLibraryItemCommand { get; private set; }
        public DelegateCommand<object> PieceLayoutDetailsCommand { get; private set; }
        public DelegateCommand<object> OptimizeCommand { get; private set; }

        private IInputItemCollection Items
        {
            get { return _job.Items; }
        }

        private DelegateCommand<object> Command(System.Action action, bool needsSelection)
        {
            var command = new DelegateCommand<object>(x => action(), x => !needsSelection || Items.SelectedItems.Any());
            if (needsSelection)
                _selectionCommands.Add(command);
            return command;
        }

        /// <summary>
        /// Runs a change of the job's items, then marks the job unsaved and its results stale.
        /// </summary>
        private void Change(System.Action change)
        {
            change();
            _job.MakeOptimizationDirty();
            _jobInputItemsChangedNotification.NotifyChanged();
        }

        private void EditSelectedItem()
        {
            var item = Items.SelectedItems.First();
            var result = _inputItemEditSelectorFactory.CreateEdit(item.InputItemTypeIdentifier).EditItem(item);
            if (result.Item != null && result.Item != item)
                Change(() => Items.UpdateItem(result.Item));
        }

        private void DeleteSelectedItems()
        {
            _promptDialog.PromptYesNo(Resources.DeleteItems, Resources.Delete, () => Change(() => Items.Delete()));
        }

        private void GroupSelectedItems()
        {
            Change(() =>
            {
                var group = _groupInputItemGenerator.CreateGroup(Resources.Group);
                Items.AddAtTopLevel(group);
                Items.MoveTo(group);
            });
        }

        private void Paste()
        {
            var result = _inputItemsClipboardImport.Execute(_dataSourceClipboard);
            _inputItemsMissingMaterials.CheckMissingMaterials(result.JobItems);
            Change(() => Items.InsertItems(result.Items));
        }

        private void ShowMassChanges()
        {
            _massChangeSelectionDialog.Show(Items.GetJobInputItems(), Items.GetSelectedJobInputItems());
        }

        private void AddSelectedItemsToLibrary()
        {
            foreach (var item in Items.SelectedItems.ToList())
                _libraryItemFactory.AddToLibrary(_libraryItemFactory.Create(item.Copy()));
        }

        private void UpdateSelectedItemsInLibrary()
        {
            foreach (var item in Items.SelectedItems.ToList())
            {
                var original = _libraryItemFactory.GetLibraryItemByName(item.Name);
                if (original != null)
                    _libraryItemFactory.UpdateByName(_libraryItemFactory.Create(item.Copy(), original.UID), original);
            }
        }

        private void ShowPieceLayoutDetails()
        {
            var item = Items.SelectedItems.OfType<IJobInputItem>().FirstOrDefault();
            if (item != null)
                _pieceLayoutDetailsViewDialogFactory.Create(item);
        }
    }
}
