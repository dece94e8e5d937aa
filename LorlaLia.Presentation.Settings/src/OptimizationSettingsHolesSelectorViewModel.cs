/*
 * Edits the default hole depth and diameter from the optimizer settings through a modal dialog,
 * keeping both as plain strings. The constructor copies the stored values into the editable
 * properties and keeps a snapshot of them, and the view binds to those properties and to the
 * commands. Nothing reaches the settings store until Select runs. Select writes both values and
 * fires one change notification only when either string differs from the snapshot. Cancel closes
 * the dialog and drops all edits.
 */
using System.Windows;
using System.Windows.Input;
using LorlaLia.Dialog;
using Microsoft.Practices.Prism.Commands;
using LorlaLia.Interfaces.Jobs;
using LorlaLia.Settings.Interfaces;

namespace LorlaLia.Presentation.Settings
{
    public class OptimizationSettingsHolesSelectorViewModel : DialogViewModelBase
    {
        private string _holeDiameter;
        private string _holeDepth;
        /// <summary>
        /// Snapshot taken at construction; Select compares against these values, not against
        /// whatever the store holds later.
        /// </summary>
        private readonly string _initialDefaultHoleDiameter;
        private readonly string _initialDefaultHoleDepth;
        private readonly IOptimizationSettingsChangedNotification _optimizationSettingsChangedNotification;
        private readonly ISettingsOptimizer _settingsOptimizer;

        public OptimizationSettingsHolesSelectorViewModel(ISettingsOptimizer optimizerSettings,
            IOptimizationSettingsChangedNotification optimizationSettingsChangedNotification)
        {
            HoleDepth = optimizerSettings.DefaultHoleDepth;
            HoleDiameter = optimizerSettings.DefaultHoleDiameter;
            _settingsOptimizer = optimizerSettings;
            _optimizationSettingsChangedNotification = optimizationSettingsChangedNotification;
            // All four commands are always executable, because CanExecute returns true for every
            // parameter.
            FocusNextElementCommand = new DelegateCommand<object>(FocusNextElement, o => true);
            SelectCommand = new DelegateCommand<object>(Select, o => true);
            CancelCommand = new DelegateCommand<object>(Cancel, o => true);
            ResetOptimizationSettingsCommand = new DelegateCommand<object>(ResetOptimizationSettings, o => true);
            _initialDefaultHoleDepth = optimizerSettings.DefaultHoleDepth;
            _initialDefaultHoleDiameter = optimizerSettings.DefaultHoleDiameter;
        }

        public DelegateCommand<object> ResetOptimizationSettingsCommand { get; private set; }

        public DelegateCommand<object> SelectCommand { get; private set; }

        public DelegateCommand<object> CancelCommand { get; private set; }

        public DelegateCommand<object> FocusNextElementCommand { get; private set; }

        private void ResetOptimizationSettings(object o)
        {
            var messageBoxResult = MessageBox.Show(Languages.Properties.Resources.AreYouSureYouWantToRestoreDefaultValues,
                 "" , MessageBoxButton.YesNo);

            if (messageBoxResult == MessageBoxResult.Yes)
            {
                // The defaults go into the edit fields only; they are saved only if Select later
                // finds a difference from the snapshot.
                HoleDepth = "50.0";
                HoleDiameter = "6.0";
            }
        }

        public void FocusNextElement(object o)
        {
            // Focus moves to the next element in tab order, starting from the element that has
            // keyboard focus; if no UIElement is focused, nothing happens.
            var keyboardFocus = Keyboard.FocusedElement as UIElement;

            if (keyboardFocus == null)
            { return; }

            var tRequest = new TraversalRequest(FocusNavigationDirection.Next);
            var nextFocus = keyboardFocus.MoveFocus(tRequest);
        }

        public string HoleDiameter
        {
            get { return _holeDiameter; }
            set
            {
                _holeDiameter = value;
                OnPropertyChanged("HoleDiameter");
            }
        }

        public string HoleDepth
        {
            get { return _holeDepth; }
            set
            {
                _holeDepth = value;
                OnPropertyChanged("HoleDepth");
            }
        }

        private void Select(object o)
        {
            // The comparison is on the text, so a stored "6.0" edited to "6" counts as a change
            // and is saved as "6".
            if (_initialDefaultHoleDiameter != HoleDiameter
                || _initialDefaultHoleDepth != HoleDepth)
            {
                _settingsOptimizer.DefaultHoleDepth = HoleDepth;
                _settingsOptimizer.DefaultHoleDiameter = HoleDiameter;
                _optimizationSettingsChangedNotification.Notify();
            }

            // The dialog closes with OK whether or not anything was saved.
            DialogOk();
        }

        private void Cancel(object o)
        {
            DialogCancel();
        }
    }
}
