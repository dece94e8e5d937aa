/*
 * Contract for building report output: initialize, run reports, finalize into a MemoryStream,
 * close.
 */
using System.IO;
using LorlaLia.Report.Interfaces;

namespace LorlaLia.Infrastructure.Print
{
	public interface IPrintReportFactory
	{
		void Initialize();
		void RunReport(IReport report);
		MemoryStream RunFinalize();
		void Close();
	}
}
