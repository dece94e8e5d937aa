/*
 * Wraps a private list of report columns so callers can add, remove, clear and enumerate them,
 * with enumeration following insertion order.
 */
using System.Collections;
using System.Collections.Generic;
using LorlaLia.InputItems.Interfaces;

namespace LorlaLia.InputItems
{
  public class ReportColumns : IReportColumns
  {
    private readonly List<IReportColumn> _reportColumns;

    public ReportColumns()
    {
      _reportColumns = new List<IReportColumn>();
    }

    public IEnumerator<IReportColumn> GetEnumerator()
    {
      return _reportColumns.GetEnumerator();
    }

    IEnumerator IEnumerable.GetEnumerator()
    {
      return GetEnumerator();
    }

    public void Clear()
    {
      _reportColumns.Clear();
    }

    public void Add(IReportColumn cut)
    {
      _reportColumns.Add(cut);
    }

    /// <summary>
    /// List.Remove drops only the first equal entry, and a column not in the list leaves it
    /// unchanged.
    /// </summary>
    public void Remove(IReportColumn reportColumn)
    {
      bool success = _reportColumns.Remove(reportColumn);
    }
  }
}
