/*
 * Backs a modal dialog that edits the render settings for screen and print layout drawings: line
 * and fill colours held as text, whole-number line thicknesses, and on/off display flags. The
 * constructor copies every value from the injected render settings into local bindable properties.
 * The user therefore edits a working copy, and the stored settings stay untouched until confirm.
 * Colour commands open a picker seeded from the current text and write the chosen colour back. The
 * reset command, after a yes/no prompt, overwrites the working copy with fixed defaults. Confirm
 * compares the copy with the store; only when something differs does it write everything back and
 * raise the change notification, and then it closes either way.
 */
using System.Windows.Media;
using LorlaLia.Dialog;
using LorlaLia.Dialog.Interfaces;
using LorlaLia.Infrastructure.OptimizationRenderSettings.Interfaces;
using LorlaLia.InfraStructure.Xaml;
using LorlaLia.Interfaces.Jobs;
using LorlaLia.Languages.Properties;
using LorlaLia.Presentation.Settings.Colour;
using LorlaLia.Services.Interfaces;
using LorlaLia.Settings.Interfaces.Entity;
using Microsoft.Practices.Prism.Commands;

namespace LorlaLia.Presentation.Settings
{
    /// <summary>
    /// Holds one backing field and one bindable property per setting. Each setter ignores a value
    /// equal to the current one and otherwise raises a property change through the base class, so
    /// bound controls refresh only on real changes.
    /// </summary>
    public class OptimizationSettingsLineSelectorViewModel : DialogViewModelBase
    {
        /// <summary>
        /// Asks the yes/no question before a reset. The reset itself is handed to it as a callback
        /// rather than run here.
        /// </summary>
        readonly IPromptDialog _promptDialog;
        /// <summary>
        /// Raised at most once per confirm: only when the change check finds a difference, and only
        /// after the new values have been written to the store.
        /// </summary>
        readonly IOptimizationSettingsChangedNotification _optimizationSettingsChangedNotification;
        /// <summary>
        /// The persistent render settings. They are read in the constructor to seed the working
        /// copy and read again on confirm to detect changes. They are written only by
        /// SetDrawingSettings.
        /// </summary>
        readonly ISettingsOptimizationRender _settingsOptimizationRender;

        /// <summary>
        /// Colour fields hold text that ChangeColour parses with ColourFromHex and rebuilds with
        /// HexFromColour. They are null until the constructor assigns them.
        /// </summary>
        string _drawingScreenLineColourSheet;
        string _drawingScreenLineColourPiece;
        string _drawingScreenFillColourSheet;
        string _drawingScreenFillColourPiece;
        /// <summary>
        /// Thickness fields are plain integers with no range check in this class. Whatever the
        /// bound control or the reset supplies is kept and saved as is.
        /// </summary>
        int _drawingScreenLineThicknessSheet;
        int _drawingScreenLineThicknessPiece;
        int _drawingScreenLineThicknessEdging;
        int _drawingScreenLineThicknessCut;
        int _drawingPrintLineThicknessCut;
        string _drawingPrintLineColourSheet;
        string _drawingPrintLineColourPiece;
        string _drawingPrintFillColourSheet;
        string _drawingPrintFillColourPiece;
        string _drawingScreenLineColourEdging;
        string _drawingScreenLineColourGrooving;
        string _drawingScreenLineColourHoles;
        string _drawingPrintLineColourEdging;
        string _drawingPrintLineColourGrooving;
        string _drawingPrintLineColourHoles;
        string _drawingScreenLineColourCut;
        string _drawingPrintLineColourCut;
        int _drawingPrintLineThicknessSheet;
        int _drawingPrintLineThicknessPiece;
        int _drawingPrintLineThicknessEdging;
        /// <summary>
        /// Display flags. The label flags here are loaded and saved like every other setting, but
        /// ResetOptimisationSettings leaves them alone.
        /// </summary>
        bool _drawingScreenDisplayLabelPiece;
        bool _drawingScreenDisplayLabelPieceDimensionTop;
        bool _drawingScreenDisplayLabelPieceDimensionSide;
        bool _drawingScreenDisplayLabelSheetDimensionSide;
        bool _drawingScreenDisplayLabelSheetDimensionTop;
        bool _drawingPrintDisplayLabelPiece;
        bool _drawingPrintDisplayLabelPieceDimensionTop;
        bool _drawingPrintDisplayLabelSheetDimensionSide;
        bool _drawingPrintDisplayLabelSheetDimensionTop;
        bool _drawingPrintDisplayLabelPieceDimensionSide;
        bool _drawingScreenDisplayCutLines;
        bool _drawingScreenDisplayGrooveLines;
        bool _drawingScreenDisplayHoles;
        bool _drawingPrintDisplayCutLines;
        bool _drawingPrintDisplayGrooveLines;
        bool _drawingPrintDisplayHoles;

        /// <summary>
        /// Asks for confirmation and then restores fixed default values in the working copy only.
        /// The store changes only if the user later confirms.
        /// </summary>
        public DelegateCommand<object> ResetOptimizationSettingsCommand { get; private set; }
        /// <summary>
        /// Confirm. It saves and notifies when something differs from the store, then closes with
        /// OK.
        /// </summary>
        public DelegateCommand<object> SelectCommand { get; private set; }
        /// <summary>
        /// Closes without writing anything, so edits made to the working copy never reach the
        /// store.
        /// </summary>
        public DelegateCommand<object> CancelCommand { get; private set; }

        /// <summary>
        /// Each Change...Command opens the colour picker for exactly one colour property. All of
        /// them share ChangeColour, so they differ only in which property they read and write.
        /// </summary>
        public DelegateCommand<object> ChangeDrawingScreenLineColourSheetCommand { get; private set; }

        public DelegateCommand<object> ChangeDrawingScreenLineColourPieceCommand { get; private set; }

        public DelegateCommand<object> ChangeDrawingScreenFillColourSheetCommand { get; private set; }

        public DelegateCommand<object> ChangeDrawingScreenFillColourPieceCommand { get; private set; }

        public DelegateCommand<object> ChangeDrawingPrintLineColourSheetCommand { get; private set; }

        public DelegateCommand<object> ChangeDrawingPrintLineColourPieceCommand { get; private set; }

        public DelegateCommand<object> ChangeDrawingPrintFillColourSheetCommand { get; private set; }
        
        public DelegateCommand<object> ChangeDrawingPrintFillColourPieceCommand { get; private set; }

        public DelegateCommand<object> ChangeDrawingScreenLineColourEdgingCommand { get; private set; }

        public DelegateCommand<object> ChangeDrawingScreenLineColourGroovingCommand { get; private set; }

        public DelegateCommand<object> ChangeDrawingScreenLineColourHolesCommand { get; private set; }

        public DelegateCommand<object> ChangeDrawingPrintLineColourGroovingCommand { get; private set; }    

        public DelegateCommand<object> ChangeDrawingPrintLineColourHolesCommand { get; private set; }

        public DelegateCommand<object> ChangeDrawingScreenLineColourCutCommand { get; private set; }

        public DelegateCommand<object> ChangeDrawingPrintLineColourEdgingCommand { get; private set; }

        public DelegateCommand<object> ChangeDrawingPrintLineColourCutCommand { get; private set; }


        /// <summary>
        /// Builds all commands first, then seeds every property through its setter, so each
        /// non-default value raises a property change during construction. The order of the
        /// assignments does not matter because no setter reads another property.
        /// </summary>
        public OptimizationSettingsLineSelectorViewModel(ISettingsMiscWrapper settingsMiscWrapper, IPromptDialog promptDialog, IOptimizationSettingsChangedNotification optimizationSettingsChangedNotification, ISettingsOptimizationRender settingsOptimizationRender)
        {
            _promptDialog = promptDialog;
            _optimizationSettingsChangedNotification = optimizationSettingsChangedNotification;
            _settingsOptimizationRender = settingsOptimizationRender;

            // Every can-execute lambda returns true and ignores its argument, so controls bound to
            // these commands stay enabled.
            SelectCommand = new DelegateCommand<object>(DoSelection,(cancel) => true);
            CancelCommand = new DelegateCommand<object>(DoCancel, (cancel) => true);
            ResetOptimizationSettingsCommand = new DelegateCommand<object>(DoResetOptimizationSettings, (cancel) => true );

            // Each colour command is wired to its own handler, which is a thin wrapper around
            // ChangeColour.
            ChangeDrawingScreenLineColourEdgingCommand = new DelegateCommand<object>(ChangeDrawingScreenLineColourEdging, (cancel) => true );
            ChangeDrawingScreenLineColourGroovingCommand = new DelegateCommand<object>(ChangeDrawingScreenLineColourGrooving, (cancel) => true);
            ChangeDrawingScreenLineColourHolesCommand = new DelegateCommand<object>(ChangeDrawingScreenLineColourHoles, (cancel) => true);
            ChangeDrawingPrintLineColourGroovingCommand = new DelegateCommand<object>(ChangeDrawingPrintLineColourGrooving, (cancel) => true);
            ChangeDrawingPrintLineColourHolesCommand = new DelegateCommand<object>(ChangeDrawingPrintLineColourHoles, (cancel) => true);
            ChangeDrawingScreenLineColourCutCommand = new DelegateCommand<object>(ChangeDrawingScreenLineColourCut, (cancel) => true);
            ChangeDrawingPrintLineColourEdgingCommand = new DelegateCommand<object>(ChangeDrawingPrintLineColourEdging, (cancel) => true);
            ChangeDrawingPrintLineColourCutCommand = new DelegateCommand<object>(ChangeDrawingPrintLineColourCut, (cancel) => true);
            ChangeDrawingScreenLineColourSheetCommand = new DelegateCommand<object>(ChangeDrawingScreenLineColourSheet, (cancel) => true);
            ChangeDrawingScreenLineColourPieceCommand = new DelegateCommand<object>(ChangeDrawingScreenLineColourPiece, (cancel) => true);
            ChangeDrawingScreenFillColourSheetCommand = new DelegateCommand<object>(ChangeDrawingScreenFillColourSheet, (cancel) => true);
            ChangeDrawingScreenFillColourPieceCommand = new DelegateCommand<object>(ChangeDrawingScreenFillColourPiece, (cancel) => true);
            ChangeDrawingPrintLineColourSheetCommand = new DelegateCommand<object>(ChangeDrawingPrintLineColourSheet, (cancel) => true);
            ChangeDrawingPrintLineColourPieceCommand = new DelegateCommand<object>(ChangeDrawingPrintLineColourPiece, (cancel) => true);
            ChangeDrawingPrintFillColourSheetCommand = new DelegateCommand<object>(ChangeDrawingPrintFillColourSheet, (cancel) => true);
            ChangeDrawingPrintFillColourPieceCommand = new DelegateCommand<object>(ChangeDrawingPrintFillColourPiece, (cancel) => true);

            // Copies the stored values into the working copy. The confirm check later compares
            // against the store, not against these starting values. The two agree as long as
            // nothing else writes the store while the dialog is open.
            DrawingScreenLineColourSheet = _settingsOptimizationRender.DrawingScreenLineColourSheet;
            DrawingScreenLineColourPiece = _settingsOptimizationRender.DrawingScreenLineColourPiece;
            DrawingScreenFillColourSheet = _settingsOptimizationRender.DrawingScreenFillColourSheet;
            DrawingScreenFillColourPiece = _settingsOptimizationRender.DrawingScreenFillColourPiece;
            DrawingScreenLineThicknessSheet = _settingsOptimizationRender.DrawingScreenLineThicknessSheet;
            DrawingScreenLineThicknessPiece = _settingsOptimizationRender.DrawingScreenLineThicknessPiece;
            DrawingScreenLineThicknessEdging = _settingsOptimizationRender.DrawingScreenLineThicknessEdging;
            DrawingScreenLineThicknessCut = _settingsOptimizationRender.DrawingScreenLineThicknessCut;
            DrawingPrintLineThicknessCut = _settingsOptimizationRender.DrawingPrintLineThicknessCut;
            DrawingPrintLineColourSheet = _settingsOptimizationRender.DrawingPrintLineColourSheet;
            DrawingPrintLineColourPiece = _settingsOptimizationRender.DrawingPrintLineColourPiece;
            DrawingPrintFillColourSheet = _settingsOptimizationRender.DrawingPrintFillColourSheet;
            DrawingPrintFillColourPiece = _settingsOptimizationRender.DrawingPrintFillColourPiece;
            DrawingScreenLineColourEdging = _settingsOptimizationRender.DrawingScreenLineColourEdging;
            DrawingScreenLineColourGrooving = _settingsOptimizationRender.DrawingScreenLineColourGrooving;
            DrawingScreenLineColourHoles = _settingsOptimizationRender.DrawingScreenLineColourHoles;
            DrawingPrintLineColourEdging = _settingsOptimizationRender.DrawingPrintLineColourEdging;
            DrawingPrintLineColourGrooving = _settingsOptimizationRender.DrawingPrintLineColourGrooving;
            DrawingPrintLineColourHoles = _settingsOptimizationRender.DrawingPrintLineColourHoles;
            DrawingScreenLineColourCut = _settingsOptimizationRender.DrawingScreenLineColourCut;
            DrawingPrintLineColourCut = _settingsOptimizationRender.DrawingPrintLineColourCut;
            DrawingPrintLineThicknessSheet = _settingsOptimizationRender.DrawingPrintLineThicknessSheet;
            DrawingPrintLineThicknessPiece = _settingsOptimizationRender.DrawingPrintLineThicknessPiece;
            DrawingPrintLineThicknessEdging = _settingsOptimizationRender.DrawingPrintLineThicknessEdging;
            // Label and display flags follow the colours and thicknesses. The setters are
            // independent, so this order carries no meaning.
            DrawingPrintDisplayLabelSheetDimensionSide = _settingsOptimizationRender.DrawingPrintDisplayLabelSheetDimensionSide;
            DrawingPrintDisplayLabelPieceDimensionSide = _settingsOptimizationRender.DrawingPrintDisplayLabelPieceDimensionSide;
            DrawingPrintDisplayLabelPieceDimensionTop = _settingsOptimizationRender.DrawingPrintDisplayLabelPieceDimensionTop;
            DrawingPrintDisplayLabelSheetDimensionTop = _settingsOptimizationRender.DrawingPrintDisplayLabelSheetDimensionTop;
            DrawingPrintDisplayLabelPiece = _settingsOptimizationRender.DrawingPrintDisplayLabelPiece;
            DrawingPrintDisplayCutLines = _settingsOptimizationRender.DrawingPrintDisplayCutLines;
            DrawingPrintDisplayGrooveLines = _settingsOptimizationRender.DrawingPrintDisplayGrooveLines;
            DrawingPrintDisplayHoles = _settingsOptimizationRender.DrawingPrintDisplayHoles;
            DrawingScreenDisplayLabelSheetDimensionSide = _settingsOptimizationRender.DrawingScreenDisplayLabelSheetDimensionSide;
            DrawingScreenDisplayLabelPieceDimensionSide = _settingsOptimizationRender.DrawingScreenDisplayLabelPieceDimensionSide;
            DrawingScreenDisplayLabelPieceDimensionTop = _settingsOptimizationRender.DrawingScreenDisplayLabelPieceDimensionTop;
            DrawingScreenDisplayLabelSheetDimensionTop = _settingsOptimizationRender.DrawingScreenDisplayLabelSheetDimensionTop;
            DrawingScreenDisplayLabelPiece = _settingsOptimizationRender.DrawingScreenDisplayLabelPiece;
            DrawingScreenDisplayCutLines = _settingsOptimizationRender.DrawingScreenDisplayCutLines;
            DrawingScreenDisplayGrooveLines = _settingsOptimizationRender.DrawingScreenDisplayGrooveLines;
            DrawingScreenDisplayHoles = _settingsOptimizationRender.DrawingScreenDisplayHoles;
        }

        /// <summary>
        /// The command parameter is ignored.
        /// </summary>
        void DoResetOptimizationSettings(object tag)
        {
            // Passes an empty title and ResetOptimisationSettings as the callback, so no value
            // changes unless the prompt invokes it.
            _promptDialog.PromptYesNo(Resources.AreYouSureYouWantToRestoreDefaultValues, "", ResetOptimisationSettings );
        }

        /// <summary>
        /// Writes defaults through the property setters, so bound controls refresh at once while
        /// the store stays unchanged. Cancelling after a reset keeps the stored values the dialog
        /// opened with.
        /// </summary>
        void ResetOptimisationSettings()
        {
            {
                // Brush defaults are turned into text with ToString, which for a WPF
                // SolidColorBrush gives the hex form of its colour including the alpha byte. These
                // strings are therefore longer than the six-digit literals used further down.
                DrawingScreenLineColourSheet = Brushes.Black.ToString();
                DrawingScreenLineColourPiece = Brushes.Black.ToString();
                // Literal hex defaults carry no alpha part. The text is stored exactly as written;
                // within this class only ChangeColour parses it.
                DrawingScreenFillColourSheet = "#A778A9";
                DrawingScreenFillColourPiece = Brushes.White.ToString();
                // All four screen thicknesses default to 6.
                DrawingScreenLineThicknessSheet = 6;
                DrawingScreenLineThicknessPiece = 6;
                DrawingScreenLineThicknessEdging = 6;
                DrawingScreenLineThicknessCut = 6;
                // Print thicknesses default to 1, except the print piece line below, which
                // defaults to 3.
                DrawingPrintLineThicknessCut= 1;
                DrawingPrintLineColourSheet = Brushes.Black.ToString();
                DrawingPrintLineColourPiece = Brushes.Black.ToString();
                DrawingPrintFillColourSheet = Brushes.White.ToString();
                DrawingPrintFillColourPiece = Brushes.White.ToString();
                DrawingScreenLineColourEdging = Brushes.Black.ToString();
                DrawingPrintLineColourEdging = Brushes.Black.ToString();
                // The screen cut line takes the same literal as the screen sheet fill above.
                // Grooving and holes on screen get their own literals, while every print line
                // colour resets to the black brush.
                DrawingScreenLineColourCut = "#A778A9";
                DrawingScreenLineColourGrooving = "#008000";
                DrawingScreenLineColourHoles = "#FF0000";
                DrawingPrintLineColourHoles = Brushes.Black.ToString();
                DrawingPrintLineColourGrooving = Brushes.Black.ToString();
                DrawingPrintLineColourCut = Brushes.Black.ToString();
                DrawingPrintLineThicknessSheet = 1;
                DrawingPrintLineThicknessPiece = 3;
                DrawingPrintLineThicknessEdging = 1;
                // Only the cut, groove and hole display flags are reset, all to true. The label
                // flags keep whatever the dialog currently shows.
                DrawingScreenDisplayCutLines= true;
                DrawingPrintDisplayCutLines = true;
                DrawingPrintDisplayGrooveLines = true;
                DrawingPrintDisplayHoles = true;
                DrawingScreenDisplayHoles = true;
                DrawingScreenDisplayGrooveLines = true;
            }
        }

        /// <summary>
        /// Returns true at the first property whose working value differs from the stored one and
        /// skips the remaining checks. The order of the checks therefore does not affect the
        /// result.
        /// </summary>
        bool IsDrawingSettingsChanged()
        {
            // Colour strings are compared with ==, which compares text ordinally. The same colour
            // spelled differently, for example with or without an alpha byte or in another letter
            // case, counts as a change.
            if (DrawingScreenLineColourSheet != _settingsOptimizationRender.DrawingScreenLineColourSheet) return true;
            if (DrawingScreenLineColourPiece != _settingsOptimizationRender.DrawingScreenLineColourPiece) return true;
            if (DrawingScreenFillColourSheet != _settingsOptimizationRender.DrawingScreenFillColourSheet) return true;
            if (DrawingScreenFillColourPiece != _settingsOptimizationRender.DrawingScreenFillColourPiece) return true;
            // Thicknesses and flags compare by value, so any different integer or flipped flag
            // triggers a save.
            if (DrawingScreenLineThicknessSheet != _settingsOptimizationRender.DrawingScreenLineThicknessSheet) return true;
            if (DrawingScreenLineThicknessPiece != _settingsOptimizationRender.DrawingScreenLineThicknessPiece) return true;
            if (DrawingScreenLineThicknessEdging != _settingsOptimizationRender.DrawingScreenLineThicknessEdging) return true;
            if (DrawingScreenLineThicknessCut != _settingsOptimizationRender.DrawingScreenLineThicknessCut) return true;
            if (DrawingPrintLineThicknessCut!= _settingsOptimizationRender.DrawingPrintLineThicknessCut) return true;
            if (DrawingPrintLineColourSheet != _settingsOptimizationRender.DrawingPrintLineColourSheet) return true;
            if (DrawingPrintLineColourPiece != _settingsOptimizationRender.DrawingPrintLineColourPiece) return true;
            if (DrawingPrintFillColourSheet != _settingsOptimizationRender.DrawingPrintFillColourSheet) return true;
            if (DrawingPrintFillColourPiece != _settingsOptimizationRender.DrawingPrintFillColourPiece) return true;
            if (DrawingScreenLineColourEdging != _settingsOptimizationRender.DrawingScreenLineColourEdging) return true;
            if (DrawingScreenLineColourGrooving != _settingsOptimizationRender.DrawingScreenLineColourGrooving) return true;
            if (DrawingScreenLineColourHoles != _settingsOptimizationRender.DrawingScreenLineColourHoles) return true;
            if (DrawingPrintLineColourEdging != _settingsOptimizationRender.DrawingPrintLineColourEdging) return true;
            if (DrawingPrintLineColourGrooving != _settingsOptimizationRender.DrawingPrintLineColourGrooving) return true;
            if (DrawingPrintLineColourHoles != _settingsOptimizationRender.DrawingPrintLineColourHoles) return true;
            if (DrawingScreenLineColourCut != _settingsOptimizationRender.DrawingScreenLineColourCut) return true;
            if (DrawingPrintLineColourCut != _settingsOptimizationRender.DrawingPrintLineColourCut) return true;
            if (DrawingPrintLineThicknessSheet != _settingsOptimizationRender.DrawingPrintLineThicknessSheet) return true;
            if (DrawingPrintLineThicknessPiece != _settingsOptimizationRender.DrawingPrintLineThicknessPiece) return true;
            if (DrawingScreenDisplayCutLines != _settingsOptimizationRender.DrawingScreenDisplayCutLines) return true;
            if (DrawingPrintDisplayCutLines != _settingsOptimizationRender.DrawingPrintDisplayCutLines) return true;
            if (DrawingScreenDisplayGrooveLines != _settingsOptimizationRender.DrawingScreenDisplayGrooveLines) return true;
            if (DrawingPrintDisplayGrooveLines != _settingsOptimizationRender.DrawingPrintDisplayGrooveLines) return true;
            if (DrawingScreenDisplayHoles != _settingsOptimizationRender.DrawingScreenDisplayHoles) return true;
            if (DrawingPrintDisplayHoles != _settingsOptimizationRender.DrawingPrintDisplayHoles) return true;
            if (DrawingPrintLineThicknessEdging != _settingsOptimizationRender.DrawingPrintLineThicknessEdging) return true;
            if (DrawingScreenDisplayLabelPiece != _settingsOptimizationRender.DrawingScreenDisplayLabelPiece) return true;
            if (DrawingScreenDisplayLabelPieceDimensionTop != _settingsOptimizationRender.DrawingScreenDisplayLabelPieceDimensionTop) return true;
            if (DrawingScreenDisplayLabelPieceDimensionSide != _settingsOptimizationRender.DrawingScreenDisplayLabelPieceDimensionSide) return true;
            if (DrawingScreenDisplayLabelSheetDimensionSide != _settingsOptimizationRender.DrawingScreenDisplayLabelSheetDimensionSide) return true;
            if (DrawingScreenDisplayLabelSheetDimensionTop != _settingsOptimizationRender.DrawingScreenDisplayLabelSheetDimensionTop) return true;
            if (DrawingPrintDisplayLabelPiece != _settingsOptimizationRender.DrawingPrintDisplayLabelPiece) return true;
            if (DrawingPrintDisplayLabelPieceDimensionTop != _settingsOptimizationRender.DrawingPrintDisplayLabelPieceDimensionTop) return true;
            if (DrawingPrintDisplayLabelPieceDimensionSide != _settingsOptimizationRender.DrawingPrintDisplayLabelPieceDimensionSide) return true;
            if (DrawingPrintDisplayLabelSheetDimensionSide != _settingsOptimizationRender.DrawingPrintDisplayLabelSheetDimensionSide) return true;
            if (DrawingPrintDisplayLabelSheetDimensionTop != _settingsOptimizationRender.DrawingPrintDisplayLabelSheetDimensionTop) return true;
            // Reached only when every compared value matches. Confirming without edits therefore
            // skips both the save and the notification.
            return false;

        }
        /// <summary>
        /// The command parameter is ignored.
        /// </summary>
        void DoSelection(object tag)
        {
            // The store is written before Notify so that any listener reading the settings in
            // response sees the new values.
            if (IsDrawingSettingsChanged())
            {
                // Writes every property back, not only the ones found to differ.
                SetDrawingSettings();
                _optimizationSettingsChangedNotification.Notify();
            }
            
            // Runs in both branches, so confirm always closes the dialog with OK whether or not
            // anything was saved.
            DialogOk();
        }

        /// <summary>
        /// Copies the whole working copy into the store in one pass, including the label flags.
        /// Each assignment is an independent set on the store, so their order does not matter here.
        /// </summary>
        void SetDrawingSettings()
        {
            // Colours are written back as the exact text held in the working copy, with no
            // reformatting.
            _settingsOptimizationRender.DrawingScreenLineColourSheet = DrawingScreenLineColourSheet;
            _settingsOptimizationRender.DrawingScreenLineColourPiece = DrawingScreenLineColourPiece;
            _settingsOptimizationRender.DrawingScreenFillColourSheet = DrawingScreenFillColourSheet;
            _settingsOptimizationRender.DrawingScreenFillColourPiece = DrawingScreenFillColourPiece;
            _settingsOptimizationRender.DrawingScreenLineThicknessSheet = DrawingScreenLineThicknessSheet;
            _settingsOptimizationRender.DrawingScreenLineThicknessPiece = DrawingScreenLineThicknessPiece;
            _settingsOptimizationRender.DrawingScreenLineThicknessEdging = DrawingScreenLineThicknessEdging;
            _settingsOptimizationRender.DrawingScreenLineThicknessCut = DrawingScreenLineThicknessCut;
            _settingsOptimizationRender.DrawingPrintLineThicknessCut = DrawingPrintLineThicknessCut;
            _settingsOptimizationRender.DrawingPrintLineColourSheet = DrawingPrintLineColourSheet;
            _settingsOptimizationRender.DrawingPrintLineColourPiece = DrawingPrintLineColourPiece;
            _settingsOptimizationRender.DrawingPrintFillColourSheet = DrawingPrintFillColourSheet;
            _settingsOptimizationRender.DrawingPrintFillColourPiece = DrawingPrintFillColourPiece;
            _settingsOptimizationRender.DrawingScreenLineColourEdging = DrawingScreenLineColourEdging;
            _settingsOptimizationRender.DrawingScreenLineColourGrooving = DrawingScreenLineColourGrooving;
            _settingsOptimizationRender.DrawingScreenLineColourHoles = DrawingScreenLineColourHoles;
            _settingsOptimizationRender.DrawingPrintLineColourEdging = DrawingPrintLineColourEdging;
            _settingsOptimizationRender.DrawingPrintLineColourHoles = DrawingPrintLineColourHoles;
            _settingsOptimizationRender.DrawingPrintLineColourGrooving = DrawingPrintLineColourGrooving;
            _settingsOptimizationRender.DrawingScreenLineColourCut = DrawingScreenLineColourCut;
            _settingsOptimizationRender.DrawingPrintLineColourCut = DrawingPrintLineColourCut;
            // Print display flags are written next, then the remaining print thicknesses.
            _settingsOptimizationRender.DrawingPrintDisplayCutLines = DrawingPrintDisplayCutLines;
            _settingsOptimizationRender.DrawingPrintDisplayGrooveLines = DrawingPrintDisplayGrooveLines;
            _settingsOptimizationRender.DrawingPrintDisplayHoles = DrawingPrintDisplayHoles;
            _settingsOptimizationRender.DrawingPrintDisplayLabelSheetDimensionSide = DrawingPrintDisplayLabelSheetDimensionSide;
            _settingsOptimizationRender.DrawingPrintDisplayLabelPieceDimensionSide = DrawingPrintDisplayLabelPieceDimensionSide;
            _settingsOptimizationRender.DrawingPrintDisplayLabelPieceDimensionTop = DrawingPrintDisplayLabelPieceDimensionTop;
            _settingsOptimizationRender.DrawingPrintDisplayLabelSheetDimensionTop = DrawingPrintDisplayLabelSheetDimensionTop;
            _settingsOptimizationRender.DrawingPrintDisplayLabelPiece = DrawingPrintDisplayLabelPiece;
            _settingsOptimizationRender.DrawingPrintLineThicknessSheet = DrawingPrintLineThicknessSheet;
            _settingsOptimizationRender.DrawingPrintLineThicknessPiece = DrawingPrintLineThicknessPiece;
            _settingsOptimizationRender.DrawingPrintLineThicknessEdging = DrawingPrintLineThicknessEdging;
            // The screen label and display flags come last.
            _settingsOptimizationRender.DrawingScreenDisplayLabelSheetDimensionSide = DrawingScreenDisplayLabelSheetDimensionSide;
            _settingsOptimizationRender.DrawingScreenDisplayLabelPieceDimensionSide = DrawingScreenDisplayLabelPieceDimensionSide;
            _settingsOptimizationRender.DrawingScreenDisplayLabelPieceDimensionTop = DrawingScreenDisplayLabelPieceDimensionTop;
            _settingsOptimizationRender.DrawingScreenDisplayLabelSheetDimensionTop = DrawingScreenDisplayLabelSheetDimensionTop;
            _settingsOptimizationRender.DrawingScreenDisplayLabelPiece = DrawingScreenDisplayLabelPiece;
            _settingsOptimizationRender.DrawingScreenDisplayCutLines = DrawingScreenDisplayCutLines;
            _settingsOptimizationRender.DrawingScreenDisplayGrooveLines = DrawingScreenDisplayGrooveLines;
            _settingsOptimizationRender.DrawingScreenDisplayHoles = DrawingScreenDisplayHoles;
        }

        /// <summary>
        /// Closes with cancel. Nothing is written and no notification is sent, even if a reset or
        /// colour change happened while the dialog was open.
        /// </summary>
        void DoCancel(object tag)
        {
            DialogCancel();
        }

        /// <summary>
        /// Turns the colour text into a Color for the picker and, on OK, back into text. If the
        /// picker is not accepted, the method returns currentValue itself, so the setter sees an
        /// equal value and raises nothing. If the picker is accepted, the result is whatever
        /// HexFromColour produces, even when the picked colour is the one shown at the start.
        /// </summary>
        string ChangeColour(string currentValue)
        {
            Color newColours;
            // currentValue is parsed by ColourFromHex before the picker opens, so it has to be
            // text that method accepts. The picker is modal, and this line blocks until it closes.
            if (ShowColourPickerDialog(currentValue.ColourFromHex(), out newColours))
            {
                // Only an accepted picker reaches this line; the new text replaces the old one
                // through the caller's setter.
                return newColours.HexFromColour();
            }
            // Handing back the original string keeps the property untouched when the user backs
            // out.
            return currentValue;
        }

        /// <summary>
        /// Each handler ignores its parameter and routes one property through ChangeColour. It
        /// assigns the result back so the setter decides whether a change is raised.
        /// </summary>
        void ChangeDrawingScreenFillColourPiece(object tag)
        {
            DrawingScreenFillColourPiece= ChangeColour(DrawingScreenFillColourPiece);
        }

        /// <summary>
        /// The screen sheet fill is the one screen fill whose reset default is a literal hex string
        /// rather than a brush.
        /// </summary>
        void ChangeDrawingScreenFillColourSheet(object tag)
        {
            DrawingScreenFillColourSheet = ChangeColour(DrawingScreenFillColourSheet);
        }

        /// <summary>
        /// The screen piece line colour resets to the black brush text.
        /// </summary>
        void ChangeDrawingScreenLineColourPiece(object tag)
        {
            DrawingScreenLineColourPiece = ChangeColour(DrawingScreenLineColourPiece);
        }

        /// <summary>
        /// The screen edging line colour is picked here; its thickness is a separate integer
        /// property.
        /// </summary>
        void ChangeDrawingScreenLineColourEdging(object tag)
        {
            DrawingScreenLineColourEdging = ChangeColour(DrawingScreenLineColourEdging);
        }

        void ChangeDrawingScreenLineColourGrooving(object tag)
        {
            DrawingScreenLineColourGrooving = ChangeColour(DrawingScreenLineColourGrooving);
        }

        void ChangeDrawingScreenLineColourHoles(object tag)
        {
            // The screen hole colour can be changed even while the hole display flag is off. The
            // flag and the colour are stored independently.
            DrawingScreenLineColourHoles = ChangeColour(DrawingScreenLineColourHoles);
        }

        void ChangeDrawingPrintLineColourGrooving(object tag)
        {
            DrawingPrintLineColourGrooving = ChangeColour(DrawingPrintLineColourGrooving);
        }

        void ChangeDrawingPrintLineColourHoles(object tag)
        {
            DrawingPrintLineColourHoles = ChangeColour(DrawingPrintLineColourHoles);
        }
        void ChangeDrawingPrintLineColourEdging(object tag)
        {
            // The print edging colour is saved with the print edging thickness, but neither
            // depends on the other.
            DrawingPrintLineColourEdging= ChangeColour(DrawingPrintLineColourEdging);
        }

        void ChangeDrawingScreenLineColourCut(object tag)
        {
            DrawingScreenLineColourCut= ChangeColour(DrawingScreenLineColourCut);
        }

        void ChangeDrawingPrintLineColourCut(object tag)
        {
            // The print cut line colour resets to the black brush text, like every print line
            // colour.
            DrawingPrintLineColourCut= ChangeColour(DrawingPrintLineColourCut);
        }

        void ChangeDrawingScreenLineColourSheet(object tag)
        {
            DrawingScreenLineColourSheet = ChangeColour(DrawingScreenLineColourSheet);
        }

        /// <summary>
        /// The print piece fill resets to the white brush text, the same as the print sheet fill.
        /// </summary>
        void ChangeDrawingPrintFillColourPiece(object tag)
        {
            DrawingPrintFillColourPiece= ChangeColour(DrawingPrintFillColourPiece);
        }

        void ChangeDrawingPrintFillColourSheet(object tag)
        {
            DrawingPrintFillColourSheet = ChangeColour(DrawingPrintFillColourSheet);
        }

        void ChangeDrawingPrintLineColourPiece(object tag)
        {
            DrawingPrintLineColourPiece = ChangeColour(DrawingPrintLineColourPiece);
        }

        /// <summary>
        /// The print sheet line colour follows the same picker round trip as all the others.
        /// </summary>
        void ChangeDrawingPrintLineColourSheet(object tag)
        {
            DrawingPrintLineColourSheet = ChangeColour(DrawingPrintLineColourSheet);
        }

        /// <summary>
        /// Returns false and leaves colour equal to originalColour when the picker closes any way
        /// other than OK. The out value is set first, so every return path has it assigned.
        /// </summary>
        bool ShowColourPickerDialog(Color originalColour, out Color colour)
        {
            colour = originalColour;

            // A new picker is built on each call and preset with the original colour, so it opens
            // on the current setting.
            var colourDialog = new ColourPickerDialog
            {
                Colour = originalColour
            };

            // ShowDialog returns a nullable bool.
            var result = colourDialog.ShowDialog();

            // GetValueOrDefault treats null like false, so only an explicit true counts as
            // acceptance.
            if (!result.GetValueOrDefault()) return false;
            // Read after the dialog has closed, giving the colour the user accepted.
            colour = colourDialog.Colour;
            return true;
        }

        /// <summary>
        /// Every property below follows the same pattern: compare, store, then raise the change
        /// using nameof, so a renamed property keeps its notification name in step.
        /// </summary>
        public string DrawingScreenLineColourEdging
        {
            get { return _drawingScreenLineColourEdging; }
            set
            {
                // Returning on an equal value stops redundant notifications, for example when
                // ChangeColour hands back the unchanged text after a cancelled picker.
                if (value == _drawingScreenLineColourEdging) return;
                _drawingScreenLineColourEdging = value;
                OnPropertyChanged(nameof(DrawingScreenLineColourEdging));
            }
        }

        public string DrawingScreenLineColourGrooving
        {
            get { return _drawingScreenLineColourGrooving; }
            set
            {
                if (value == _drawingScreenLineColourGrooving) return;
                _drawingScreenLineColourGrooving = value;
                OnPropertyChanged(nameof(DrawingScreenLineColourGrooving));
            }
        }

        public string DrawingScreenLineColourHoles
        {
            get { return _drawingScreenLineColourHoles; }
            set
            {
                if (value == _drawingScreenLineColourHoles) return;
                _drawingScreenLineColourHoles = value;
                OnPropertyChanged(nameof(DrawingScreenLineColourHoles));
            }
        }

        public string DrawingPrintLineColourEdging
        {
            get { return _drawingPrintLineColourEdging; }
            set
            {
                if (value == _drawingPrintLineColourEdging) return;
                _drawingPrintLineColourEdging = value;
                OnPropertyChanged(nameof(DrawingPrintLineColourEdging));
            }
        }

        public string DrawingPrintLineColourGrooving
        {
            get { return _drawingPrintLineColourGrooving; }
            set
            {
                if (value == _drawingPrintLineColourGrooving) return;
                _drawingPrintLineColourGrooving = value;
                OnPropertyChanged(nameof(DrawingPrintLineColourGrooving));
            }
        }

        public string DrawingPrintLineColourHoles
        {
            get { return _drawingPrintLineColourHoles; }
            set
            {
                if (value == _drawingPrintLineColourHoles) return;
                _drawingPrintLineColourHoles = value;
                OnPropertyChanged(nameof(DrawingPrintLineColourHoles));
            }
        }

        /// <summary>
        /// Screen cut line colour. Its reset default is the same literal as the screen sheet fill.
        /// </summary>
        public string DrawingScreenLineColourCut
        {
            get { return _drawingScreenLineColourCut; }
            set
            {
                if (value == _drawingScreenLineColourCut) return;
                _drawingScreenLineColourCut = value;
                OnPropertyChanged(nameof(DrawingScreenLineColourCut));
            }
        }

        public string DrawingPrintLineColourCut
        {
            get { return _drawingPrintLineColourCut; }
            set
            {
                if (value == _drawingPrintLineColourCut) return;
                _drawingPrintLineColourCut= value;
                OnPropertyChanged(nameof(DrawingPrintLineColourCut));
            }
        }

        /// <summary>
        /// The backing field starts as null, so the constructor's first assignment raises a change
        /// unless the stored value is also null.
        /// </summary>
        public string DrawingScreenLineColourSheet
        {
            get { return _drawingScreenLineColourSheet; }
            set
            {
                if (value == _drawingScreenLineColourSheet) return;
                _drawingScreenLineColourSheet = value;
                OnPropertyChanged(nameof(DrawingScreenLineColourSheet));
            }
        }

        public string DrawingScreenLineColourPiece
        {
            get { return _drawingScreenLineColourPiece; }
            set
            {
                if (value == _drawingScreenLineColourPiece) return;
                _drawingScreenLineColourPiece = value;
                OnPropertyChanged(nameof(DrawingScreenLineColourPiece));
            }
        }

        /// <summary>
        /// The bound control sees a change only when the text differs. Two spellings of one colour
        /// still raise a notification.
        /// </summary>
        public string DrawingScreenFillColourSheet
        {
            get { return _drawingScreenFillColourSheet; }
            set
            {
                if (value == _drawingScreenFillColourSheet) return;
                _drawingScreenFillColourSheet = value;
                OnPropertyChanged(nameof(DrawingScreenFillColourSheet));
            }
        }

        public string DrawingScreenFillColourPiece
        {
            get { return _drawingScreenFillColourPiece; }
            set
            {
                if (value == _drawingScreenFillColourPiece) return;
                _drawingScreenFillColourPiece = value;
                OnPropertyChanged(nameof(DrawingScreenFillColourPiece));
            }
        }

        public string DrawingPrintLineColourSheet
        {
            get { return _drawingPrintLineColourSheet; }
            set
            {
                if (value == _drawingPrintLineColourSheet) return;
                _drawingPrintLineColourSheet = value;
                OnPropertyChanged(nameof(DrawingPrintLineColourSheet));
            }
        }

        public string DrawingPrintLineColourPiece
        {
            get { return _drawingPrintLineColourPiece; }
            set
            {
                if (value == _drawingPrintLineColourPiece) return;
                _drawingPrintLineColourPiece = value;
                OnPropertyChanged(nameof(DrawingPrintLineColourPiece));
            }
        }

        public string DrawingPrintFillColourSheet
        {
            get { return _drawingPrintFillColourSheet; }
            set
            {
                if (value == _drawingPrintFillColourSheet) return;
                _drawingPrintFillColourSheet = value;
                OnPropertyChanged(nameof(DrawingPrintFillColourSheet));
            }
        }

        public string DrawingPrintFillColourPiece
        {
            get { return _drawingPrintFillColourPiece; }
            set
            {
                if (value == _drawingPrintFillColourPiece) return;
                _drawingPrintFillColourPiece = value;
                OnPropertyChanged(nameof(DrawingPrintFillColourPiece));
            }
        }
        /// <summary>
        /// Integer thickness. The field starts at 0, so seeding from a stored 0 raises no change.
        /// </summary>
        public int DrawingScreenLineThicknessSheet
        {
            get { return _drawingScreenLineThicknessSheet; }
            set
            {
                if (value == _drawingScreenLineThicknessSheet) return;
                _drawingScreenLineThicknessSheet = value;
                OnPropertyChanged(nameof(DrawingScreenLineThicknessSheet));
            }
        }

        /// <summary>
        /// Screen cut thickness resets to 6, the same as the sheet, piece and edging lines on
        /// screen.
        /// </summary>
        public int DrawingScreenLineThicknessCut
        {
            get { return _drawingScreenLineThicknessCut; }
            set
            {
                if (value == _drawingScreenLineThicknessCut) return;
                _drawingScreenLineThicknessCut = value;
                OnPropertyChanged(nameof(DrawingScreenLineThicknessCut));
            }
        }

        /// <summary>
        /// Print cut thickness is compared, saved and reset to 1 like the print sheet and edging
        /// thicknesses.
        /// </summary>
        public int DrawingPrintLineThicknessCut
        {
            get { return _drawingPrintLineThicknessCut; }
            set
            {
                if (value == _drawingPrintLineThicknessCut) return;
                _drawingPrintLineThicknessCut = value;
                OnPropertyChanged(nameof(DrawingPrintLineThicknessCut));
            }
        }


        /// <summary>
        /// Print cut-line visibility. Reset sets it to true, and it takes part in the confirm
        /// change check.
        /// </summary>
        public bool DrawingPrintDisplayCutLines
        {
            get { return _drawingPrintDisplayCutLines; }
            set
            {
                if (value == _drawingPrintDisplayCutLines) return;
                _drawingPrintDisplayCutLines = value;
                OnPropertyChanged(nameof(DrawingPrintDisplayCutLines));
            }
        }

        /// <summary>
        /// Print groove-line visibility is reset to true and compared on confirm, like the cut-line
        /// flag.
        /// </summary>
        public bool DrawingPrintDisplayGrooveLines
        {
            get { return _drawingPrintDisplayGrooveLines; }
            set
            {
                if (value == _drawingPrintDisplayGrooveLines) return;
                _drawingPrintDisplayGrooveLines = value;
                OnPropertyChanged(nameof(DrawingPrintDisplayGrooveLines));
            }
        }

        /// <summary>
        /// Print hole visibility follows the same reset and compare rules as the other print
        /// display flags.
        /// </summary>
        public bool DrawingPrintDisplayHoles
        {
            get { return _drawingPrintDisplayHoles; }
            set
            {
                if (value == _drawingPrintDisplayHoles) return;
                _drawingPrintDisplayHoles = value;
                OnPropertyChanged(nameof(DrawingPrintDisplayHoles));
            }
        }

        /// <summary>
        /// Screen piece thickness resets to 6.
        /// </summary>
        public int DrawingScreenLineThicknessPiece
        {
            get { return _drawingScreenLineThicknessPiece; }
            set
            {
                if (value == _drawingScreenLineThicknessPiece) return;
                _drawingScreenLineThicknessPiece = value;
                OnPropertyChanged(nameof(DrawingScreenLineThicknessPiece));
            }
        }

        public int DrawingScreenLineThicknessEdging
        {
            get { return _drawingScreenLineThicknessEdging; }
            set
            {
                if (value == _drawingScreenLineThicknessEdging) return;
                _drawingScreenLineThicknessEdging = value;
                OnPropertyChanged(nameof(DrawingScreenLineThicknessEdging));
            }
        }

        /// <summary>
        /// Print sheet thickness resets to 1.
        /// </summary>
        public int DrawingPrintLineThicknessSheet
        {
            get { return _drawingPrintLineThicknessSheet; }
            set
            {
                if (value == _drawingPrintLineThicknessSheet) return;
                _drawingPrintLineThicknessSheet = value;
                OnPropertyChanged(nameof(DrawingPrintLineThicknessSheet));
            }
        }

        /// <summary>
        /// Print piece thickness resets to 3, the only print thickness above 1 by default.
        /// </summary>
        public int DrawingPrintLineThicknessPiece
        {
            get { return _drawingPrintLineThicknessPiece; }
            set
            {
                if (value == _drawingPrintLineThicknessPiece) return;
                _drawingPrintLineThicknessPiece= value;
                OnPropertyChanged(nameof(DrawingPrintLineThicknessPiece));
            }
        }

        /// <summary>
        /// Checked last in IsDrawingSettingsChanged. Because the check stops at the first
        /// difference, its position does not change the result.
        /// </summary>
        public int DrawingPrintLineThicknessEdging
        {
            get { return _drawingPrintLineThicknessEdging; }
            set
            {
                if (value == _drawingPrintLineThicknessEdging) return;
                _drawingPrintLineThicknessEdging = value;
                OnPropertyChanged(nameof(DrawingPrintLineThicknessEdging));
            }
        }

        /// <summary>
        /// Screen piece label flag. It is loaded and saved, but a reset does not change it.
        /// </summary>
        public bool DrawingScreenDisplayLabelPiece
        {
            get { return _drawingScreenDisplayLabelPiece; }
            set
            {
                if (value == _drawingScreenDisplayLabelPiece) return;
                _drawingScreenDisplayLabelPiece = value;
                OnPropertyChanged(nameof(DrawingScreenDisplayLabelPiece));
            }
        }

        /// <summary>
        /// Screen cut-line visibility. Reset sets it to true.
        /// </summary>
        public bool DrawingScreenDisplayCutLines
        {
            get { return _drawingScreenDisplayCutLines; }
            set
            {
                if (value == _drawingScreenDisplayCutLines) return;
                _drawingScreenDisplayCutLines = value;
                OnPropertyChanged(nameof(DrawingScreenDisplayCutLines));
            }
        }

        /// <summary>
        /// Screen groove-line visibility. Reset sets it to true.
        /// </summary>
        public bool DrawingScreenDisplayGrooveLines
        {
            get { return _drawingScreenDisplayGrooveLines; }
            set
            {
                if (value == _drawingScreenDisplayGrooveLines) return;
                _drawingScreenDisplayGrooveLines = value;
                OnPropertyChanged(nameof(DrawingScreenDisplayGrooveLines));
            }
        }

        /// <summary>
        /// Screen hole visibility. Reset sets it to true.
        /// </summary>
        public bool DrawingScreenDisplayHoles
        {
            get { return _drawingScreenDisplayHoles; }
            set
            {
                if (value == _drawingScreenDisplayHoles) return;
                _drawingScreenDisplayHoles = value;
                OnPropertyChanged(nameof(DrawingScreenDisplayHoles));
            }
        }
        /// <summary>
        /// Piece and sheet dimension labels come in top and side pairs for both screen and print.
        /// Each is a separate field with its own notification.
        /// </summary>
        public bool DrawingScreenDisplayLabelPieceDimensionTop
        {
            get { return _drawingScreenDisplayLabelPieceDimensionTop; }
            set
            {
                if (value == _drawingScreenDisplayLabelPieceDimensionTop) return;
                _drawingScreenDisplayLabelPieceDimensionTop = value;
                OnPropertyChanged(nameof(DrawingScreenDisplayLabelPieceDimensionTop));
            }
        }

        public bool DrawingScreenDisplayLabelPieceDimensionSide
        {
            get { return _drawingScreenDisplayLabelPieceDimensionSide; }
            set
            {
                if (value == _drawingScreenDisplayLabelPieceDimensionSide) return;
                _drawingScreenDisplayLabelPieceDimensionSide = value;
                OnPropertyChanged(nameof(DrawingScreenDisplayLabelPieceDimensionSide));
            }
        }

        /// <summary>
        /// Screen sheet side-dimension label. The constructor loads it and SetDrawingSettings
        /// writes it back.
        /// </summary>
        public bool DrawingScreenDisplayLabelSheetDimensionSide
        {
            get { return _drawingScreenDisplayLabelSheetDimensionSide; }
            set
            {
                if (value == _drawingScreenDisplayLabelSheetDimensionSide) return;
                _drawingScreenDisplayLabelSheetDimensionSide = value;
                OnPropertyChanged(nameof(DrawingScreenDisplayLabelSheetDimensionSide));
            }
        }

        public bool DrawingScreenDisplayLabelSheetDimensionTop
        {
            get { return _drawingScreenDisplayLabelSheetDimensionTop; }
            set
            {
                if (value == _drawingScreenDisplayLabelSheetDimensionTop) return;
                _drawingScreenDisplayLabelSheetDimensionTop = value;
                OnPropertyChanged(nameof(DrawingScreenDisplayLabelSheetDimensionTop));
            }
        }

        /// <summary>
        /// The print label flags mirror the screen ones and follow the same load, save and reset
        /// rules.
        /// </summary>
        public bool DrawingPrintDisplayLabelPiece
        {
            get { return _drawingPrintDisplayLabelPiece; }
            set
            {
                if (value == _drawingPrintDisplayLabelPiece) return;
                _drawingPrintDisplayLabelPiece = value;
                OnPropertyChanged(nameof(DrawingPrintDisplayLabelPiece));
            }
        }

        public bool DrawingPrintDisplayLabelPieceDimensionTop
        {
            get { return _drawingPrintDisplayLabelPieceDimensionTop; }
            set
            {
                if (value == _drawingPrintDisplayLabelPieceDimensionTop) return;
                _drawingPrintDisplayLabelPieceDimensionTop = value;
                OnPropertyChanged(nameof(DrawingPrintDisplayLabelPieceDimensionTop));
            }
        }

        public bool DrawingPrintDisplayLabelPieceDimensionSide
        {
            get { return _drawingPrintDisplayLabelPieceDimensionSide; }
            set
            {
                if (value == _drawingPrintDisplayLabelPieceDimensionSide) return;
                _drawingPrintDisplayLabelPieceDimensionSide = value;
                OnPropertyChanged(nameof(DrawingPrintDisplayLabelPieceDimensionSide));
            }
        }

        public bool DrawingPrintDisplayLabelSheetDimensionSide
        {
            get { return _drawingPrintDisplayLabelSheetDimensionSide; }
            set
            {
                if (value == _drawingPrintDisplayLabelSheetDimensionSide) return;
                _drawingPrintDisplayLabelSheetDimensionSide = value;
                OnPropertyChanged(nameof(DrawingPrintDisplayLabelSheetDimensionSide));
            }
        }

        /// <summary>
        /// Last of the print label flags. Like the rest, it is written back by SetDrawingSettings
        /// along with every other property.
        /// </summary>
        public bool DrawingPrintDisplayLabelSheetDimensionTop
        {
            get { return _drawingPrintDisplayLabelSheetDimensionTop; }
            set
            {
                if (value == _drawingPrintDisplayLabelSheetDimensionTop) return;
                _drawingPrintDisplayLabelSheetDimensionTop = value;
                OnPropertyChanged(nameof(DrawingPrintDisplayLabelSheetDimensionTop));
            }
        }


    }
}
