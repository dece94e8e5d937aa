/*
 * Contract for printing several reports in one call, with an optional target file path.
 */
using System.Collections.Generic;
using LorlaLia.Report.Interfaces;

namespace LorlaLia.Infrastructure.Print
{
	public interface IPrintCollectionCommand
	{
		void Execute(IEnumerable<IReportType> reports,
			string serviceReportFilePath = "");
	}
}
