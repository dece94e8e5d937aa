/*
 * Opens the shared batch selection window with a title and message the caller supplies. The
 * constructor stores the header and display text with the injected services. Show builds a
 * PrintBatchSelectViewModel for the Report category, binds it to a new
 * PrintBatchSelectView, shows the window through ShowDialogModal and returns the view model.
 */
using LorlaLia.InfraStructure.Xaml;
using LorlaLia.Measurements.Interfaces;
using LorlaLia.Report;
using LorlaLia.Report.Interfaces;
using LorlaLia.Settings.Interfaces;
using LorlaLia.Dialog.Interfaces;

namespace LorlaLia.Reports
{
    public class PrintBatchSelectDialog : IPrintBatchSelectDialog
    {
        private readonly ISettingsBatchPrint _settingsBatchPrint;
        private readonly ReportCategories _reportCategories;
        private readonly INotificationDialog _notificationDialog;
        /// <summary>
        /// The header and display message come from the constructor, so a single class can serve
        /// any Report-category selection with its own wording.
        /// </summary>
        private readonly string _header;
        private readonly string _displayMessage;
        private IConvertMeasurementToText _convertMeasurementToText;
        private readonly LorlaLia.Infrastructure.Interfaces.ILorlaLiaEnvironment _lorlaLiaEnvironment;

        public PrintBatchSelectDialog(ISettingsBatchPrint settingsBatchPrint, ReportCategories reportCategories, INotificationDialog notificationDialog, IConvertMeasurementToText convertMeasurementToText, string header, string displayMessage, LorlaLia.Infrastructure.Interfaces.ILorlaLiaEnvironment lorlaLiaEnvironment)
        {
            _lorlaLiaEnvironment = lorlaLiaEnvironment;
            _settingsBatchPrint = settingsBatchPrint;
            _reportCategories = reportCategories;
            _convertMeasurementToText = convertMeasurementToText;
            _notificationDialog = notificationDialog;
            _header = header;
            _displayMessage = displayMessage;
        }

        public PrintBatchSelectViewModel Show()
        {
            // The category is always Report here; only the texts vary with the instance.
            var printSelectViewModel = new PrintBatchSelectViewModel(
                ReportCategory.Report,
                _settingsBatchPrint,
                _reportCategories,
                _notificationDialog,
                _convertMeasurementToText,
                _header, 
                _displayMessage,
                _lorlaLiaEnvironment
                );

            PrintBatchSelectView resultsWindow = new PrintBatchSelectView {DataContext = printSelectViewModel};
            resultsWindow.ShowDialogModal();
            // The same view model the window was bound to is returned, so the caller can read the
            // user's selection from it.
            return printSelectViewModel;
        }
    }
}
