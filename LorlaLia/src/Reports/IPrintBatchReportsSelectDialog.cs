/*
 * Contract that shows the batch report selection dialog and returns its view model.
 */
namespace LorlaLia.Reports
{
	public interface IPrintBatchReportsSelectDialog
	{
		PrintBatchSelectViewModel Show();
	}
}
