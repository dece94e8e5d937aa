/*
 * Merges report rows into a dictionary of rows keyed by every non-Qty column value, so identical
 * items collapse into one row whose Qty is the sum of their quantities. GetColumnsForSingleJobItem
 * starts from a copy of the existing dictionary and walks the incoming rows. Each row's key comes
 * from GetSingleItemColumnsKeyForColumn. A new key stores a copy of the row, and a repeated key
 * replaces the stored row with a copy carrying the summed Qty. Qty columns are recognised only by
 * a header equal to the localized Resources.Qty text.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using LorlaLia.InputItems.Interfaces;
using LorlaLia.Languages.Properties;

namespace LorlaLia.InputItems
{
    public class InputItemReportGroupingFactory : IInputItemReportGroupingFactory
    {
        public InputItemReportGroupingFactory()
        {
        }
        public Dictionary<string, IEnumerable<IReportColumn>> GetColumnsForSingleJobItem(IEnumerable<IReportColumns> reportColumns, Dictionary<string, IEnumerable<IReportColumn>> allItemColumns)
        {
            // The copy constructor gives a new dictionary, so adding and removing keys never
            // touches the caller's allItemColumns; stored rows are replaced rather than modified.
            var singleItemColumns = new Dictionary<string, IEnumerable<IReportColumn>>(allItemColumns);
            foreach (var itemColumn in reportColumns)
            {
                // key
                var singleItemColumnsKey = GetSingleItemColumnsKeyForColumn(itemColumn);

                // value
                if(!singleItemColumns.ContainsKey(singleItemColumnsKey))
                {
                    // The first row for a key is stored as a fresh copy, so later merges never
                    // alter the caller's row objects.
                    singleItemColumns.Add(singleItemColumnsKey, CloneColumnsWithUpdatedReportColumns(itemColumn));
                    continue;
                }
                // First throws InvalidOperationException if the stored row has no column whose
                // header equals Resources.Qty; the same holds for the incoming row on the next
                // line.
                var singleItemColum = singleItemColumns.First(s => s.Key == singleItemColumnsKey).Value.First(c => c.ColumnHeader == Resources.Qty);
                var totalAddedSoFar = itemColumn.First(p => p.ColumnHeader == Resources.Qty);

                // Example: a stored Qty of "3" and an incoming Qty of "2" give "5". A value that
                // is not numeric text makes Convert.ToInt32 throw FormatException.
                var totalItemsInOptimizeItem = (Convert.ToInt32(totalAddedSoFar.Value) + Convert.ToInt32(singleItemColum.Value)).ToString();
                var headerWith = singleItemColum.HeaderWidth;
                var columnHeader = singleItemColum.ColumnHeader;
                var singleItemQty = new ReportColumn(columnHeader, headerWith, totalItemsInOptimizeItem);
                // The new row takes its non-Qty values and column order from the incoming row.
                // These values produce the same key as the stored row, and the summed Qty takes
                // the stored Qty column's header and width.
                var updatedSingleItemColumns = CloneColumnsWithUpdatedReportColumns(itemColumn, singleItemQty);
                
                // update
                singleItemColumns.Remove(singleItemColumnsKey);
                // Remove followed by Add replaces the entry under the same key, with the same
                // effect as assigning through the indexer.
                singleItemColumns.Add(singleItemColumnsKey,updatedSingleItemColumns);
            }
            return singleItemColumns;
        }

        /// <summary>
        /// Concatenates each value prefixed by its length, so rows ("AB","C") and ("A","BC") give
        /// different keys.
        /// </summary>
        private static string GetSingleItemColumnsKeyForColumn(IEnumerable<IReportColumn> header)
        {
            // Example: the values "AB", 4 as Qty, and "C" give "2:AB1:C", because the Qty column
            // is skipped. A null value becomes "" and adds "0:".
            var singleItemColumnsKey = "";
            foreach (var column in header)
            {
                if(column.ColumnHeader == Resources.Qty)
                    continue;
                var value = Convert.ToString(column.Value) ?? "";
                singleItemColumnsKey += value.Length + ":" + value;
            }
            return singleItemColumnsKey;
        }

        /// <summary>
        /// Each column whose header equals Resources.Qty is replaced by the given column object,
        /// while every other column is copied. If the row has no Qty column, the updated quantity
        /// is dropped.
        /// </summary>
        private static ReportColumns CloneColumnsWithUpdatedReportColumns(IEnumerable<IReportColumn> itemColumns, IReportColumn updatedReportColumn)
        {
            var updatedReportColumns = new ReportColumns();
            foreach (var itemColumn in itemColumns)
            {
                if(itemColumn.ColumnHeader == Resources.Qty)
                {
                    updatedReportColumns.Add(updatedReportColumn);
                    continue;
                }
                updatedReportColumns.Add(new ReportColumn(itemColumn.ColumnHeader, itemColumn.HeaderWidth, itemColumn.Value));
            }
            return updatedReportColumns;
        }


        /// <summary>
        /// Copies every column, Qty included, into new ReportColumn objects with the same header,
        /// width and value.
        /// </summary>
        private static ReportColumns CloneColumnsWithUpdatedReportColumns(IEnumerable<IReportColumn> currentReportColumns)
        {
            var updatedReportColumns = new ReportColumns();
            foreach (var currentReportColumn in currentReportColumns)
            {
                updatedReportColumns.Add(new ReportColumn(currentReportColumn.ColumnHeader, currentReportColumn.HeaderWidth, currentReportColumn.Value));
            }
            return updatedReportColumns;
        }
        
    }
}
