/*
 * Decorates another IPrintCommand: NullReport instances are dropped, and any other report has its
 * name saved as the last printed report before it is forwarded unchanged with its path.
 */
using LorlaLia.Infrastructure.Print.Interfaces;
using LorlaLia.Report.Interfaces;
using LorlaLia.Settings.Interfaces.Entity;

namespace LorlaLia.Infrastructure.Print
{
	public class ReportPrintCommand : IReportPrintCommand, IPrintCommand
	{
		private readonly ISettingsMiscWrapper _settingsMiscWrapper;
		private readonly IPrintCommand _printCommand;

		public ReportPrintCommand(ISettingsMiscWrapper settingsMiscWrapper, IPrintCommand printCommand)
		{
			_settingsMiscWrapper = settingsMiscWrapper;
		    _printCommand = printCommand;
		}
		
		public void Execute(IReportType report, string serviceReportFilePath = "")
		{
			// This is an exact type comparison, so a subclass of NullReport would still be
			// printed.
			if (report.GetType() == typeof (Report.NullReport))
			{
				return;
			}

			// The setting is written before delegating, so it changes even if the inner print
			// fails.
			_settingsMiscWrapper.LastPrintedReport = report.Name;

			_printCommand.Execute(report, serviceReportFilePath);
		}
	}
}
