/*
 * Contract for printing a report chosen by the user and remembering it as the last printed report.
 */
using LorlaLia.Report.Interfaces;

namespace LorlaLia.Infrastructure.Print.Interfaces
{
	public interface IReportPrintCommand
	{
		void Execute(IReportType report, string serviceReportFilePath = "");
	}
}
