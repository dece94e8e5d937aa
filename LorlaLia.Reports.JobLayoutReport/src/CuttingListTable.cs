/*
 * Read-only holder for one sheet material's name and dimensions, its cutting-list text and its
 * rows, all set once by the constructor.
 */
namespace LorlaLia.Reports.JobLayoutReport
{
  using System.Collections.Generic;

  public class CuttingListTable
  {
    public CuttingListTable(
      string sheetMaterialName,
      string sheetMaterialDimensions,
      string cuttingListText,
      IEnumerable<CuttingListTableRow> tableRows)
    {
      SheetMaterialName = sheetMaterialName;
      SheetMaterialDimensions = sheetMaterialDimensions;
      CuttingListText = cuttingListText;
      // The sequence is kept as passed in, so a deferred query is re-run each time the rows are
      // enumerated.
      TableRows = tableRows;
    }

    public string SheetMaterialName { get; }
    public string SheetMaterialDimensions { get; }
    public string CuttingListText { get; }
    public IEnumerable<CuttingListTableRow> TableRows { get; }
  }
}
