/*
 * Lets the user edit the label font sizes and colours used for screen and print drawings. Edits go
 * into this view model's own properties, and the shared ISettingsOptimizationRender is written
 * only on Select. The constructor fills these properties from the settings' Piece and Top values.
 * The colour commands open a modal picker through ProcessColourSingle, and Reset puts fixed
 * defaults into the properties after a yes/no prompt. On Select, IsSettingsChanged compares the
 * properties with the settings; only if something differs does OptimizationChange write every
 * value, with each dimension value going to both its Top and Side entries, and then the change
 * notification fires. Cancel closes without writing anything.
 */
using System.Windows.Media;
using LorlaLia.Dialog;
using LorlaLia.Dialog.Interfaces;
using LorlaLia.InfraStructure.Xaml;
using LorlaLia.Interfaces.Jobs;
using LorlaLia.Infrastructure.OptimizationRenderSettings.Interfaces;
using Microsoft.Practices.Prism.Commands;

namespace LorlaLia.Presentation.Settings
{
    public class OptimizationSettingsFontSelectorViewModel : DialogViewModelBase
    {
        private readonly IPromptDialog _promptDialog;
        private readonly IOptimizationSettingsChangedNotification _optimizationSettingsChangedNotification;
        /// <summary>
        /// The shared settings object: read by the constructor and IsSettingsChanged, and written
        /// only by OptimizationChange.
        /// </summary>
        private readonly ISettingsOptimizationRender _settingsOptimizationRender;
        /// <summary>
        /// Backing fields for the values being edited. Colours are strings that ColourFromHex reads
        /// and HexFromColour produces; sizes are plain ints with no range check in this class.
        /// </summary>
        private string _drawingScreenFontColourLabelPiece;
        private string _drawingScreenFontColourLabelSheetDimension;
        private string _drawingScreenFontColourLabelPieceDimension;
        private int _drawingScreenFontSizeLabelPiece;
        private int _drawingScreenFontSizeLabelPieceDimension;
        private int _drawingScreenFontSizeLabelSheetDimension;
        private string _drawingPrintFontColourLabelPiece;
        private string _drawingPrintFontColourLabelPieceDimension;
        private string _drawingPrintFontColourLabelSheetDimension;
        private int _drawingPrintFontSizeLabelPiece;
        private int _drawingPrintFontSizeLabelPieceDimension;
        private int _drawingPrintFontSizeLabelSheetDimension;

        public OptimizationSettingsFontSelectorViewModel(IOptimizationSettingsChangedNotification optimizationSettingsChangedNotification,
                                                         ISettingsOptimizationRender settingsOptimizationRender, IPromptDialog promptDialog)
        {
            _promptDialog = promptDialog;
            _optimizationSettingsChangedNotification = optimizationSettingsChangedNotification;
            _settingsOptimizationRender = settingsOptimizationRender;

            // Every command's can-execute predicate returns true, so this class never disables a
            // button.
            SelectCommand = new DelegateCommand<object>(OnSelect, o => true);
            CancelCommand = new DelegateCommand<object>(OnCancel, o => true);
            ResetOptimizationSettingsCommand = new DelegateCommand<object>(OnResetOptimizationSettings, o => true);

            // Each colour command changes one property. The Top in its name only matches the
            // settings key the value is first read from, because saving writes the value to both
            // Top and Side.
            ChangeDrawingScreenFontColourLabelPieceCommand = new DelegateCommand<object>(OnChangeDrawingScreenFontColourLabelPiece, o => true);
            ChangeDrawingScreenFontColourLabelSheetDimensionTopCommand = new DelegateCommand<object>(OnChangeDrawingScreenFontColourLabelSheetDimensionTop, o => true);
            ChangeDrawingScreenFontColourLabelPieceDimensionTopCommand = new DelegateCommand<object>(OnChangeDrawingScreenFontColourLabelPieceDimensionTop, o => true);

            ChangeDrawingPrintFontColourLabelPieceCommand = new DelegateCommand<object>(OnChangeDrawingPrintFontColourLabelPiece, o => true);
            ChangeDrawingPrintFontColourLabelSheetDimensionTopCommand = new DelegateCommand<object>(OnChangeDrawingPrintFontColourLabelSheetDimensionTop, o => true);
            ChangeDrawingPrintFontColourLabelPieceDimensionTopCommand = new DelegateCommand<object>(OnChangeDrawingPrintFontColourLabelPieceDimensionTop, o => true);

            // screen
            DrawingScreenFontSizeLabelPiece = _settingsOptimizationRender.DrawingScreenFontSizeLabelPiece;
            // Only the Top variants are read. A stored Side value that differs from its Top is
            // therefore never shown, and it is overwritten on save. Assigning through the
            // properties raises PropertyChanged for each value that differs from the field default
            // of 0 or null.
            DrawingScreenFontSizeLabelSheetDimension = _settingsOptimizationRender.DrawingScreenFontSizeLabelSheetDimensionTop;
            DrawingScreenFontSizeLabelPieceDimension = _settingsOptimizationRender.DrawingScreenFontSizeLabelPieceDimensionTop;

            DrawingScreenFontColourLabelPiece = _settingsOptimizationRender.DrawingScreenFontColourLabelPiece;
            DrawingScreenFontColourLabelSheetDimension = _settingsOptimizationRender.DrawingScreenFontColourLabelSheetDimensionTop;
            DrawingScreenFontColourLabelPieceDimension = _settingsOptimizationRender.DrawingScreenFontColourLabelPieceDimensionTop;

            // print
            DrawingPrintFontSizeLabelPiece = _settingsOptimizationRender.DrawingPrintFontSizeLabelPiece;
            DrawingPrintFontSizeLabelSheetDimension = _settingsOptimizationRender.DrawingPrintFontSizeLabelSheetDimensionTop;
            DrawingPrintFontSizeLabelPieceDimension = _settingsOptimizationRender.DrawingPrintFontSizeLabelPieceDimensionTop;

            DrawingPrintFontColourLabelPiece = _settingsOptimizationRender.DrawingPrintFontColourLabelPiece;
            DrawingPrintFontColourLabelPieceDimension = _settingsOptimizationRender.DrawingPrintFontColourLabelPieceDimensionTop;
            DrawingPrintFontColourLabelSheetDimension = _settingsOptimizationRender.DrawingPrintFontColourLabelSheetDimensionTop;
        }

        public DelegateCommand<object> ResetOptimizationSettingsCommand { get; private set; }
        public DelegateCommand<object> ChangeDrawingScreenFontColourLabelPieceCommand { get; private set; }
        public DelegateCommand<object> ChangeDrawingScreenFontColourLabelSheetDimensionTopCommand { get; private set; }
        public DelegateCommand<object> ChangeDrawingScreenFontColourLabelPieceDimensionTopCommand { get; private set; }
        public DelegateCommand<object> ChangeDrawingPrintFontColourLabelPieceCommand { get; private set; }
        public DelegateCommand<object> ChangeDrawingPrintFontColourLabelSheetDimensionTopCommand { get; private set; }
        public DelegateCommand<object> ChangeDrawingPrintFontColourLabelPieceDimensionTopCommand { get; private set; }
        public DelegateCommand<object> SelectCommand { get; private set; }
        public DelegateCommand<object> CancelCommand { get; private set; }

        private void OnResetOptimizationSettings(object obj)
        {
            // ResetSettings is passed as the callback, so defaults are applied only through the
            // prompt. The caption argument is empty.
            _promptDialog.PromptYesNo(Languages.Properties.Resources.AreYouSureYouWantToRestoreDefaultValues, "", ResetSettings);
        }

        /// <summary>
        /// Changes only the properties of this view model. Nothing reaches the settings object
        /// until Select, so Cancel after a reset leaves the stored values as they were.
        /// </summary>
        private void ResetSettings()
        {
            // Screen labels default to 40 and print labels to 16. For example, if the stored print
            // piece size is 12, Reset then Select makes IsSettingsChanged return true at the print
            // piece check, and 16 is saved.
            DrawingScreenFontSizeLabelPiece = 40;
            DrawingScreenFontSizeLabelSheetDimension = 40;
            DrawingScreenFontSizeLabelPieceDimension = 40;

            // The default colour is the Black brush converted to a string. That string is then
            // compared and stored like any other colour string.
            DrawingScreenFontColourLabelPiece = Brushes.Black.ToString();
            DrawingScreenFontColourLabelSheetDimension = Brushes.Black.ToString();
            DrawingScreenFontColourLabelPieceDimension = Brushes.Black.ToString();

            DrawingPrintFontSizeLabelPiece = 16;
            DrawingPrintFontSizeLabelSheetDimension = 16;
            DrawingPrintFontSizeLabelPieceDimension = 16;

            DrawingPrintFontColourLabelPiece = Brushes.Black.ToString();
            DrawingPrintFontColourLabelPieceDimension = Brushes.Black.ToString();
            DrawingPrintFontColourLabelSheetDimension = Brushes.Black.ToString();
        }

        /// <summary>
        /// Returns true at the first property that differs from the stored Piece or Top value; Side
        /// entries are never compared. Strings are compared with ==, which is ordinal and case
        /// sensitive, so the same colour written in a different case counts as a change.
        /// </summary>
        public bool IsSettingsChanged()
        {
            if (DrawingScreenFontSizeLabelPiece != _settingsOptimizationRender.DrawingScreenFontSizeLabelPiece) return true;
            if (DrawingScreenFontSizeLabelSheetDimension != _settingsOptimizationRender.DrawingScreenFontSizeLabelSheetDimensionTop) return true;
            if (DrawingScreenFontSizeLabelPieceDimension != _settingsOptimizationRender.DrawingScreenFontSizeLabelPieceDimensionTop) return true;
            if (DrawingScreenFontColourLabelPiece != _settingsOptimizationRender.DrawingScreenFontColourLabelPiece) return true;
            if (DrawingScreenFontColourLabelSheetDimension != _settingsOptimizationRender.DrawingScreenFontColourLabelSheetDimensionTop) return true;
            if (DrawingScreenFontColourLabelPieceDimension != _settingsOptimizationRender.DrawingScreenFontColourLabelPieceDimensionTop) return true;

            if (DrawingPrintFontSizeLabelPiece != _settingsOptimizationRender.DrawingPrintFontSizeLabelPiece) return true;
            if (DrawingPrintFontSizeLabelSheetDimension != _settingsOptimizationRender.DrawingPrintFontSizeLabelSheetDimensionTop) return true;
            if (DrawingPrintFontColourLabelPiece != _settingsOptimizationRender.DrawingPrintFontColourLabelPiece) return true;
            if (DrawingPrintFontColourLabelPieceDimension != _settingsOptimizationRender.DrawingPrintFontColourLabelPieceDimensionTop) return true;
            if (DrawingPrintFontColourLabelSheetDimension != _settingsOptimizationRender.DrawingPrintFontColourLabelSheetDimensionTop) return true;
            if (DrawingPrintFontSizeLabelPieceDimension != _settingsOptimizationRender.DrawingPrintFontSizeLabelPieceDimensionTop) return true;

            return false;
        }

        private void OnSelect(object obj)
        {
            // When nothing differs, the settings stay as they are and no notification is sent, but
            // the dialog still closes with OK.
            if (IsSettingsChanged())
            {
                // Values are written before Notify, so anything that reacts to the notification
                // reads the new settings.
                OptimizationChange();
                _optimizationSettingsChangedNotification.Notify();
            }

            DialogOk();
        }

        /// <summary>
        /// Copies every property back to the settings. Each sheet and piece dimension value fills
        /// both its Top and Side entries, so the two are equal after a save.
        /// </summary>
        private void OptimizationChange()
        {
            _settingsOptimizationRender.DrawingScreenFontSizeLabelPiece = DrawingScreenFontSizeLabelPiece;
            _settingsOptimizationRender.DrawingScreenFontSizeLabelSheetDimensionTop = DrawingScreenFontSizeLabelSheetDimension;
            _settingsOptimizationRender.DrawingScreenFontSizeLabelSheetDimensionSide = DrawingScreenFontSizeLabelSheetDimension;
            _settingsOptimizationRender.DrawingScreenFontSizeLabelPieceDimensionTop = DrawingScreenFontSizeLabelPieceDimension;
            _settingsOptimizationRender.DrawingScreenFontSizeLabelPieceDimensionSide = DrawingScreenFontSizeLabelPieceDimension;

            _settingsOptimizationRender.DrawingPrintFontSizeLabelPiece = DrawingPrintFontSizeLabelPiece;
            _settingsOptimizationRender.DrawingPrintFontSizeLabelSheetDimensionTop = DrawingPrintFontSizeLabelSheetDimension;
            _settingsOptimizationRender.DrawingPrintFontSizeLabelSheetDimensionSide = DrawingPrintFontSizeLabelSheetDimension;
            _settingsOptimizationRender.DrawingPrintFontSizeLabelPieceDimensionTop = DrawingPrintFontSizeLabelPieceDimension;
            _settingsOptimizationRender.DrawingPrintFontSizeLabelPieceDimensionSide = DrawingPrintFontSizeLabelPieceDimension;

            _settingsOptimizationRender.DrawingScreenFontColourLabelPiece = DrawingScreenFontColourLabelPiece;
            _settingsOptimizationRender.DrawingPrintFontColourLabelPiece = DrawingPrintFontColourLabelPiece;

            _settingsOptimizationRender.DrawingScreenFontColourLabelSheetDimensionTop = DrawingScreenFontColourLabelSheetDimension;
            _settingsOptimizationRender.DrawingScreenFontColourLabelSheetDimensionSide = DrawingScreenFontColourLabelSheetDimension;
            _settingsOptimizationRender.DrawingScreenFontColourLabelPieceDimensionTop = DrawingScreenFontColourLabelPieceDimension;
            _settingsOptimizationRender.DrawingScreenFontColourLabelPieceDimensionSide = DrawingScreenFontColourLabelPieceDimension;

            _settingsOptimizationRender.DrawingPrintFontColourLabelPieceDimensionTop = DrawingPrintFontColourLabelPieceDimension;
            _settingsOptimizationRender.DrawingPrintFontColourLabelPieceDimensionSide = DrawingPrintFontColourLabelPieceDimension;
            _settingsOptimizationRender.DrawingPrintFontColourLabelSheetDimensionTop = DrawingPrintFontColourLabelSheetDimension;
            _settingsOptimizationRender.DrawingPrintFontColourLabelSheetDimensionSide = DrawingPrintFontColourLabelSheetDimension;
        }

        private void OnCancel(object obj)
        {
            // Closes without writing. Edits and resets exist only in this view model's properties,
            // so they are discarded.
            DialogCancel();
        }

        /// <summary>
        /// Opens a modal ColourPickerDialog preset to previous. current starts as previous, so the
        /// out parameter holds a defined value even when the user cancels.
        /// </summary>
        private static bool ProcessColour(Color previous, out Color current)
        {
            current = previous;

            var dlg = new Colour.ColourPickerDialog();
            dlg.Colour = previous;
            var result = dlg.ShowDialog();

            // ShowDialog returns a nullable bool, and GetValueOrDefault treats null as false. Only
            // an explicit true accepts the picked colour.
            if (result.GetValueOrDefault())
            {
                current = dlg.Colour;
                return true;
            }

            return false;
        }

        /// <summary>
        /// Each handler replaces one colour with the picker's result. A cancelled picker returns
        /// the same string, and the setter's equality check ignores it.
        /// </summary>
        private void OnChangeDrawingPrintFontColourLabelPieceDimensionTop(object obj)
        {
            DrawingPrintFontColourLabelPieceDimension = ProcessColourSingle(DrawingPrintFontColourLabelPieceDimension);
        }

        private void OnChangeDrawingPrintFontColourLabelSheetDimensionTop(object obj)
        {
            DrawingPrintFontColourLabelSheetDimension = ProcessColourSingle(DrawingPrintFontColourLabelSheetDimension);
        }

        private void OnChangeDrawingPrintFontColourLabelPiece(object obj)
        {
            DrawingPrintFontColourLabelPiece = ProcessColourSingle(DrawingPrintFontColourLabelPiece);
        }

        private void OnChangeDrawingScreenFontColourLabelPieceDimensionTop(object obj)
        {
            DrawingScreenFontColourLabelPieceDimension = ProcessColourSingle(DrawingScreenFontColourLabelPieceDimension);
        }

        private void OnChangeDrawingScreenFontColourLabelSheetDimensionTop(object obj)
        {
            DrawingScreenFontColourLabelSheetDimension = ProcessColourSingle(DrawingScreenFontColourLabelSheetDimension);
        }

        private void OnChangeDrawingScreenFontColourLabelPiece(object obj)
        {
            DrawingScreenFontColourLabelPiece = ProcessColourSingle(DrawingScreenFontColourLabelPiece);
        }

        /// <summary>
        /// Converts the string to a Color for the picker. If the picker is accepted, it converts
        /// the result back with HexFromColour; otherwise it returns the input string unchanged.
        /// </summary>
        private string ProcessColourSingle(string colourString)
        {
            Color current;

            // process colour changes
            if (ProcessColour(ColourExtensionMethods.ColourFromHex(colourString), out current))
            {
                // Even when the user accepts the same colour, the result is whatever string
                // HexFromColour produces, not the original text.
                return current.HexFromColour();
            }

            return colourString;
        }

        /// <summary>
        /// All the setters follow one pattern. An unchanged value returns early, so no
        /// PropertyChanged is raised; otherwise the field is stored and the property name is passed
        /// as a string, which must match the property exactly for bindings to update.
        /// </summary>
        public string DrawingPrintFontColourLabelPiece
        {
            get { return _drawingPrintFontColourLabelPiece; }
            set
            {
                if (value == _drawingPrintFontColourLabelPiece)
                {
                    return;
                }

                _drawingPrintFontColourLabelPiece = value;
                OnPropertyChanged("DrawingPrintFontColourLabelPiece");
            }
        }

        /// <summary>
        /// Print piece-dimension colour. On save it goes to both the Top and Side entries.
        /// </summary>
        public string DrawingPrintFontColourLabelPieceDimension
        {
            get { return _drawingPrintFontColourLabelPieceDimension; }
            set
            {
                if (value == _drawingPrintFontColourLabelPieceDimension) return;
                _drawingPrintFontColourLabelPieceDimension = value;
                OnPropertyChanged("DrawingPrintFontColourLabelPieceDimension");
            }
        }

        /// <summary>
        /// Print piece-dimension size. It is saved to both Top and Side but compared only against
        /// Top.
        /// </summary>
        public int DrawingPrintFontSizeLabelPieceDimension
        {
            get { return _drawingPrintFontSizeLabelPieceDimension; }
            set
            {
                if (value == _drawingPrintFontSizeLabelPieceDimension)
                {
                    return;
                }

                _drawingPrintFontSizeLabelPieceDimension = value;
                OnPropertyChanged("DrawingPrintFontSizeLabelPieceDimension");
            }
        }

        /// <summary>
        /// Print sheet-dimension size; Reset sets it to 16.
        /// </summary>
        public int DrawingPrintFontSizeLabelSheetDimension
        {
            get { return _drawingPrintFontSizeLabelSheetDimension; }
            set
            {
                if (value == _drawingPrintFontSizeLabelSheetDimension) return;
                _drawingPrintFontSizeLabelSheetDimension = value;
                OnPropertyChanged("DrawingPrintFontSizeLabelSheetDimension");
            }
        }

        /// <summary>
        /// Print sheet-dimension colour, written to both Top and Side entries by
        /// OptimizationChange.
        /// </summary>
        public string DrawingPrintFontColourLabelSheetDimension
        {
            get { return _drawingPrintFontColourLabelSheetDimension; }
            set
            {
                if (value == _drawingPrintFontColourLabelSheetDimension)
                {
                    return;
                }

                _drawingPrintFontColourLabelSheetDimension = value;
                OnPropertyChanged("DrawingPrintFontColourLabelSheetDimension");
            }
        }

        /// <summary>
        /// Print piece-label size, a single settings entry with no Top or Side split.
        /// </summary>
        public int DrawingPrintFontSizeLabelPiece
        {
            get { return _drawingPrintFontSizeLabelPiece; }
            set
            {
                if (value == _drawingPrintFontSizeLabelPiece) return;
                _drawingPrintFontSizeLabelPiece = value;
                OnPropertyChanged("DrawingPrintFontSizeLabelPiece");
            }
        }

        /// <summary>
        /// Screen piece-label size; Reset sets it to 40.
        /// </summary>
        public int DrawingScreenFontSizeLabelPiece
        {
            get { return _drawingScreenFontSizeLabelPiece; }
            set
            {
                if (value == _drawingScreenFontSizeLabelPiece) return;
                _drawingScreenFontSizeLabelPiece = value;
                OnPropertyChanged("DrawingScreenFontSizeLabelPiece");
            }
        }

        /// <summary>
        /// Screen piece-label colour, changed by ChangeDrawingScreenFontColourLabelPieceCommand or
        /// by Reset.
        /// </summary>
        public string DrawingScreenFontColourLabelPiece
        {
            get { return _drawingScreenFontColourLabelPiece; }
            set
            {
                if (value == _drawingScreenFontColourLabelPiece)
                {
                    return;
                }

                _drawingScreenFontColourLabelPiece = value;
                OnPropertyChanged("DrawingScreenFontColourLabelPiece");
            }
        }

        /// <summary>
        /// Screen piece-dimension size. On save one value sets both Top and Side.
        /// </summary>
        public int DrawingScreenFontSizeLabelPieceDimension
        {
            get { return _drawingScreenFontSizeLabelPieceDimension; }
            set
            {
                if (value == _drawingScreenFontSizeLabelPieceDimension)
                {
                    return;
                }

                _drawingScreenFontSizeLabelPieceDimension = value;
                OnPropertyChanged("DrawingScreenFontSizeLabelPieceDimension");
            }
        }

        /// <summary>
        /// Screen piece-dimension colour, filled from the Top entry in the constructor.
        /// </summary>
        public string DrawingScreenFontColourLabelPieceDimension
        {
            get { return _drawingScreenFontColourLabelPieceDimension; }
            set
            {
                if (value == _drawingScreenFontColourLabelPieceDimension)
                {
                    return;
                }

                _drawingScreenFontColourLabelPieceDimension = value;
                OnPropertyChanged("DrawingScreenFontColourLabelPieceDimension");
            }
        }

        /// <summary>
        /// Screen sheet-dimension size, compared with the stored Top value by IsSettingsChanged.
        /// </summary>
        public int DrawingScreenFontSizeLabelSheetDimension
        {
            get { return _drawingScreenFontSizeLabelSheetDimension; }
            set
            {
                if (value == _drawingScreenFontSizeLabelSheetDimension)
                {
                    return;
                }

                _drawingScreenFontSizeLabelSheetDimension = value;
                OnPropertyChanged("DrawingScreenFontSizeLabelSheetDimension");
            }
        }

        /// <summary>
        /// Screen sheet-dimension colour. As with the others, an equal string skips the change
        /// notification.
        /// </summary>
        public string DrawingScreenFontColourLabelSheetDimension
        {
            get { return _drawingScreenFontColourLabelSheetDimension; }
            set
            {
                if (value == _drawingScreenFontColourLabelSheetDimension)
                {
                    return;
                }

                _drawingScreenFontColourLabelSheetDimension = value;
                OnPropertyChanged("DrawingScreenFontColourLabelSheetDimension");
            }
        }
    }
}
