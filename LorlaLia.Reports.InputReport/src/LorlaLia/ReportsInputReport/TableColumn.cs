/*
 * Holds one column's text value with flags saying whether it is the first or last column; all
 * three are set only in the constructor.
 */
namespace LorlaLia.ReportsInputReport
{
    public class TableColumn
    {
        public TableColumn(bool isFirstColumn, bool isLastColumn, string value) 
        {
            IsFirstColumn = isFirstColumn;
            IsLastColumn = isLastColumn;
            Value = value;
        }

        public bool IsFirstColumn { get; private set; }
        public bool IsLastColumn { get; private set; }
        public string Value { get; private set; }
    }
}
