/*
 * Edits the default grooving depth, width and offset as text and saves them back to
 * ISettingsOptimizer. The constructor copies the three stored values into bindable properties and
 * keeps a second, read-only snapshot of them. SelectCommand compares the edited text with that
 * snapshot. On any difference it writes all three values and raises the change notification, then
 * closes with OK; CancelCommand closes without saving. A reset fills fixed defaults after a Yes in
 * a message box, and FocusNextElementCommand moves keyboard focus forward.
 */
using Microsoft.Practices.Prism.Commands;
using System;
using System.Windows.Input;
using LorlaLia.Dialog;
using LorlaLia.Interfaces.Jobs;
using LorlaLia.Languages.Properties;
using LorlaLia.Settings.Interfaces;
using System.Windows;

namespace LorlaLia.Presentation.Settings
{
    public class OptimizationSettingsGroovingSelectorViewModel : DialogViewModelBase
    {
        #region Private Fields

        /// <summary>
        /// Held as text exactly as typed; this class does no parsing or range check on these
        /// values.
        /// </summary>
        private string _groovingOffset;
        private string _groovingWidth;
        private string _groovingDepth;

        #endregion // Private

        #region Construction

        public OptimizationSettingsGroovingSelectorViewModel(
            ISettingsOptimizer optimizerSettings,
            IOptimizationSettingsChangedNotification optimizationSettingsChangedNotification)
        {
            _settingsOptimizer = optimizerSettings;

            _optimizationSettingsChangedNotification = optimizationSettingsChangedNotification;

            #region Initialize Properties

            GroovingDepth = optimizerSettings.DefaultGroovingDepth;
            GroovingOffset = optimizerSettings.DefaultGroovingOffset;
            GroovingWidth = optimizerSettings.DefaultGroovingWidth;

            #endregion // Initialize Properties

            FocusNextElementCommand = new DelegateCommand<object>(FocusNextElement);
            SelectCommand = new DelegateCommand<object>(s => PostCommmand());
            CancelCommand = new DelegateCommand<object>(s => DialogCancel());
            ResetOptimizationSettingsCommand = new DelegateCommand<object>(ResetOptimizationSettings);

            // Snapshot for change detection in PostCommmand; neither edits nor a reset update it.
            _defaultGroovingDepth = optimizerSettings.DefaultGroovingDepth;
            _defaultGroovingOffset = optimizerSettings.DefaultGroovingOffset;
            _defaultGroovingWidth = optimizerSettings.DefaultGroovingWidth;
        }

        #endregion // Construction

        #region Public Properties

        public DelegateCommand<object> ResetOptimizationSettingsCommand { get; private set; }

        public DelegateCommand<object> SelectCommand { get; private set; }

        public DelegateCommand<object> CancelCommand { get; private set; }

        public DelegateCommand<object> FocusNextElementCommand { get; private set; }

        /// <summary>
        /// Moves focus from the element that has keyboard focus to the next one in tab order;
        /// nothing happens when no UIElement has focus.
        /// </summary>
        public void FocusNextElement(object o)
        {
            UIElement ele = Keyboard.FocusedElement as UIElement;
            if (ele == null)
                return;
            TraversalRequest tRequest = new TraversalRequest(FocusNavigationDirection.Next);
            Boolean focusMoved = ele.MoveFocus(tRequest);
        }

        /// <summary>
        /// Fills the fixed default strings only after the user answers Yes; they stay in memory
        /// until SelectCommand saves them.
        /// </summary>
        private void ResetOptimizationSettings(object o)
        {
            MessageBoxResult result = MessageBox.Show(Resources.AreYouSureYouWantToRestoreDefaultValues,
                                                                 "",
                                                                 MessageBoxButton.YesNo);

            if (result != MessageBoxResult.Yes)
                return;

            GroovingDepth = "1/4";
            GroovingWidth = "1/4";
            GroovingOffset = "0";
        }

        public string GroovingOffset
        {
            get
            {
                return _groovingOffset;
            }
            set
            {
                _groovingOffset = value;
                OnPropertyChanged("GroovingOffset");
            }

        }

        public string GroovingWidth
        {
            get
            {
                return _groovingWidth;
            }
            set
            {
                _groovingWidth = value;
                OnPropertyChanged("GroovingWidth");
            }

        }

        public string GroovingDepth
        {
            get
            {
                return _groovingDepth;
            }
            set
            {
                _groovingDepth = value;
                OnPropertyChanged("GroovingDepth");
            }

        }

        #endregion // Public

        #region Private Methods, Commands

        /// <summary>
        /// Strings are compared by value, so any difference in the typed text counts as a change,
        /// and one changed field rewrites all three. For example, if only the depth text differs
        /// from the snapshot, depth, width and offset are all written and the notification is
        /// raised once.
        /// </summary>
        private void PostCommmand()
        {
            if (_defaultGroovingOffset != GroovingOffset
                || _defaultGroovingDepth != GroovingDepth
                || _defaultGroovingWidth != GroovingWidth)
            {
                _settingsOptimizer.DefaultGroovingDepth = GroovingDepth;
                _settingsOptimizer.DefaultGroovingWidth = GroovingWidth;
                _settingsOptimizer.DefaultGroovingOffset = GroovingOffset;

                _optimizationSettingsChangedNotification.Notify();
            }

            DialogOk();
        }

        private readonly ISettingsOptimizer _settingsOptimizer;

        private readonly IOptimizationSettingsChangedNotification _optimizationSettingsChangedNotification;
        private readonly string _defaultGroovingDepth;
        private readonly string _defaultGroovingOffset;
        private readonly string _defaultGroovingWidth;

	    #endregion // Private Methods, Commands
    }
}
