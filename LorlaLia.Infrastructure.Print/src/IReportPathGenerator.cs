/*
 * Contract for turning a report name into a full report file path.
 */
namespace LorlaLia.Infrastructure.Print
{
	public interface IReportPathGenerator
	{
		string GenerateFilenameWithPath(string reportName);
	}
}
