/*
 * Asks for the report to print, starting at the last printed report.
 */
using LorlaLia.Languages.Properties;
using LorlaLia.Report.Interfaces;
using LorlaLia.Reports;
using LorlaLia.Settings.Interfaces.Entity;

namespace LorlaLia.Print
{
    public class PrintReportSelectDialogFactory : IPrintReportSelectDialogFactory
    {
        private readonly IPrintSelectDialogFactory _printSelectDialogFactory;
        private readonly ISettingsMiscWrapper _settingsMiscWrapper;

        public PrintReportSelectDialogFactory(IPrintSelectDialogFactory printSelectDialogFactory, ISettingsMiscWrapper settingsMiscWrapper)
        {
            _printSelectDialogFactory = printSelectDialogFactory;
            _settingsMiscWrapper = settingsMiscWrapper;
        }

        public PrintSelectViewModel Show()
        {
            return _printSelectDialogFactory.Show(ReportCategory.Report, Resources.PrintReport,
                Resources.SelectTheReportYouWantToPrint, _settingsMiscWrapper.LastPrintedReport);
        }
    }
}
