/*
 * Prints a label report through another print command after storing its name as the last printed
 * label. A report whose runtime type is exactly NullReport is skipped and nothing is recorded.
 */
namespace LorlaLia.Infrastructure.Print
{
    using LorlaLia.Infrastructure.Print.Interfaces;
    using LorlaLia.Report;
    using LorlaLia.Report.Interfaces;
    using LorlaLia.Settings.Interfaces.Entity;

    public class LabelPrintCommand : ILabelPrintCommand, IPrintCommand
    {
        private readonly ISettingsMiscWrapper _settingsMiscWrapper;
        private readonly IPrintCommand _printCommand;

        public LabelPrintCommand(ISettingsMiscWrapper settingsMiscWrapper, IPrintCommand printCommand)
        {
            _settingsMiscWrapper = settingsMiscWrapper;
            _printCommand = printCommand;
        }

        public void Execute(IReportType report, string serviceReportFilePath = "")
        {
            // This is an exact type check, so a subclass of NullReport would still be recorded and
            // printed.
            if (report.GetType() == typeof(NullReport))
                return;

            _settingsMiscWrapper.LastPrintedLabel = report.Name;

            _printCommand.Execute(report, serviceReportFilePath);
        }
    }
}
