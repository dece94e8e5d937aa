/*
 * Edits five display options for dimensions and panel labels through a modal dialog. One option
 * sets whether length is shown first; the others set, for screen and print separately, whether
 * dimensions that cannot fit are hidden and whether the panel label follows the longest side. The
 * first option lives in the localization settings and the other four in the render settings. The
 * constructor copies all five into local properties that the view binds to, and edits stay local
 * until Select. Select writes them back and sends one change notification only if any of them
 * differs from the store, while Cancel discards the edits.
 */
using System.Windows;
using LorlaLia.Dialog;
using LorlaLia.Dialog.Interfaces;
using LorlaLia.Infrastructure.OptimizationRenderSettings;
using LorlaLia.Infrastructure.OptimizationRenderSettings.Interfaces;
using LorlaLia.Interfaces.Jobs;
using LorlaLia.Languages.Properties;
using LorlaLia.Settings.Interfaces;
using Microsoft.Practices.Prism.Commands;

namespace LorlaLia.Presentation.Settings
{
    public class OptimizationSettingsTextSelectorViewModel : DialogViewModelBase
    {
        private readonly IPromptDialog _promptDialog;
        private readonly IOptimizationSettingsChangedNotification _optimizationSettingsChangedNotification;
        private readonly ISettingsOptimizationRender _settingsOptimizationRender;
        private readonly ISettingsLocalization _settingsLocalization;
        /// <summary>
        /// Working copies of the stored options; the stores stay untouched until
        /// SaveChangesAndNotify runs.
        /// </summary>
        private bool _drawingPrintHideDimensionsThatCanNotFit;
        private bool _drawingScreenHideDimensionsThatCanNotFit;
        private bool _drawingScreenPanelLabelShouldFollowLongestSide;
        private bool _drawingPrintPanelLabelShouldFollowLongestSide;
        private bool _dimensionsDisplayLengthFirst;

        public OptimizationSettingsTextSelectorViewModel(ISettingsLocalization settingsLocalization,
            IOptimizationSettingsChangedNotification optimizationSettingsChangedNotification,
            ISettingsOptimizationRender settingsOptimizationRender,
            IPromptDialog promptDialog)
        {
            _promptDialog = promptDialog;
            _optimizationSettingsChangedNotification = optimizationSettingsChangedNotification;
            _settingsOptimizationRender = settingsOptimizationRender;
            _settingsLocalization = settingsLocalization;
            // The commands are always enabled, because their CanExecute ignores the parameter and
            // returns true.
            SelectCommand = new DelegateCommand<object>(Select, o => true);
            CancelCommand = new DelegateCommand<object>(Cancel, o => true);
            ResetOptimizationSettingsCommand = new DelegateCommand<object>(ResetOptimizationSettings, o => true);

            // Loading goes through the setters, and the backing fields start false, so a stored
            // false leaves its field unchanged and raises no PropertyChanged.
            DimensionsDisplayLengthFirst = _settingsLocalization.DimensionsDisplayLengthFirst;
            DrawingPrintHideDimensionsThatCanNotFit = _settingsOptimizationRender.DrawingPrintHideDimensionsThatCanNotFit;
            DrawingScreenHideDimensionsThatCanNotFit = _settingsOptimizationRender.DrawingScreenHideDimensionsThatCanNotFit;
            DrawingPrintPanelLabelShouldFollowLongestSide = _settingsOptimizationRender.DrawingPrintPanelLabelShouldFollowLongestSide;
            DrawingScreenPanelLabelShouldFollowLongestSide = _settingsOptimizationRender.DrawingScreenPanelLabelShouldFollowLongestSide;
        }

        public DelegateCommand<object> ResetOptimizationSettingsCommand { get; private set; }

        public DelegateCommand<object> SelectCommand { get; private set; }

        public DelegateCommand<object> CancelCommand { get; private set; }

        private void ResetOptimizationSettings(object o)
        {
            _promptDialog.PromptYesNo(Resources.AreYouSureYouWantToRestoreDefaultValues,
                "",
                () =>
                {
                    // The defaults are length first, no hiding of dimensions that cannot fit on screen or
                    // in print, and labels following the longest side in both. These change the working
                    // copies only, so Select must still run to save them.
                    DimensionsDisplayLengthFirst = true;
                    DrawingPrintHideDimensionsThatCanNotFit = false;
                    DrawingPrintPanelLabelShouldFollowLongestSide = true;
                    DrawingScreenHideDimensionsThatCanNotFit = false;
                    DrawingScreenPanelLabelShouldFollowLongestSide = true;
                });
        }

        public bool IsSettingsChanged()
        {
            // Each working value is compared with the live store value rather than a snapshot.
            // Example: stored print-hide is false and the user ticks it, so the result is true; if
            // the user unticks it again, the result is false and Select saves nothing.
            return (
                DimensionsDisplayLengthFirst != _settingsLocalization.DimensionsDisplayLengthFirst ||
                DrawingPrintHideDimensionsThatCanNotFit != _settingsOptimizationRender.DrawingPrintHideDimensionsThatCanNotFit ||
                DrawingScreenHideDimensionsThatCanNotFit != _settingsOptimizationRender.DrawingScreenHideDimensionsThatCanNotFit ||
                DrawingPrintPanelLabelShouldFollowLongestSide != _settingsOptimizationRender.DrawingPrintPanelLabelShouldFollowLongestSide ||
                DrawingScreenPanelLabelShouldFollowLongestSide != _settingsOptimizationRender.DrawingScreenPanelLabelShouldFollowLongestSide
                );
        }

        private void Select(object o)
        {
            // Skipping the save when nothing differs avoids writing the stores and waking the
            // listeners of the change notification.
            if (IsSettingsChanged())
            {
                SaveChangesAndNotify();
            }

            DialogOk();
        }

        /// <summary>
        /// Writes one value to the localization settings and four to the render settings, then
        /// notifies once after all five are in place, so listeners never see a partial update.
        /// </summary>
        private void SaveChangesAndNotify()
        {
            _settingsLocalization.DimensionsDisplayLengthFirst = DimensionsDisplayLengthFirst;
            _settingsOptimizationRender.DrawingScreenHideDimensionsThatCanNotFit = DrawingScreenHideDimensionsThatCanNotFit;
            _settingsOptimizationRender.DrawingPrintHideDimensionsThatCanNotFit = DrawingPrintHideDimensionsThatCanNotFit;
            _settingsOptimizationRender.DrawingScreenPanelLabelShouldFollowLongestSide = DrawingScreenPanelLabelShouldFollowLongestSide;
            _settingsOptimizationRender.DrawingPrintPanelLabelShouldFollowLongestSide = DrawingPrintPanelLabelShouldFollowLongestSide;
            _optimizationSettingsChangedNotification.Notify();
        }

        /// <summary>
        /// Cancel leaves both stores untouched and sends no notification.
        /// </summary>
        private void Cancel(object o)
        {
            DialogCancel();
        }


        public bool DrawingPrintHideDimensionsThatCanNotFit
        {
            get { return _drawingPrintHideDimensionsThatCanNotFit; }
            set
            {
                // An equal value returns early and raises no PropertyChanged; all five setters use
                // the same guard.
                if (value == _drawingPrintHideDimensionsThatCanNotFit) return;
                _drawingPrintHideDimensionsThatCanNotFit = value;
                OnPropertyChanged("DrawingPrintHideDimensionsThatCanNotFit");
            }
        }

        public bool DrawingPrintPanelLabelShouldFollowLongestSide
        {
            get { return _drawingPrintPanelLabelShouldFollowLongestSide; }
            set
            {
                if (value == _drawingPrintPanelLabelShouldFollowLongestSide) return;
                _drawingPrintPanelLabelShouldFollowLongestSide = value;
                OnPropertyChanged("DrawingPrintPanelLabelShouldFollowLongestSide");
            }
        }

        /// <summary>
        /// This option is kept in the localization settings, unlike the other four, which belong to
        /// the render settings.
        /// </summary>
        public bool DimensionsDisplayLengthFirst
        {
            get { return _dimensionsDisplayLengthFirst; }
            set
            {
                if (value == _dimensionsDisplayLengthFirst) return;
                _dimensionsDisplayLengthFirst = value;
                OnPropertyChanged("DimensionsDisplayLengthFirst");
            }
        }

        public bool DrawingScreenHideDimensionsThatCanNotFit
        {
            get { return _drawingScreenHideDimensionsThatCanNotFit; }
            set
            {
                if (value == _drawingScreenHideDimensionsThatCanNotFit) return;
                _drawingScreenHideDimensionsThatCanNotFit = value;
                OnPropertyChanged("DrawingScreenHideDimensionsThatCanNotFit");
            }
        }

        public bool DrawingScreenPanelLabelShouldFollowLongestSide
        {
            get { return _drawingScreenPanelLabelShouldFollowLongestSide; }
            set
            {
                if (value == _drawingScreenPanelLabelShouldFollowLongestSide) return;
                _drawingScreenPanelLabelShouldFollowLongestSide = value;
                OnPropertyChanged("DrawingScreenPanelLabelShouldFollowLongestSide");
            }
        }
    }
}
