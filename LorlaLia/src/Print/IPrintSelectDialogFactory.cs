/*
 * Contract that shows a print selection dialog for a report category, with a header, a message and
 * the last selected report.
 */
using LorlaLia.Report.Interfaces;
using LorlaLia.Reports;

namespace LorlaLia.Print
{
	public interface IPrintSelectDialogFactory
	{
		PrintSelectViewModel Show( ReportCategory category, string header, string displayMessage, string lastSelectedReport );
	}
}
