/*
 * Backs a dialog for picking a measurement unit. It offers the list from Measurement.Measurements,
 * holds the choice in SelectedMeasurement, and closes with DialogResult true on select or false on
 * cancel.
 */
using System.Collections.Generic;
using LorlaLiaCommon.Globalization;
using Microsoft.Practices.Composite.Presentation.Commands;
using LorlaLiaSettings;

namespace LorlaLia.Forms.ViewModels
{
    public class MeasurementSelectorViewModel : ViewModelBase
    {
        #region Commands

        public DelegateCommand<object> SelectCommand { get; private set; }
        public DelegateCommand<object> CancelCommand { get; private set; }
        #endregion


        #region Can Execute Functions
        private bool CanSet(object arg)
        {
            return true;
        }
        private bool CanShowHelp(object arg)
        {
            return true;
        }
        #endregion


       

        #region Event Handlers
        /// <summary>
        /// The dialog closes with true even if no measurement has been selected.
        /// </summary>
        private void OnSelectExecute(object obj)
        {
            DialogResult = true;

            CloseWindow = true;
        }

        private void OnCancelExecute(object obj)
        {
            DialogResult = false;

            CloseWindow = true;
        }
        #endregion

        #region Public Functions


        public List<Measurement> Measurements { get { return Measurement.Measurements; } }
        #endregion
        Measurement _selectedMeasurement;
        public Measurement SelectedMeasurement
        {
            get { return _selectedMeasurement; }
            set
            {
                // Notifies only on an actual change, so setting the same value again raises no
                // PropertyChanged.
                if (_selectedMeasurement != value)
                {
                    _selectedMeasurement = value;
                    OnPropertyChanged("SelectedMeasurement");
                }
            }
        }
    }
}
