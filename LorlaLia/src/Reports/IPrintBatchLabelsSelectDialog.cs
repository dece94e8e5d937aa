/*
 * Contract that shows the batch label selection dialog and returns its view model.
 */
namespace LorlaLia.Reports
{
	public interface IPrintBatchLabelsSelectDialog
	{
		PrintBatchSelectViewModel Show();
	}
}
