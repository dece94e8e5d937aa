/*
 * Opens the batch label selection window. Show builds a PrintBatchSelectViewModel fixed to the
 * Label report category, with the batch-labels title and prompt text. It makes that view model
 * the DataContext of a new PrintBatchSelectView, shows the window through ShowDialogModal and
 * returns the same view model to the caller.
 */
using LorlaLia.InfraStructure.Xaml;
using LorlaLia.Measurements.Interfaces;
using LorlaLia.Languages.Properties;
using LorlaLia.Report;
using LorlaLia.Report.Interfaces;
using LorlaLia.Settings.Interfaces;
using LorlaLia.Dialog.Interfaces;

namespace LorlaLia.Reports
{
    public class PrintBatchLabelsSelectDialog : IPrintBatchLabelsSelectDialog
    {
        private readonly ISettingsBatchPrint _settingsBatchPrint;
        private readonly ReportCategories _reportCategories;
        private readonly INotificationDialog _notificationDialog;
        private IConvertMeasurementToText _convertMeasurementsToText;
        private readonly LorlaLia.Infrastructure.Interfaces.ILorlaLiaEnvironment _lorlaLiaEnvironment;

        public PrintBatchLabelsSelectDialog(ISettingsBatchPrint settingsBatchPrint, ReportCategories reportCategories, INotificationDialog notificationDialog, IConvertMeasurementToText convertMeasurementToText, LorlaLia.Infrastructure.Interfaces.ILorlaLiaEnvironment lorlaLiaEnvironment)
        {
            _lorlaLiaEnvironment = lorlaLiaEnvironment;
            _settingsBatchPrint = settingsBatchPrint;
            _reportCategories = reportCategories;
            _notificationDialog = notificationDialog;
            _convertMeasurementsToText = convertMeasurementToText;
        }

        public PrintBatchSelectViewModel Show()
        {
            // A new view model and window are built on every call, so anything kept between calls
            // lives only in the injected settings objects.
            var printSelectViewModel = new PrintBatchSelectViewModel(
                ReportCategory.Label,
                _settingsBatchPrint,
                _reportCategories,
                _notificationDialog,
                _convertMeasurementsToText,
                Resources.BatchLabels,
                Resources.SelectTheLabelsYouWantToPrint,
                _lorlaLiaEnvironment
                );

            PrintBatchSelectView resultsWindow = new PrintBatchSelectView {DataContext = printSelectViewModel};
            resultsWindow.ShowDialogModal();
            // The caller reads the user's choices from this returned view model, the same instance
            // the window was bound to.
            return printSelectViewModel;
        }
    }
}
