namespace LorlaLia.Reports.QuoteReport
{
    /// <summary>
    /// One line of the quote's main table: the name, three values and the remarks column.
    /// </summary>
    public class MainTableRow
    {
        public MainTableRow(string name, string writer1, string writer2, string writer3, string remarks)
        {
            Name = name;
            Writer1 = writer1;
            Writer2 = writer2;
            Writer3 = writer3;
            Remarks = remarks;
        }

        public string Name { get; }
        public string Writer1 { get; }
        public string Writer2 { get; }
        public string Writer3 { get; }
        public string Remarks { get; }
    }
}
