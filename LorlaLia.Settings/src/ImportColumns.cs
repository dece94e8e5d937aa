/*
 * Holds one import column entry per part field and maps each to a one-based CSV column number
 * stored as text, or to Resources.None when unmapped. The constructor fills the fixed set of
 * entries, and SetDefaultColumnIndexes numbers them by position. AutoDectectColumnOrder matches
 * CSV header cells against column names, and SetAvailableIndexes reconciles the mapping with the
 * columns a new file actually offers. Each entry's LastSelectedIndex keeps the previous choice, so
 * it can be restored when a later file has that column again. GetIndexForColumnType turns the
 * stored text into the zero-based number a row reader needs, or -1 when the column is unmapped or
 * its text does not parse.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using LorlaLia.Settings.Interfaces;
using LorlaLia.Languages.Properties;

namespace LorlaLia.Settings
{
  /// <summary>
  /// A usefull list of column import types
  /// </summary>
  public class ImportColumns : List<IImportColumn>, IImportColumns
  {
    /// <summary>
    /// Constructor
    /// </summary>
    public ImportColumns()
    {
      Clear();
      // One entry per field, in the order that SetDefaultColumnIndexes numbers them, so Type gets
      // "1" and the final EdgingWidth2Tag gets "35".
      Add(new ImportColumn(ImportColumnType.Type, "type"));
      Add(new ImportColumn(ImportColumnType.Name, "name"));
      Add(new ImportColumn(ImportColumnType.Length, "length"));
      Add(new ImportColumn(ImportColumnType.Width, "width"));
      Add(new ImportColumn(ImportColumnType.Quantity, "quantity"));
      Add(new ImportColumn(ImportColumnType.Notes, "notes"));
      Add(new ImportColumn(ImportColumnType.CanRotate, "canrotate"));
      Add(new ImportColumn(ImportColumnType.Material, "material"));
      Add(new ImportColumn(ImportColumnType.EdgingLength1, "edginglength1"));
      Add(new ImportColumn(ImportColumnType.EdgingLength2, "edginglength2"));
      Add(new ImportColumn(ImportColumnType.EdgingWidth1, "edgingwidth1"));
      Add(new ImportColumn(ImportColumnType.EdgingWidth2, "edgingwidth2"));
      Add(new ImportColumn(ImportColumnType.IncludeEdgingThickness, "includeedgingthickness"));
      Add(new ImportColumn(ImportColumnType.Note1, "note1"));
      Add(new ImportColumn(ImportColumnType.Note2, "note2"));
      Add(new ImportColumn(ImportColumnType.Note3, "note3"));
      Add(new ImportColumn(ImportColumnType.Note4, "note4"));
      Add(new ImportColumn(ImportColumnType.Group, "group"));
      Add(new ImportColumn(ImportColumnType.ReportTags, "reporttags"));
      Add(new ImportColumn(ImportColumnType.ImportId, "importid"));
      Add(new ImportColumn(ImportColumnType.ParentId, "parentid"));
      Add(new ImportColumn(ImportColumnType.LibraryItemName, "libraryitemname"));
      Add(new ImportColumn(ImportColumnType.HolesLength1, "holeslength1"));
      Add(new ImportColumn(ImportColumnType.HolesLength2, "holeslength2"));
      Add(new ImportColumn(ImportColumnType.HolesWidth1, "holeswidth1"));
      Add(new ImportColumn(ImportColumnType.HolesWidth2, "holeswidth2"));
      Add(new ImportColumn(ImportColumnType.GroovingLength1, "groovinglength1"));
      Add(new ImportColumn(ImportColumnType.GroovingLength2, "groovinglength2"));
      Add(new ImportColumn(ImportColumnType.GroovingWidth1, "groovingwidth1"));
      Add(new ImportColumn(ImportColumnType.GroovingWidth2, "groovingwidth2"));
      Add(new ImportColumn(ImportColumnType.MaterialTag, "materialtag"));
      Add(new ImportColumn(ImportColumnType.EdgingLength1Tag, "edginglength1tag"));
      Add(new ImportColumn(ImportColumnType.EdgingLength2Tag, "edginglength2tag"));
      Add(new ImportColumn(ImportColumnType.EdgingWidth1Tag, "edgingwidth1tag"));
      Add(new ImportColumn(ImportColumnType.EdgingWidth2Tag, "edgingwidth2tag"));
    }

    /// <summary>
    /// Set the index in Display mode (must being display as 1,2,3,etc ...)
    /// </summary>
    public void SetDefaultColumnIndexes()
    {
      // Entry i gets i+1 as text for both the current and the remembered index; invariant culture
      // keeps the digits plain whatever the user's locale, matching the invariant strings
      // AutoDectectColumnOrder writes.
      for (var i = 0; i < Count; i++)
      {
        var value = (i + 1).ToString(CultureInfo.InvariantCulture);
        this[i].CsvColumnIndex = value;
        this[i].LastSelectedIndex = value;
      }
    }

    /// <summary>
    /// Get zero based index
    /// </summary>
    /// <param name="type"></param>
    /// <returns></returns>
    public int GetIndexForColumnType(ImportColumnType type)
    {
      // Unmapped columns hold the Resources.None text, which is not a column number, so they are
      // answered with -1 here before any conversion.
      if (!HasCsvColumnToAssign(type))
      {
        return -1;
      }

      // Example: a stored "3" comes back as 2.
      return GetZeroBasedColumnIndex(type);
    }

    /// <summary>
    /// Assign available indexes
    /// </summary>
    /// <param name="availableIndexes"></param>
    public void SetAvailableIndexes(IEnumerable<string> availableIndexes)
    {
      foreach (var column in this)
      {
        // Order matters: an index missing from the new file is cleared first, so the next step can
        // fall back to the remembered index. Example: with "1" and "2" available, a current "5"
        // and a remembered "2", the column becomes None and then "2".
        SetCsvIndexToNoneWhenTheCorrespondentCsvHeaderColumnIsNotPresent(column, availableIndexes);
        AssignIndexWhenThereIsSomethingInMemoryForColumn(column, availableIndexes);
      }
    }

    /// <summary>
    /// Auto dectect column order
    /// </summary>
    /// <param name="cells"></param>
    public void AutoDectectColumnOrder(IEnumerable<string> cells)
    {
      // Header positions are one-based, matching the text indexes stored on the columns.
      var cellNames = GetCellNamesDictionary(cells);

      foreach (var column in this)
      {
        // Matching ignores case because both the header keys and the column name are lowercased;
        // columns with no matching header keep their current index.
        var key = column.Name.ToLower();
        if (!cellNames.ContainsKey(key))
        {
          continue;
        }

        var cellPosition = cellNames[key];
        var cellValue = cellPosition.ToString(CultureInfo.InvariantCulture);
        // Any other column already pointing at this position is set to None first, so two fields
        // never share one CSV column; that column's remembered index stays as it was. Example:
        // headers Code, QTY, Width give qty the value "2" and free whichever column held "2".
        SelectNoneFor(cellValue);
        column.CsvColumnIndex = cellValue;
      }
    }

    /// <summary>
    /// Set the lastSelectedIndex to None
    /// </summary>
    /// <param name="csvSelectedIndex"></param>
    private void SelectNoneFor(string csvSelectedIndex)
    {
      foreach (var item in this.Where(item => item.CsvColumnIndex == csvSelectedIndex))
      {
        item.SetCsvColumnWithoutUpdatingLastSelectedIndex(Resources.None);
      }
    }

    /// <summary>
    /// Converts the Column.CsvColumnIndex to int, useful to get the object value in an individual row.
    /// </summary>
    /// <param name="type">The columm to search for</param>
    /// <returns>The Column index on import list.</returns>
    private int GetZeroBasedColumnIndex(ImportColumnType type)
    {
      try
      {
        var strValue = GetColumnIndex(type);
        // The stored value is one-based text, so subtracting one gives the zero-based row
        // position; any text that fails to convert makes the catch return -1.
        return Convert.ToInt32(strValue) - 1;
      }
      catch (Exception)
      {
        return -1;
      }
    }

    /// <summary>
    /// Informs is the column has a valid csv cell to being assigned.
    /// </summary>
    /// <param name="type">The expected column type</param>
    /// <returns>Is a column name tha can be assigned</returns>
    private bool HasCsvColumnToAssign(ImportColumnType type)
    {
      var columnIndex = GetColumnIndex(type);
      return columnIndex != Resources.None;
    }

    /// <summary>
    /// Gets a string value of the Column.CsvColumnIndex from the given ColumnType
    /// </summary>
    /// <param name="type">The Column Type</param>
    /// <returns>The Column.CsvColumnIndex value</returns>
    private string GetColumnIndex(ImportColumnType type)
    {
      // First takes the single entry the constructor created for each type and throws
      // InvalidOperationException if none matches.
      return this.First(o => o.ImportColumnType == type).CsvColumnIndex;
    }

    /// <summary>
    /// Get a dictionary of cell names and positions
    /// </summary>
    /// <param name="cells"></param>
    /// <returns></returns>
    private Dictionary<string, int> GetCellNamesDictionary(IEnumerable<string> cells)
    {
      var cellNames = new Dictionary<string, int>();
      int position = 0;
      foreach (string cell in cells)
      {
        // Incremented before use, so the first cell is position 1.
        position++;
        var key = cell.ToLower();
        // When a header repeats, ignoring case, only its first position is kept.
        if (!cellNames.ContainsKey(key))
        {
          cellNames.Add(key, position);
        }
      }
      return cellNames;
    }

    /// <summary>
    /// Show as "None" when the CSV source doesn't contain certaing header
    /// </summary>
    /// <param name="column"></param>
    /// <param name="availableIndexes"></param>
    private static void SetCsvIndexToNoneWhenTheCorrespondentCsvHeaderColumnIsNotPresent(IImportColumn column, IEnumerable<string> availableIndexes)
    {
      // The comparison is ordinal string equality against the offered index texts.
      if (!availableIndexes.Contains(column.CsvColumnIndex))
      {
        column.SetCsvColumnWithoutUpdatingLastSelectedIndex(Resources.None);
      }
    }

    /// <summary>
    /// Restore the last selected index when the column shows "None" and that index is available
    /// </summary>
    /// <param name="column"></param>
    /// <param name="availableIndexes"></param>
    private static void AssignIndexWhenThereIsSomethingInMemoryForColumn(IImportColumn column, IEnumerable<string> availableIndexes)
    {
      // When a file contains only code and description, we need to restore the last selected indexes, so the next files has them using the columns
      // previously showing them.
      if (column.CsvColumnIndex == Resources.None && availableIndexes.Contains(column.LastSelectedIndex))
      {
        // Only the shown index changes; LastSelectedIndex stays intact so it can be restored again
        // for later files.
        column.SetCsvColumnWithoutUpdatingLastSelectedIndex(column.LastSelectedIndex);
      }
    }
  }
}
