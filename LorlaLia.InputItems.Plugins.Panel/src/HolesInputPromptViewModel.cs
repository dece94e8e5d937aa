/*
 * Collects one hole's position, depth and diameter in a modal prompt and turns them into a
 * comma-separated string, the field separator of the holes parser. The factory builds a view model
 * whose Depth and Diameter start from the optimizer settings defaults. It shows the window owned by
 * the open panel window and then returns the same view model. The caller reads IsSaved and
 * HoleString from it once the dialog has closed. Save and Cancel both set CloseWindow, and only
 * Save fills HoleString.
 */
using LorlaLia.Dialog;
using LorlaLia.InfraStructure.Xaml;
using LorlaLia.Infrastructure.Interfaces;
using LorlaLia.EventAggregation;
using Microsoft.Practices.Prism.Commands;
using System.Linq;
using System.Windows;
using LorlaLia.Settings.Interfaces;
using LorlaLia.Presentation.Settings.Interfaces;
using System.Globalization;
using LorlaLia.Measurements.Interfaces;
using System.Runtime.CompilerServices;

namespace LorlaLia.InputItems.Plugins.Panel
{
    public class HolesInputPromptViewModel : ViewModelBase
    {
        /// <summary>
        /// Backing field for HoleString; it stays null until Save runs.
        /// </summary>
        private string holeString;
        private readonly IOptimizationSettingsHolesSelectorFactory optimizationSettingsHolesSelectorFactory;
        private readonly IConvertMeasurementToText convertMeasurementToText;
        public string HoleString
        {
            get { return holeString; }
            set
            {
                holeString = value;
                OnPropertyChanged("HoleString");
            }
        }

        /// <summary>
        /// False by default, so closing the window without either command reads as not saved.
        /// </summary>
        public bool IsSaved { get; private set; }
        public string Depth { get; set; }
        public string Diameter { get; set; }
        public string Title { get; set; }
        /// <summary>
        /// X and Y start at 0 unless the view binds new values before Save.
        /// </summary>
        public double XMeasurement { get; set; }
        public double YMeasurement { get; set; }

        public HolesInputPromptViewModel(ISettingsOptimizer settings, IOptimizationSettingsHolesSelectorFactory optimizationSettingsHolesSelectorFactory, string title, IConvertMeasurementToText convertMeasurementToText) : base()
        {
            Title = title;
            this.optimizationSettingsHolesSelectorFactory = optimizationSettingsHolesSelectorFactory;
            Depth = settings.DefaultHoleDepth;
            Diameter = settings.DefaultHoleDiameter;
            this.convertMeasurementToText = convertMeasurementToText;

            SaveCommand = new DelegateCommand<object>(
                a => {
                    IsSaved = true;
                    // Without a converter, the values are joined as text: X=100, Y=50, Depth "10"
                    // and Diameter "8" give "100,50,10,8". Depth and Diameter are strings, so they
                    // go through exactly as entered.
                    if (this.convertMeasurementToText == null)
                    {
                        HoleString = XMeasurement.ToString(CultureInfo.InvariantCulture) + ","
                            + YMeasurement.ToString(CultureInfo.InvariantCulture) + "," + Depth.ToString(CultureInfo.InvariantCulture) + "," + Diameter.ToString(CultureInfo.InvariantCulture);
                    }
                    else
                    {
                        double diameter;
                        double depth;
                        double x;
                        double y;
                        // Text that fails to parse in the current culture keeps the dialog open
                        // and shows a message instead of saving a value.
                        if (!double.TryParse(Diameter, out diameter) || !double.TryParse(Depth, out depth))
                        {
                            IsSaved = false;
                            ShowDiameterAndDepthMustBeNumbers();
                            return;
                        }
                        // X and Y are already doubles; formatting and reparsing them in the
                        // current culture returns the same value, for example 12.5.
                        double.TryParse(XMeasurement.ToString(), out x);
                        double.TryParse(YMeasurement.ToString(), out y);
                        HoleString = this.convertMeasurementToText.ConvertBaseMeasureToString(x) + "," + this.convertMeasurementToText.ConvertBaseMeasureToString(y) + "," + this.convertMeasurementToText.ConvertBaseMeasureToString(depth) + "," + this.convertMeasurementToText.ConvertBaseMeasureToString(diameter);
                    }
                    // Set only after HoleString is built, so the caller never sees a closed, saved
                    // dialog without its string.
                    CloseWindow = true;
                },
                a => true);

            CancelCommand = new DelegateCommand<object>(
                a =>
                {
                    IsSaved = false;
                    CloseWindow = true;
                },
                a => true);

            ViewGroovingSettingsCommand = new DelegateCommand<object>(
                a =>
                {
                    // Opens the hole settings dialog. Depth and Diameter were copied from settings
                    // in the constructor and are not re-read afterwards.
                    this.optimizationSettingsHolesSelectorFactory.ShowDialog();
                },
                a => true);
        }

        /// <summary>
        /// A method of its own, so the Save command loads the message box only when Diameter or
        /// Depth fails to parse.
        /// </summary>
        private void ShowDiameterAndDepthMustBeNumbers()
        {
            MessageBox.Show("Diameter and depth must be numbers.", Title);
        }

        public DelegateCommand<object> SaveCommand { get; private set; }

        public DelegateCommand<object> CancelCommand { get; private set; }

        public DelegateCommand<object> ViewGroovingSettingsCommand { get; private set; }
    }

    public class HolesInputPromptFactory : IHolesInputPromptFactory
    {
        private readonly ISettingsOptimizer settings;
        private readonly IOptimizationSettingsHolesSelectorFactory optimizationSettingsHolesSelectorFactory;
        private readonly IConvertMeasurementToText convertMeasurementToText;
        public HolesInputPromptFactory(ISettingsOptimizer settings, IOptimizationSettingsHolesSelectorFactory optimizationSettingsHolesSelectorFactory, IConvertMeasurementToText convertMeasurementToText)
        {
            this.convertMeasurementToText = convertMeasurementToText;
            this.settings = settings;
            this.optimizationSettingsHolesSelectorFactory = optimizationSettingsHolesSelectorFactory;
        }

        public HolesInputPromptViewModel ShowDialog(string title)
        {
            // A new view model per call, so every prompt starts again from the current settings
            // defaults.
            var viewModel = new HolesInputPromptViewModel(settings, optimizationSettingsHolesSelectorFactory, title, convertMeasurementToText);
            var view = new HolesInputPromptView();
            view.DataContext = viewModel;
            // First() throws InvalidOperationException if no PanelItemView window is open. The
            // result is not used, and callers learn the outcome from IsSaved and HoleString.
            var result = view.ShowDialogModal(Application.Current.Windows.OfType<PanelItemView>().First());
            return viewModel;
        }
    }
}
