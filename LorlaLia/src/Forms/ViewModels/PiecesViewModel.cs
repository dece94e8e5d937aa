/*
 * Edits the job's list of parts through commands bound by a WPF view. Each main action is wired
 * twice, as a Prism DelegateCommand for buttons and menus and as a routed ApplicationCommands
 * binding in CommandBindings for keyboard shortcuts, and both routes call the same Execute and
 * CanExecute methods. Part data lives in the injected IJob, whose Pieces collection is exposed
 * directly. SelectedPiece tracks one current item and decides which commands are enabled, while
 * each piece's IsSelected flag decides which items multi-item actions touch. Most edits end in
 * ExecuteUpdateTotals, which refreshes totals and the optimize command; CSV import, options,
 * results and tab changes go out as event aggregator events.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using LorlaLiaDL;
using System.Collections.ObjectModel;
using LorlaLiaDL.Interfaces;
using LorlaLia.Models;
using Microsoft.Practices.Composite.Events;
using System.Windows.Input;
using Microsoft.Practices.Composite.Presentation.Commands;
using System.Windows;
using LorlaLiaCommon.Services;
using LorlaLia.Forms.Views;
using LorlaLia.EventAgregator;
using Microsoft.Practices.Composite.Presentation.Interactivity;
using LorlaLiaCommon.Collections;
using LorlaLia.Enums;
using LorlaLiaSettings;
using Optimize;
using LorlaLia.Properties;


namespace LorlaLia.Forms.ViewModels
{
    /// <summary>
    /// View model for the parts list; it keeps no copy of the parts and reads and writes everything
    /// through the job, the optimizer controller and the settings.
    /// </summary>
    public class PiecesViewModel : ViewModelBase
    {
        #region Member Variables

        /// <summary>
        /// The job whose Pieces collection, totals and material check this class uses; Pieces hands
        /// out its collection unchanged, so both names refer to the same list.
        /// </summary>
        private readonly IJob _model;
        private readonly IOptimizeController _optimize;
        /// <summary>
        /// Single current item, separate from the per-piece IsSelected flags that copy, duplicate,
        /// remove and move act on.
        /// </summary>
        private IPiece _selectedPiece;
        /// <summary>
        /// Used to publish requests to other parts of the application instead of calling them
        /// directly.
        /// </summary>
        private readonly IEventAggregator _eventAgregator;

        private CommandBindingCollection _commandBindings;
        /// <summary>
        /// Changed only by ExecutePieceRemove, which pulses it to true and back to false.
        /// </summary>
        private bool _keyboardFocusOnList = false;

        #region Commands

        private DelegateCommand<object> _optimizerSettingsCommand = null;
        private DelegateCommand<object> _clipboardCopyCommand = null;
        private DelegateCommand<object> _clipboardPasteCommand = null;
        private DelegateCommand<object> _pieceAddCommand = null;
        private DelegateCommand<object> _pieceRemoveCommand = null;
        private DelegateCommand<object> _pieceDuplicateCommand = null;
        private DelegateCommand<object> _pieceEditCommand = null;
        private DelegateCommand<object> _piecesOptimizeCommand = null;
        private DelegateCommand<object> _piecesImportCSVCommand = null;
        private DelegateCommand<object> _piecesExportCSVCommand = null;
        private DelegateCommand<object> _piecesMoveUpCommand = null;
        private DelegateCommand<object> _piecesMoveDownCommand = null;
        private DelegateCommand<object> _resetColumnWidthsCommand = null;
        private DelegateCommand<object> _changeAllMaterials = null;

        #endregion Commands
        #endregion

        #region Commands
        #region Properties

        public DelegateCommand<object> OptimizerSettingsCommand
        {
            get { return _optimizerSettingsCommand; }
            private set { _optimizerSettingsCommand = value; }
        }
        public DelegateCommand<object> ClipboardCopyCommand
        {
            get { return _clipboardCopyCommand; }
            private set { _clipboardCopyCommand = value; }
        }
        public DelegateCommand<object> ClipboardPasteCommand
        {
            get { return _clipboardPasteCommand; }
            private set { _clipboardPasteCommand = value; }
        }
        public DelegateCommand<object> PieceAddCommand
        {
            get { return _pieceAddCommand; }
            private set { _pieceAddCommand = value; }
        }
        public DelegateCommand<object> PieceRemoveCommand
        {
            get { return _pieceRemoveCommand; }
            private set { _pieceRemoveCommand = value; }
        }
        public DelegateCommand<object> PieceDuplicateCommand
        {
            get { return _pieceDuplicateCommand; }
            private set { _pieceDuplicateCommand = value; }
        }
        public DelegateCommand<object> PieceEditCommand
        {
            get { return _pieceEditCommand; }
            private set { _pieceEditCommand = value; }
        }
        public DelegateCommand<object> PiecesOptimizeCommand
        {
            get { return _piecesOptimizeCommand; }
            private set { _piecesOptimizeCommand = value; }
        }
        public DelegateCommand<object> PiecesImportCSVCommand
        {
            get { return _piecesImportCSVCommand; }
            private set { _piecesImportCSVCommand = value; }
        }
        public DelegateCommand<object> PiecesExportCSVCommand
        {
            get { return _piecesExportCSVCommand; }
            private set { _piecesExportCSVCommand = value; }
        }
        public DelegateCommand<object> PiecesMoveUpCommand
        {
            get { return _piecesMoveUpCommand; }
            private set { _piecesMoveUpCommand = value; }
        }
        public DelegateCommand<object> PiecesMoveDownCommand
        {
            get { return _piecesMoveDownCommand; }
            private set { _piecesMoveDownCommand = value; }
        }
        public DelegateCommand<object> ResetColumnWidthsCommand
        {
            get { return _resetColumnWidthsCommand; }
            private set { _resetColumnWidthsCommand = value; }
        }
        public DelegateCommand<object> ChangeAllMaterials
        {
            get { return _changeAllMaterials; }
            private set { _changeAllMaterials = value; }
        }

        #endregion Properties
        #region Sizings

        /// <summary>
        /// Column widths are stored in the shared settings, not in this object, so a width set here
        /// is what every later instance reads.
        /// </summary>
        public double NameColumnWidth
        {
            get { return LorlaLiaSettings.Settings.PieceListViewNameColumnWidth; }
            set
            {
                // Widths below 50 are raised to 50 before storing, so a drag to 20 stores 50 and
                // the notification makes the view show 50.
                if (value < 50) value = 50;
                LorlaLiaSettings.Settings.PieceListViewNameColumnWidth = value;
                OnPropertyChanged("NameColumnWidth");
            }
        }
        public double DimensionsColumnWidth
        {
            get { return LorlaLiaSettings.Settings.PieceListViewDimensionsColumnWidth; }
            set
            {
                if (value < 50) value = 50;
                LorlaLiaSettings.Settings.PieceListViewDimensionsColumnWidth = value;
                OnPropertyChanged("DimensionsColumnWidth");
            }
        }
        public double EdgingColumnWidth
        {
            get { return LorlaLiaSettings.Settings.PieceListViewEdgingColumnWidth; }
            set
            {
                if (value < 50) value = 50;
                LorlaLiaSettings.Settings.PieceListViewEdgingColumnWidth = value;
                OnPropertyChanged("EdgingColumnWidth");
            }
        }
        public double MaterialColumnWidth
        {
            get { return LorlaLiaSettings.Settings.PieceListViewMaterialColumnWidth; }
            set
            {
                if (value < 50) value = 50;
                LorlaLiaSettings.Settings.PieceListViewMaterialColumnWidth = value;
                OnPropertyChanged("MaterialColumnWidth");
            }
        }
        public double NotesColumnWidth
        {
            get { return LorlaLiaSettings.Settings.PieceListViewNotesColumnWidth; }
            set
            {
                if (value < 50) value = 50;
                LorlaLiaSettings.Settings.PieceListViewNotesColumnWidth = value;
                OnPropertyChanged("NotesColumnWidth");
            }
        }
        public double QuantityColumnWidth
        {
            get { return LorlaLiaSettings.Settings.PieceListViewQuantityColumnWidth; }
            set
            {
                if (value < 50) value = 50;
                LorlaLiaSettings.Settings.PieceListViewQuantityColumnWidth = value;
                OnPropertyChanged("QuantityColumnWidth");
            }
        }
        public double ReportTagsColumnWidth
        {
            get { return LorlaLiaSettings.Settings.PieceListViewReportTagsColumnWidth; }
            set
            {
                if (value < 50) value = 50;
                LorlaLiaSettings.Settings.PieceListViewReportTagsColumnWidth = value;
                OnPropertyChanged("ReportTagsColumnWidth");
            }
        }
        #endregion
        /// <summary>
        /// The setter raises PropertyChanged on every assignment, even when the value does not
        /// change.
        /// </summary>
        public bool KeyboardFocusOnList 
        {
            get { return _keyboardFocusOnList; }
            set
            {
                _keyboardFocusOnList = value;
                OnPropertyChanged("KeyboardFocusOnList");
            }
        }
        /// <summary>
        /// Holds the routed-command bindings built in the constructor, published with change
        /// notification so a view can attach them.
        /// </summary>
        public CommandBindingCollection CommandBindings
        {
            get { return _commandBindings; }
            private set
            {
                _commandBindings = value;
                OnPropertyChanged("CommandBindings");
            }
        }

        #endregion Commands
        #region Constructor

        public PiecesViewModel(
            IJob job,
            IOptimizeController optimize,
            IEventAggregator eventAgregator
            )
            : base()
        {
            // The dependencies are stored before any command is created, because later predicates
            // such as CanExecutePiecesOptimize read _model.
            _model = job;
            _optimize = optimize;
            _eventAgregator = eventAgregator;

            #region Commands

            OptimizerSettingsCommand = new DelegateCommand<object>(this.ExecuteOptimizerSettings);
            ClipboardCopyCommand = new DelegateCommand<object>(this.ExecuteClipboardCopy,
                this.CanExecuteClipboardCopy);
            ClipboardPasteCommand = new DelegateCommand<object>(this.ExecuteClipboardPaste,
                this.CanExecuteClipboardPaste);
            PieceAddCommand = new DelegateCommand<object>(this.ExecutePieceAdd,
                this.CanExecutePieceAdd);
            PieceRemoveCommand = new DelegateCommand<object>(this.ExecutePieceRemove,
                this.CanExecutePieceRemove);
            PieceDuplicateCommand = new DelegateCommand<object>(this.ExecutePieceDuplicate,
                this.CanExecutePieceDuplicate);
            PieceEditCommand = new DelegateCommand<object>(this.ExecutePieceEdit,
                this.CanExecutePieceEdit);            
            PiecesOptimizeCommand = new DelegateCommand<object>(this.ExecutePiecesOptimize,
                this.CanExecutePiecesOptimize);
            // Import, export, settings and reset have no predicate, so they stay enabled.
            PiecesImportCSVCommand = new DelegateCommand<object>(this.ExecutePiecesImportCSV);
            PiecesExportCSVCommand = new DelegateCommand<object>(this.ExecutePiecesExportCSV);
            PiecesMoveUpCommand = new DelegateCommand<object>(this.ExecutePiecesMoveUp,
                this.CanExecutePiecesMoveUp);
            PiecesMoveDownCommand = new DelegateCommand<object>(this.ExecutePiecesMoveDown,
                this.CanExecutePiecesMoveDown);
            ResetColumnWidthsCommand = new DelegateCommand<object>(this.ExecuteResetColumnWidths);
            // The material change predicate always returns true, so this command is always
            // enabled.
            ChangeAllMaterials = new DelegateCommand<object>(this.ExecuteChangeAllMaterials, 
                this.CanExecutePieceMaterialChange);

            // Maps standard routed commands to list actions: Copy and Paste use the clipboard, New
            // adds, Delete removes, Properties edits and Replace duplicates; the custom command
            // starts optimization.
            CommandBindingCollection cbc = new CommandBindingCollection();
            cbc.Add(new CommandBinding(ApplicationCommands.Copy,
                    new ExecutedRoutedEventHandler(this.ApplicationCopyExecute),
                    new CanExecuteRoutedEventHandler(this.ApplicationCopyCanExecute)));
            cbc.Add(new CommandBinding(ApplicationCommands.Paste,
                    new ExecutedRoutedEventHandler(this.ApplicationPasteExecute),
                    new CanExecuteRoutedEventHandler(this.ApplicationPasteCanExecute)));
            cbc.Add(new CommandBinding(ApplicationCommands.New,
                    new ExecutedRoutedEventHandler(this.PieceAddExecute),
                    new CanExecuteRoutedEventHandler(this.PieceAddCanExecute)));
            cbc.Add(new CommandBinding(ApplicationCommands.Delete,
                    new ExecutedRoutedEventHandler(this.PieceRemoveExecute),
                    new CanExecuteRoutedEventHandler(this.PieceRemoveCanExecute)));
            cbc.Add(new CommandBinding(ApplicationCommands.Properties,
                    new ExecutedRoutedEventHandler(this.PieceEditExecute),
                    new CanExecuteRoutedEventHandler(this.PieceEditCanExecute)));
            cbc.Add(new CommandBinding(ApplicationCommands.Replace,
                    new ExecutedRoutedEventHandler(this.PieceDuplicateExecute),
                    new CanExecuteRoutedEventHandler(this.PieceDuplicateCanExecute)));
            cbc.Add(new CommandBinding(CustomApplicationCommands.InputPiecesOptimizeRoutedUICommand,
                    new ExecutedRoutedEventHandler(this.PiecesOptimizeExecute),
                    new CanExecuteRoutedEventHandler(this.PiecesOptimizedCanExecute)));

            // Assigned through the property once the collection is complete, so listeners receive
            // one notification with every binding in place.
            CommandBindings = cbc;

            #endregion
        }
        #endregion

        #region Methods

        #region CanExcutes

        /// <summary>
        /// The routed CanExecute handlers call the same predicates as the DelegateCommands, so
        /// shortcut keys and buttons are enabled under the same conditions.
        /// </summary>
        void PieceAddCanExecute(object sender, CanExecuteRoutedEventArgs e)
        {
            e.CanExecute = CanExecutePieceAdd(null);
        }
        void PieceEditCanExecute(object sender, CanExecuteRoutedEventArgs e)
        {
            e.CanExecute = CanExecutePieceEdit(null);
        }
        /// <summary>
        /// The bool passes as the object parameter, which the predicate ignores; only the model's
        /// piece count matters.
        /// </summary>
        void PiecesOptimizedCanExecute(object sender, CanExecuteRoutedEventArgs e)
        {
            e.CanExecute = CanExecutePiecesOptimize(true);
        }
        void PieceDuplicateCanExecute(object sender, CanExecuteRoutedEventArgs e)
        {
            e.CanExecute = CanExecutePieceDuplicate(null);
        }
        void PieceRemoveCanExecute(object sender, CanExecuteRoutedEventArgs e)
        {
            e.CanExecute = CanExecutePieceRemove(null);
        }
        void ApplicationCopyCanExecute(object sender, CanExecuteRoutedEventArgs e)
        {
            e.CanExecute = CanExecuteClipboardCopy(null);
        }
        void ApplicationPasteCanExecute(object sender, CanExecuteRoutedEventArgs e)
        {
            e.CanExecute = CanExecuteClipboardPaste(null);
        }

        /// <summary>
        /// Always true, so enabling never depends on the list contents.
        /// </summary>
        private bool CanExecutePieceMaterialChange(object parameter)
        {                       
            return true;
        }

        private bool CanExecuteClipboardPaste(object parameter)
        {
            return true;
        }
        /// <summary>
        /// Copy, remove, duplicate, edit and the moves all require a current SelectedPiece, though
        /// the actions themselves process every piece whose IsSelected flag is set.
        /// </summary>
        private bool CanExecuteClipboardCopy(object parameter)
        {
            if (SelectedPiece != null)
                return true;
            return false;
        }
        private bool CanExecutePieceRemove(object parameter)
        {
            if (SelectedPiece != null)
                return true;
            return false;
        }
        private bool CanExecutePieceDuplicate(object parameter)
        {
            if (SelectedPiece != null)
                return true;
            return false;
        }
        private bool CanExecutePieceEdit(object parameter)
        {
            if (SelectedPiece != null)
                return true;
            return false;
        }
        private bool CanExecutePieceAdd(object parameter)
        {                        
            return true;
        }
        /// <summary>
        /// Optimization is enabled only while the job has at least one piece; ExecuteUpdateTotals
        /// and the SelectedPiece setter re-query this.
        /// </summary>
        private bool CanExecutePiecesOptimize(object parameter)
        {
            if (_model.Pieces.Count > 0)
                return true;
            return false;
        }
        private bool CanExecutePiecesMoveUp(object parameter)
        {
            if (SelectedPiece != null)
                return true;
            return false;
        }
        private bool CanExecutePiecesMoveDown(object parameter)
        {
            if (SelectedPiece != null)
                return true;
            return false;
        }

        #endregion CanExcutes
        #region Executes

        /// <summary>
        /// Adds every piece returned by the clipboard helper to the end of the list. If the helper
        /// reports pieces or materials it could not match, it shows the missing-material dialog for
        /// them. Totals are always recalculated afterwards.
        /// </summary>
        void ExecutePasteSelect(object parameter)
        {
            Dictionary<string, string> _problemPieces;
            Dictionary<string, string> _problemMaterials;

            List<IPiece> newPieces = PieceClipboard.Paste_To_Input_Cells(out _problemPieces, out _problemMaterials);
            foreach (IPiece piece in newPieces)
            {
                Pieces.Add(piece);
            }
            // Either dictionary being non-empty is enough to open the dialog, for example zero
            // problem pieces and one unmatched material.
            if (_problemPieces.Count + _problemMaterials.Count > 0)
            {
                MissingMaterialMassChangerView MissingMaterialsWindow = new MissingMaterialMassChangerView();
                MissingMaterialsWindow.DataContext = new MissingMaterialMassChangerViewModel
                    (
                    _model,
                    _problemPieces,
                    _problemMaterials
                    );
                // The dialog result is not used; pasted pieces stay in the list whatever the user
                // chooses.
                bool? dialogResult = MissingMaterialsWindow.ShowDialog();
            }

            ExecuteUpdateTotals(null);
        }
        /// <summary>
        /// Copies the pieces whose IsSelected flag is set, in list order, rather than only
        /// SelectedPiece.
        /// </summary>
        void ExecuteCopySelect(object p)
        {
            List<IPiece> selected = new List<IPiece>();
            foreach (IPiece piece in Pieces)
            {
                if (!piece.IsSelected)
                    continue;
                selected.Add(piece);
            }
            PieceClipboard.Copy_From_Input_Cells(selected);
        }
        void ApplicationCopyExecute(object sender, ExecutedRoutedEventArgs e)
        {
            ExecuteCopySelect(null);
        }
        void ApplicationPasteExecute(object sender, ExecutedRoutedEventArgs e)
        {
            ExecutePasteSelect(null);
        }

        void PieceAddExecute(object sender, ExecutedRoutedEventArgs e)
        {
            ExecutePieceAdd(null);
        }
        void PieceEditExecute(object sender, ExecutedRoutedEventArgs e)
        {
            ExecutePieceEdit(null);
        }
        void PiecesOptimizeExecute(object sender, ExecutedRoutedEventArgs e)
        {
            ExecutePiecesOptimize(true);
        }
        void PieceRemoveExecute(object sender, ExecutedRoutedEventArgs e)
        {
            ExecutePieceRemove(null);
        }
        void PieceDuplicateExecute(object sender, ExecutedRoutedEventArgs e)
        {
            ExecutePieceDuplicate(null);
        }
        /// <summary>
        /// Restores fixed default widths through the property setters, so each value is saved in
        /// settings and raises its change notification; every default is at least 100, so the 50
        /// floor never applies.
        /// </summary>
        void ExecuteResetColumnWidths(object obj)
        {
            NameColumnWidth = 120;
            DimensionsColumnWidth = 100;
            EdgingColumnWidth = 100;
            MaterialColumnWidth = 120;
            NotesColumnWidth = 120;
            QuantityColumnWidth = 150;
            ReportTagsColumnWidth = 150;
        }
        /// <summary>
        /// Requests the options view opened on its optimizer tab; this class does not open it
        /// itself.
        /// </summary>
        void ExecuteOptimizerSettings(object obj)
        {
            _eventAgregator.GetEvent<ShowOptionsViewEvent>().Publish(OptionsTab.Optimizer);
        }
        /// <summary>
        /// Walks forward and moves each selected piece up one place. A selected piece at the top,
        /// or one right below another selected piece, stays put, so selected blocks keep their
        /// order and do not pass through each other. Example: selected at 2 and 3, i=2 moves to 1,
        /// which pushes the unselected piece to 2; then i=3 finds 2 unselected and moves to 2, so
        /// the block now sits at 1 and 2.
        /// </summary>
        void ExecutePiecesMoveUp(object obj)
        {
            for (int i = 0; i < Pieces.Count; i++)
            {
                IPiece piece = Pieces[i];
                if (!piece.IsSelected) continue;
                if (i == 0) continue;
                // Without this check a selected piece could swap with the selected piece above it,
                // reversing their order; with selections at 0 and 1 nothing moves.
                if (Pieces[i - 1].IsSelected) continue;
                Pieces.Move(i, i - 1);
            }
        }
        /// <summary>
        /// Mirror of ExecutePiecesMoveUp, walking from the end so that each piece moved down has
        /// already been passed. Example: selected at 4 and 5 in a list of 8, i=5 moves to 6, then
        /// i=4 sees an unselected piece at 5 and moves to 5.
        /// </summary>
        void ExecutePiecesMoveDown(object obj)
        {
            for (int i = Pieces.Count - 1; i >= 0; i--)
            {
                IPiece piece = Pieces[i];
                if (!piece.IsSelected) continue;
                // The last piece has nowhere to go, and the neighbour test keeps selected blocks
                // intact, as in the move-up case.
                if (i == Pieces.Count -1) continue;
                if (Pieces[i+1].IsSelected) continue;
                Pieces.Move(i, i + 1);
            }
        }
        /// <summary>
        /// Opens the bulk material dialog over the whole job modally; its result is not read.
        /// </summary>
        void ExecuteChangeAllMaterials(object p)
        {
            MaterialMassChangerViewModel MassChangerViewModel = new MaterialMassChangerViewModel(_model);
            MaterialMassChangerView MassChangerWindow = new MaterialMassChangerView();
                MassChangerWindow.DataContext = MassChangerViewModel;
                
                bool? dialogResult = MassChangerWindow.ShowDialog();
        }
        /// <summary>
        /// Import and export only publish events with a null payload; file handling happens in
        /// whatever subscribes.
        /// </summary>
        void ExecutePiecesImportCSV(object p)
        {
            _eventAgregator.GetEvent<ImportCSVEvent>().Publish(null);
        }
        void ExecutePiecesExportCSV(object p)
        {
            _eventAgregator.GetEvent<ExportCSVEvent>().Publish(null);
        }
        /// <summary>
        /// DelegateCommand entry point; the literal true binds to the bool overload, so it always
        /// asks to switch to the results tab.
        /// </summary>
        void ExecutePiecesOptimize(object p)
        {
            ExecutePiecesOptimize(true);
        }

        /// <summary>
        /// Before optimizing, asks the job for pieces whose materials cannot be found. If any are
        /// reported, the missing-material dialog runs and its DialogResult decides whether
        /// optimization goes ahead. A failing optimizer call is shown in a message box instead of
        /// being thrown. Afterwards, results are requested to be drawn, and when goToResultsWindow
        /// is true, main view tab 2 is requested.
        /// </summary>
        void ExecutePiecesOptimize(bool goToResultsWindow)
        {
            bool isDone = true;
            Dictionary<string, string> _missingPieces;
            Dictionary<string, string> _missingMaterials;

            // A false return means the out dictionaries hold the problem entries passed to the
            // dialog.
            if (!_model.CheckForMissingMaterials(out _missingPieces, out _missingMaterials))
            {
                MissingMaterialMassChangerView MissingMaterialsWindow = new MissingMaterialMassChangerView();
                MissingMaterialMassChangerViewModel mmcvm = new MissingMaterialMassChangerViewModel(
                    _model,
                    _missingPieces,
                    _missingMaterials
                    );
                MissingMaterialsWindow.DataContext = mmcvm;
                MissingMaterialsWindow.ShowDialog();
                // Until the dialog reports true, isDone stays false and nothing below runs, so the
                // optimizer never sees an unresolved job from here.
                isDone = mmcvm.DialogResult;
            }

            if (isDone)
            {
                try
                {
                    _optimize.Optimize_Input_Pieces();
                }
                catch (Exception exc)
                {
                    MessageBox.Show(Resources.ErrorOptimizing +
                        Environment.NewLine + Environment.NewLine + exc.Message,
                        Resources.ErrorOptimizing, MessageBoxButton.OK, MessageBoxImage.Error);
                }

                _eventAgregator.GetEvent<OptimizerDrawResultsEvent>().Publish(true);
                if (goToResultsWindow)
                    _eventAgregator.GetEvent<MainViewTabSetEvent>().Publish(2);

            }
        }
        /// <summary>
        /// Copies name, size, notes, sheet material and the four edge materials onto the new piece;
        /// UID and any other fields are not copied, so a prefilled piece keeps its own identity.
        /// </summary>
        void UpdatePieceValues(IPiece SelectedPiece, ref IPiece NewPiece)
        {
            NewPiece.Name = SelectedPiece.Name;
            NewPiece.Width = SelectedPiece.Width;
            NewPiece.Height = SelectedPiece.Height;
            NewPiece.MaterialUID = SelectedPiece.MaterialUID;
            NewPiece.Notes = SelectedPiece.Notes;
            NewPiece.EdgeLength1MaterialUID = SelectedPiece.EdgeLength1MaterialUID;
            NewPiece.EdgeLength2MaterialUID = SelectedPiece.EdgeLength2MaterialUID;
            NewPiece.EdgeWidth1MaterialUID = SelectedPiece.EdgeWidth1MaterialUID;
            NewPiece.EdgeWidth2MaterialUID = SelectedPiece.EdgeWidth2MaterialUID;
        }

        /// <summary>
        /// The selection is copied to a separate list first because adding to Pieces while
        /// enumerating it would throw. Each copy gets a new UID so it is not confused with its
        /// source. Copies are appended at the end of the list, in the same order as their sources.
        /// </summary>
        void ExecutePieceDuplicate(object p)
        {
            List<IPiece> _selectedPieces = new List<IPiece>();
            foreach (IPiece p1 in Pieces)
            {
                if (!p1.IsSelected)
                    continue;
                _selectedPieces.Add(p1);
            }
            
            foreach (IPiece ip in _selectedPieces)
            {
                IPiece NewPiece = (IPiece)ObjectMappingService.Clone(ip);
                NewPiece.UID = Piece.NewUID();
                Pieces.Add(NewPiece);
            }
            ExecuteUpdateTotals(null);
        }
        /// <summary>
        /// Removes every piece with IsSelected set, then selects the piece just above the first one
        /// removed. Example: of 8 pieces, 3 and 5 are selected, so selectMinIndex is 3, 6 remain,
        /// and index 2 is selected; if index 0 was removed, the clamp gives 0.
        /// </summary>
        void ExecutePieceRemove(object p)
        {
            // Starts at Count so that Math.Min picks the lowest selected index; with nothing
            // selected it stays at Count.
            int selectMinIndex = Pieces.Count;
            List<IPiece> pDelete = new List<IPiece>();
            foreach (IPiece p2 in Pieces)
            {
                if (!p2.IsSelected)
                    continue;
                pDelete.Add(p2);
                selectMinIndex = Math.Min(Pieces.IndexOf(p2), selectMinIndex);
            }

            // Confirmation is asked only when more than one piece would go; a single piece is
            // removed without asking.
            if (pDelete.Count > 1)
                if (MessageBox.Show(Resources.AreYouSureYouWantToDeleteTheSelecteditems,
                    Resources.DeleteItems, MessageBoxButton.YesNo) != MessageBoxResult.Yes)
                {
                    return;
                }

            // Removal runs over the collected list, not over Pieces, so the collection is not
            // changed while it is being enumerated.
            foreach (IPiece p1 in pDelete)
            {
                Pieces.Remove(p1);
            }
            int currentIndex = UsefulFunctions.EnsureNumberIsInRange(selectMinIndex - 1, 0, Pieces.Count - 1);
            // A selection is made only when the clamped index is below the current count.
            if (currentIndex < Pieces.Count)
                SelectedPiece = Pieces.ElementAt<IPiece>(currentIndex);
            // The setter notifies on every assignment, so this sends true and then false,
            // signalling the view once and leaving the stored flag false for the next deletion.
            this.KeyboardFocusOnList = true;
            this.KeyboardFocusOnList = false;

            ExecuteUpdateTotals(null);
        }
        /// <summary>
        /// Edits a clone of SelectedPiece in a modal dialog, and only calls
        /// ObjectMappingService.Update with the clone and the list's piece when the dialog reports
        /// IsSaved, so the list keeps the same object instance.
        /// </summary>
        void ExecutePieceEdit(object p)
        {
            if (SelectedPiece != null)
            {
                PieceViewModel pvm = new PieceViewModel((IPiece)ObjectMappingService.Clone(SelectedPiece));
                PieceView pv = new PieceView();
                pv.DataContext = pvm;
                bool? dialogResult = pv.ShowDialog();


                if (pvm.IsSaved)
                    ObjectMappingService.Update(pvm.Piece, SelectedPiece);
            }

            ExecuteUpdateTotals(null);
        }
        /// <summary>
        /// Builds a new piece with a fresh UID, prefilled from the selected piece or, if none is
        /// selected, from the last piece. It then sets the sheet material and shows the edit
        /// dialog. The piece joins the job and becomes selected only if saved.
        /// </summary>
        void ExecutePieceAdd(object p)
        {
            IPiece _piecetoAdd = new Piece();
            _piecetoAdd.UID = Piece.NewUID();
            if (_model.Pieces.Count > 0)
            {
                IPiece _pieceToCopy = (SelectedPiece != null ? SelectedPiece : _model.Pieces.Last());

                UpdatePieceValues(_pieceToCopy, ref _piecetoAdd);
            }
            // With no sheet materials yet, the helper is asked for a default one; a null result
            // cancels the add with a message, before any dialog opens.
            if (SheetMaterials.Current.Count == 0)
            {
                ISheetMaterial _defaultSheetMterial = 
                    CommonInputPieceMethods.Instance.PieceSheetMaterialCheckForSheetMaterials();
                if (_defaultSheetMterial == null)
                {
                    MessageBox.Show(Resources.YouNeedToHaveAtLeastOneSheetMaterailBeforeYouCanAddAPiece);
                    return;
                }
                _piecetoAdd.MaterialUID = _defaultSheetMterial.UID;
            }
            // With exactly one sheet material, that material overrides whatever was copied from
            // the source piece, so the new piece cannot start with a different material.
            if (SheetMaterials.Current.Count == 1)
            {
                _piecetoAdd.MaterialUID = SheetMaterials.Current.First().Value.UID;
            }

            PieceViewModel pvm = new PieceViewModel(_piecetoAdd);
            PieceView pv = new PieceView();
            pv.DataContext = pvm;
            bool? dialogResult = pv.ShowDialog();

            if (pvm.IsSaved)
            {
                // Added through _model.Pieces, the same collection the view shows through Pieces.
                _model.Pieces.Add(pvm.Piece);
                SelectedPiece = pvm.Piece;
            }
            ExecuteUpdateTotals(null);
        }
        /// <summary>
        /// Has the job recompute its totals, then raises PropertyChanged for the three total
        /// properties that read them. Because the optimize predicate depends on the piece count,
        /// that command is re-queried here and UpdateOptimizedCommandEvent is published so other
        /// views can refresh their own copies.
        /// </summary>
        void ExecuteUpdateTotals(object p)
        {
            _model.UpdateTotals();
            OnPropertyChanged("TotalInputSQM");
            OnPropertyChanged("TotalEdging");
            OnPropertyChanged("TotalNumberOfInputPieces");

            PiecesOptimizeCommand.RaiseCanExecuteChanged();
            _eventAgregator.GetEvent<UpdateOptimizedCommandEvent>().Publish(null);
            ChangeAllMaterials.RaiseCanExecuteChanged();
        }
        #endregion Executes
        #endregion Methods

        #region Properties
        #region Published
        /// <summary>
        /// The totals read the job's cached values, so they are current only after
        /// ExecuteUpdateTotals has called _model.UpdateTotals.
        /// </summary>
        public int TotalNumberOfInputPieces { get { return _model.GetTotalNoPieces; } }
        public double TotalInputSQM { get { return _model.GetTotalSqm; } }
        public double TotalEdging { get { return _model.GetTotalEdging; } }
        /// <summary>
        /// The equality check stops repeated assignments of the same piece from raising
        /// notifications. A real change re-queries every command whose predicate reads
        /// SelectedPiece and publishes UpdateOptimizedCommandEvent.
        /// </summary>
        public IPiece SelectedPiece
        {
            get { return _selectedPiece; }
            set
            {
                if (_selectedPiece == value) return;
                _selectedPiece = value;
                OnPropertyChanged("SelectedPiece");
                PieceRemoveCommand.RaiseCanExecuteChanged();
                PieceEditCommand.RaiseCanExecuteChanged();
                ClipboardCopyCommand.RaiseCanExecuteChanged();
                PieceDuplicateCommand.RaiseCanExecuteChanged();
                PiecesOptimizeCommand.RaiseCanExecuteChanged();
                PiecesMoveUpCommand.RaiseCanExecuteChanged();
                PiecesMoveDownCommand.RaiseCanExecuteChanged();
                _eventAgregator.GetEvent<UpdateOptimizedCommandEvent>().Publish(null);
            }
        }
        /// <summary>
        /// Returns the job's own collection, so moves, adds and removes here change the job
        /// directly, and the view sees them through the collection's change notifications.
        /// </summary>
        public ObservableCollection<IPiece> Pieces { get { return _model.Pieces; } }

        #endregion Published
        #endregion
    }
}
