using LorlaLia.Infrastructure.Interfaces.Csv;

namespace LorlaLia.Infrastructure.Csv
{
    /// <summary>
    /// Index holds the column number as text, matching the strings from GetAvailableIndexes.
    /// </summary>
    public class CsvColumn : ICsvColumn
    {
        public CsvColumn(string index, string name)
        {
            Name = name;
            Index = index;
        }

        /// <summary>
        /// A column not yet found in a header, at index "-1".
        /// </summary>
        public CsvColumn(string name) : this("-1", name)
        {
        }

        public string Index { get; set; }
        public string Name { get; set; }
    }
}
