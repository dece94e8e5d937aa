/*
 * Dialog view model that collects a grooving's offset, width, depth and length and, on save, joins
 * them into one comma-separated string. Offset, width and depth start from the optimizer settings
 * defaults, while length is fixed by the caller. Save sets IsSaved, builds GroovingString and then
 * sets CloseWindow. Cancel clears IsSaved and sets CloseWindow without touching the string. After
 * the window closes, IsSaved tells whether GroovingString was rebuilt.
 */
using System;
using System.Globalization;
using LorlaLia.InfraStructure.Xaml;
using LorlaLia.Languages;
using LorlaLia.Measurements.Interfaces;
using LorlaLia.Presentation.Settings.Interfaces;
using LorlaLia.Settings.Interfaces;
using Microsoft.Practices.Prism.Commands;

namespace LorlaLia.InputItems.Plugins.Panel
{
    public class GroovingInputPromptViewModel : ViewModelBase
    {
        private readonly IConvertMeasurementToText _convertMeasurementToText;
        private string _groovingString;
        private readonly IOptimizationSettingsGroovingSelectorFactory _optimizationSettingsGroovingSelectorFactory;

        /// <summary>
        /// The convertMeasurementToText argument may be null; Save then falls back to plain
        /// invariant-culture numbers instead of calling the converter.
        /// </summary>
        public GroovingInputPromptViewModel(ISettingsOptimizer settings,
            double length, IOptimizationSettingsGroovingSelectorFactory optimizationSettingsGroovingSelectorFactory, string title,IConvertMeasurementToText convertMeasurementToText )
        {
           Title = title;
            _optimizationSettingsGroovingSelectorFactory = optimizationSettingsGroovingSelectorFactory;
            Length = length;
            _convertMeasurementToText = convertMeasurementToText;
            Depth = Convert.ToDouble(settings.DefaultGroovingDepth);
            Width = Convert.ToDouble(settings.DefaultGroovingWidth);
            Offset = Convert.ToDouble(settings.DefaultGroovingOffset);
            // The string is assigned before CloseWindow, so anything reacting to the close already
            // sees the new value.
            SaveCommand = new DelegateCommand<object>(o =>
                                                          {
                                                              IsSaved = true;
                                                              
                                                              if(_convertMeasurementToText==null)
                                                              {
                                                                  // The order is offset, width, depth, length, which
                                                                  // differs from the constructor order. For Offset 10,
                                                                  // Width 3.5, Depth 2 and Length 1200 the result is
                                                                  // "10,3.5,2,1200". The invariant culture keeps the
                                                                  // decimal point, so a comma-decimal culture cannot
                                                                  // turn 3.5 into "3,5" and break the comma
                                                                  // separation.
                                                                  GroovingString = Offset.ToString(CultureInfo.InvariantCulture) + "," +
                                                                                   Width.ToString(CultureInfo.InvariantCulture) + "," +
                                                                                   Depth.ToString(CultureInfo.InvariantCulture)+ "," + Length.ToString(CultureInfo.InvariantCulture);
                                                              }
                                                              else
                                                              {
                                                                  // The same four values in the same order, each
                                                                  // formatted by the converter instead of by invariant
                                                                  // ToString.
                                                                  GroovingString = _convertMeasurementToText.ConvertBaseMeasureToString(Offset) + "," + _convertMeasurementToText.ConvertBaseMeasureToString(Width) + "," + _convertMeasurementToText.ConvertBaseMeasureToString(Depth)+ "," + _convertMeasurementToText.ConvertBaseMeasureToString(Length);
                                                              }
                                                              CloseWindow = true;
                                                          },
                                                       o => true);
            // GroovingString keeps whatever it held before, so callers must check IsSaved rather
            // than the string.
            CancelCommand = new DelegateCommand<object>(o =>
                                                            {
                                                                IsSaved = false;
                                                             
                                                                CloseWindow = true;
                                                            },
                                                        o => true);

            // Only opens the grooving settings dialog; the four values already shown are not
            // reloaded afterwards.
            ViewGroovingSettingsCommand = new DelegateCommand<object>(
                o =>
                {
                    _optimizationSettingsGroovingSelectorFactory.ShowDialog();

                },
                o => true);
        }
        /// <summary>
        /// Raises a change notification on every set, even when the value is unchanged.
        /// </summary>
        public string GroovingString
        {
            get { return _groovingString; }
            set
            {
                _groovingString = value;
                OnPropertyChanged("GroovingString");
            }
        }

        /// <summary>
        /// Stays false until Save runs, so closing the window any other way counts as not saved.
        /// </summary>
        public bool IsSaved { get; private set; }

        /// <summary>
        /// These dimensions raise no change notification, so setting them from code will not
        /// refresh a bound view.
        /// </summary>
        public double Length { get; set; }
        public double Depth { get; set; }
        public double Width { get; set; }
        public double Offset { get; set; }

        public string Title { get; set; }
        public DelegateCommand<object> SaveCommand { get; private set; }
      public DelegateCommand<object> CancelCommand { get; private set; }

        public DelegateCommand<object> ViewGroovingSettingsCommand { get; private set; }
    }
}
