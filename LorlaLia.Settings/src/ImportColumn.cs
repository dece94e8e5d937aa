using LorlaLia.Settings.Interfaces;

namespace LorlaLia.Settings
{
    /// <summary>
    /// One field of an imported part and the one-based CSV column it is read from. Setting
    /// CsvColumnIndex also remembers it as LastSelectedIndex, so ImportColumns can restore that
    /// choice for a later file.
    /// </summary>
    public class ImportColumn : IImportColumn
    {
        private string _csvColumnIndex;

        public ImportColumn(ImportColumnType importColumnType, string name)
        {
            ImportColumnType = importColumnType;
            Name = name;
        }

        public string Name { get; private set; }

        public ImportColumnType ImportColumnType { get; set; }

        public string LastSelectedIndex { get; set; }

        public string CsvColumnIndex
        {
            get { return _csvColumnIndex; }
            set
            {
                _csvColumnIndex = value;
                LastSelectedIndex = value;
            }
        }

        public void SetCsvColumnWithoutUpdatingLastSelectedIndex(string value)
        {
            _csvColumnIndex = value;
        }
    }
}
