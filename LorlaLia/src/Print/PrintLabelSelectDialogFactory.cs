/*
 * Asks for the label to print, starting at the last printed label.
 */
using LorlaLia.Languages.Properties;
using LorlaLia.Report.Interfaces;
using LorlaLia.Reports;
using LorlaLia.Settings.Interfaces.Entity;

namespace LorlaLia.Print
{
    public class PrintLabelSelectDialogFactory : IPrintLabelSelectDialogFactory
    {
        private readonly IPrintSelectDialogFactory _printSelectDialogFactory;
        private readonly ISettingsMiscWrapper _settingsMiscWrapper;

        public PrintLabelSelectDialogFactory(IPrintSelectDialogFactory printSelectDialogFactory, ISettingsMiscWrapper settingsMiscWrapper)
        {
            _printSelectDialogFactory = printSelectDialogFactory;
            _settingsMiscWrapper = settingsMiscWrapper;
        }

        public PrintSelectViewModel Show()
        {
            return _printSelectDialogFactory.Show(ReportCategory.Label, Resources.PrintLabel,
                Resources.SelectTheLabelYouWantToPrint, _settingsMiscWrapper.LastPrintedLabel);
        }
    }
}
