/*
 * Contract for printing a label report chosen by the user and remembering it as the last printed label.
 */
using LorlaLia.Report.Interfaces;

namespace LorlaLia.Infrastructure.Print.Interfaces
{
	public interface ILabelPrintCommand
	{
		void Execute(IReportType report, string serviceReportFilePath = "");
	}
}
