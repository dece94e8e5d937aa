/*
 * Opens the batch report selection window. Show builds a PrintBatchSelectViewModel for the
 * Report category, with the batch-reports title and prompt text. It binds that view model
 * as the DataContext of a new PrintBatchSelectView, shows the window through ShowDialogModal and
 * returns the view model to the caller.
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
    public class PrintBatchReportsSelectDialog : IPrintBatchReportsSelectDialog
    {
        private readonly ISettingsBatchPrint _settingsBatchPrint;
        private readonly ReportCategories _reportCategories;
        private readonly INotificationDialog _notificationDialog;
        private IConvertMeasurementToText _convertMeasurementToText;
        private readonly LorlaLia.Infrastructure.Interfaces.ILorlaLiaEnvironment _lorlaLiaEnvironment;

        public PrintBatchReportsSelectDialog(ISettingsBatchPrint settingsBatchPrint, ReportCategories reportCategories, INotificationDialog notificationDialog, IConvertMeasurementToText convertMeasurementToText, LorlaLia.Infrastructure.Interfaces.ILorlaLiaEnvironment lorlaLiaEnvironment)
        {
            _settingsBatchPrint = settingsBatchPrint;
            _reportCategories = reportCategories;
            _convertMeasurementToText = convertMeasurementToText;
            _notificationDialog = notificationDialog;
            _lorlaLiaEnvironment = lorlaLiaEnvironment;
        }

        public PrintBatchSelectViewModel Show()
        {
            // Only the category and the two resource texts set this dialog apart from the label
            // dialog, because both use the same view model and window.
            var printSelectViewModel = new PrintBatchSelectViewModel(
                ReportCategory.Report,
                _settingsBatchPrint,
                _reportCategories,
                _notificationDialog,
                _convertMeasurementToText,
                Resources.BatchReports,
                Resources.SelectTheReportsYouWantToPrint,
                _lorlaLiaEnvironment
                );

            PrintBatchSelectView resultsWindow = new PrintBatchSelectView {DataContext = printSelectViewModel};
            resultsWindow.ShowDialogModal();
            // The caller reads the user's selection from the returned view model after the window
            // call returns.
            return printSelectViewModel;
        }
    }
}
