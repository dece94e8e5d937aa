/*
 * Backs the window in which the user sets how many copies of each report of one category to print
 * in one batch. Select refuses an all-zero batch with a warning and otherwise sets DialogResult and
 * closes; Cancel only closes.
 */
using System.Collections.Generic;
using System.Linq;
using LorlaLia.Dialog;
using LorlaLia.Dialog.Interfaces;
using LorlaLia.Infrastructure.Interfaces;
using LorlaLia.Languages.Properties;
using LorlaLia.Measurements.Interfaces;
using LorlaLia.Report.Interfaces;
using LorlaLia.Settings.Interfaces;
using Microsoft.Practices.Prism.Commands;

namespace LorlaLia.Reports
{
    public class PrintBatchSelectViewModel : DialogViewModelBase
    {
        private readonly INotificationDialog _notificationDialog;

        public PrintBatchSelectViewModel(ReportCategory category, ISettingsBatchPrint settingsBatchPrint,
            IReportCategories reportCategories, INotificationDialog notificationDialog,
            IConvertMeasurementToText convertMeasurementToText, string header, string displayMessage,
            ILorlaLiaEnvironment lorlaLiaEnvironment)
        {
            _notificationDialog = notificationDialog;
            PrintHeader = header;
            PrintMessage = displayMessage;
            VisisbleReports = reportCategories.GetAvailableReports()
                .Where(x => x.Category == category && x.IsAvailable).ToList();
            SelectCommand = new DelegateCommand<object>(o => OnSelect());
            CancelCommand = new DelegateCommand<object>(o => DialogCancel());
        }

        public DelegateCommand<object> SelectCommand { get; }
        public DelegateCommand<object> CancelCommand { get; }
        public string PrintHeader { get; }
        public string PrintMessage { get; }
        public List<IReportType> VisisbleReports { get; }

        private void OnSelect()
        {
            if (VisisbleReports.All(x => x.Copies <= 0))
            {
                _notificationDialog.ShowWarning(Resources.PleaseIndicateAtLeastOneReportToBePrinted);
                return;
            }

            DialogOk();
        }
    }
}
