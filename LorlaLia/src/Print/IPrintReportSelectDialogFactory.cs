/*
 * Contract that shows the report print selection dialog and returns its view model.
 */
using LorlaLia.Reports;

namespace LorlaLia.Print
{
	public interface IPrintReportSelectDialogFactory
	{
		PrintSelectViewModel Show();
	}
}
