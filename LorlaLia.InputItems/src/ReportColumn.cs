/*
 * Holds one report column: header text, header width and cell value, all set by the constructor
 * and changeable afterwards.
 */
using LorlaLia.InputItems.Interfaces;

namespace LorlaLia.InputItems
{
  public class ReportColumn : IReportColumn
  {
    public ReportColumn(string columnHeader, float headerWidth, string value)
    {
      ColumnHeader = columnHeader;
      HeaderWidth = headerWidth;
      Value = value;
    }

    public string ColumnHeader { get; set; }

    public float HeaderWidth { get; set; }

    public string Value { get; set; }
  }
}
