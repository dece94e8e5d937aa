/*
 * Contract for writing a set of reports to a file at a given path, returning a string.
 */
using System.Collections.Generic;
using LorlaLia.Report.Interfaces;

namespace LorlaLia.Infrastructure.Print
{
	public interface IReportFileWriter
	{
		string CreateFile(IEnumerable<IReportType> reportsToGenerate, string reportFilePath);
	}
}
