/*
 * Holds one report choice: a display name, a category, the ReportBase instance that produces the
 * report and a copy count. The constructor sets all four, and plain setters can replace any of
 * them later.
 */
using LorlaLia.Reporting;
using LorlaLia.Enums;

namespace LorlaLia.Classes
{
  public class ReportType
  {
    private string name;
    private int copies;
    private ReportCategory category;
    private ReportBase report;

    public ReportType(string name, ReportCategory category, ReportBase report, int copies)
    {
      Name = name;
      Category = category;
      Report = report;
      Copies = copies;
    }

    public string Name
    {
      get
      {
        return name;
      }
      set
      {
        name = value;
      }
    }

    /// <summary>
    /// Stored exactly as given, with no range check, so zero or negative counts pass through
    /// unchanged.
    /// </summary>
    public int Copies
    {
      get
      {
        return copies;
      }
      set
      {
        copies = value;
      }
    }

    public ReportCategory Category
    {
      get
      {
        return category;
      }
      set
      {
        category = value;
      }
    }

    public ReportBase Report
    {
      get
      {
        return report;
      }
      set
      {
        report = value;
      }
    }
  }
}
