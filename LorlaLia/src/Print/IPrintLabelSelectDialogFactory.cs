/*
 * Contract that shows the label print selection dialog and returns its view model.
 */
using LorlaLia.Reports;

namespace LorlaLia.Print
{
	public interface IPrintLabelSelectDialogFactory
	{
		PrintSelectViewModel Show();
	}
}
