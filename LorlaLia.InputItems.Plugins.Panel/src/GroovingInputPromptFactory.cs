/*
 * Shows the groove prompt. It builds a GroovingInputPromptViewModel from the settings, the given
 * length, the grooving settings selector, the title and the converter. It then opens
 * GroovingInputPromptView owned by the first open PanelItemView and returns that view model for
 * the caller to read.
 */
using LorlaLia.Presentation.Settings.Interfaces;
using LorlaLia.Settings.Interfaces;
using System.Windows;
using System.Linq;
using LorlaLia.Measurements.Interfaces;
using LorlaLia.Dialog;

namespace LorlaLia.InputItems.Plugins.Panel
{
    public class GroovingInputPromptFactory : IGroovingInputPromptFactory
    {
        private readonly ISettingsOptimizer settings;
        private readonly IOptimizationSettingsGroovingSelectorFactory optimizationSettingsGroovingSelectorFactory;
        private readonly IConvertMeasurementToText convertMeasurementToText;
        public GroovingInputPromptFactory(ISettingsOptimizer settings, IOptimizationSettingsGroovingSelectorFactory optimizationSettingsGroovingSelectorFactory, IConvertMeasurementToText convertMeasurementToText)
        {
            this.settings = settings;
            this.optimizationSettingsGroovingSelectorFactory = optimizationSettingsGroovingSelectorFactory;
            this.convertMeasurementToText = convertMeasurementToText;
        }

        public GroovingInputPromptViewModel ShowDialog(double length, string title)
        {
            var viewModel = new GroovingInputPromptViewModel(settings, length, optimizationSettingsGroovingSelectorFactory, title, convertMeasurementToText);
            var view = new GroovingInputPromptView();
            view.DataContext = viewModel;
            // First() throws if no PanelItemView window is open. The dialog result is discarded,
            // and the view model carries the outcome.
            var result = view.ShowDialogModal(Application.Current.Windows.OfType<PanelItemView>().First());
            return viewModel;
        }
    }
}
