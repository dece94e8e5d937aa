/*
 * Contract for printing a single report, optionally to a given report file path.
 */
using LorlaLia.Report.Interfaces;

namespace LorlaLia.Infrastructure.Print
{
	public interface IPrintCommand
	{
		void Execute(IReportType report, string serviceReportFilePath = "");
	}
}
