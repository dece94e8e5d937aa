using System.Collections.Generic;

namespace LorlaLia.Csv.Interfaces
{
    public class UnmappedColumn
    {
        public UnmappedColumn(string columnName, IEnumerable<string> replacementColumns)
        {
            ColumnName = columnName;
            ReplacementColumns = replacementColumns;
        }

        /// <summary>
        /// The heading as it stands in the file.
        /// </summary>
        public string ColumnName { get; private set; }

        public IEnumerable<string> ReplacementColumns { get; private set; }

        /// <summary>
        /// The expected column the file column holds, or null when none is chosen.
        /// </summary>
        public string ReplacementColumn { get; set; }
    }
}
