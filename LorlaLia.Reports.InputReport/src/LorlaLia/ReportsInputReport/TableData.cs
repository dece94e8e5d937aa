/*
 * Holds read-only data for report tables. A TableData has a heading, column definitions, rows and
 * an optional LinkedTableData for a second table. Each TableRow holds its cells as TableColumn
 * values. Constructors store the references they are given without copying them, so later changes
 * to a mutable collection passed in show through the properties.
 */
using System.Collections.Generic;
using System.Diagnostics;
using LorlaLia.InputItems.Annotations;
using LorlaLia.InputItems.Interfaces;
using LorlaLia.Languages.Properties;

namespace LorlaLia.ReportsInputReport
{
    #region TableData

    public class TableData
    {
        /// <summary>
        /// Never-browsable fields are hidden in the debugger, so only the matching public
        /// properties appear there.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)] private readonly string _tableHeading;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)] private readonly IEnumerable<IReportColumn> _reportColumns;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)] private readonly IEnumerable<TableRow> _rows;
        /// <summary>
        /// May be null because the constructor parameter is marked CanBeNull; a null value is
        /// distinct from LinkedTableData.Empty.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)] private readonly LinkedTableData _linkedTableData;

        public TableData(string tableHeading, IEnumerable<IReportColumn> reportColumns, IEnumerable<TableRow> rows,
            [CanBeNull] LinkedTableData linkedTableData)
        {
            _tableHeading = tableHeading;
            _reportColumns = reportColumns;
            _rows = rows;
            _linkedTableData = linkedTableData;
        }

        public string TableHeading
        {
            get { return _tableHeading; }
        }

        public IEnumerable<IReportColumn> ReportColumns
        {
            get { return _reportColumns; }
        }

        public IEnumerable<TableRow> Rows
        {
            get { return _rows; }
        }

        /// <summary>
        /// Callers must handle null here before reading ReportColumns or Rows.
        /// </summary>
        public LinkedTableData LinkedTableData
        {
            get { return _linkedTableData; }
        }
    }

    #endregion


    #region LinkedTableData

    public class LinkedTableData
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)] private readonly IEnumerable<IReportColumn> _reportColumns;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)] private readonly IEnumerable<TableRow> _rows;

        /// <summary>
        /// The linked table of items that link no other plug-in's items: no columns and no rows.
        /// </summary>
        public static readonly LinkedTableData Empty = new LinkedTableData(new IReportColumn[0], new TableRow[0]);

        public LinkedTableData(IEnumerable<IReportColumn> reportColumns, IEnumerable<TableRow> rows)
        {
            _reportColumns = reportColumns;
            _rows = rows;
        }

        /// <summary>
        /// The heading is static and comes from the localized resources, so every linked table
        /// shares it rather than taking one through the constructor.
        /// </summary>
        public static string TableHeading
        {
            get { return Resources.ListOfLinkedParcels; }
        }

        public IEnumerable<IReportColumn> ReportColumns
        {
            get { return _reportColumns; }
        }

        public IEnumerable<TableRow> Rows
        {
            get { return _rows; }
        }
    }

    #endregion


    #region TableRow

    public class TableRow
    {
        /// <summary>
        /// One entry per cell of the row, kept in the order the caller supplied.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)] private readonly IEnumerable<TableColumn> _columns;

        public TableRow(IEnumerable<TableColumn> columns)
        {
            _columns = columns;
        }

        public IEnumerable<TableColumn> Columns
        {
            get { return _columns; }
        }
    }

    #endregion
}
