/*
 * Read-only cutting-list row whose symbol, length, width and quantity are all strings, so any
 * number formatting happens before construction.
 */
namespace LorlaLia.Reports.JobLayoutReport
{
  public class CuttingListTableRow
  {
    public CuttingListTableRow(
      string symbol,
      string length,
      string width,
      string qty)
    {
      Symbol = symbol;
      Length = length;
      Width = width;
      Qty = qty;
    }
    public string Symbol { get; }
    public string Length { get; }
    public string Width { get; }
    public string Qty { get; }
  }
}
