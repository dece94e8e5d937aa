/*
 * Holds a CSV column's index and name as plain strings behind settable properties; the constructor
 * assigns both.
 */
using LorlaLia.Infrastructure.Interfaces.Csv;

namespace LorlaLia.Infrastructure.Implementations.Csv
{
    public class CsvColumn : ICsvColumn
    {
        private string index;
        private string name;

        /// <summary>
        /// Null or empty arguments are stored unchanged, since nothing here checks or trims them.
        /// </summary>
        public CsvColumn(string index, string name)
        {
            Name = name;
            Index = index;
        }

        public string Index
        {
            get => index;
            set => index = value;
        }

        public string Name
        {
            get => name;
            set => name = value;
        }
    }
}
