/*
 * Contract that shows a batch print selection dialog and returns its view model.
 */
namespace LorlaLia.Reports
{
	public interface IPrintBatchSelectDialog
	{
		PrintBatchSelectViewModel Show();
	}
}
