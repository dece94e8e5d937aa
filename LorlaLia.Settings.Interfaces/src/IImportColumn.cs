/*
 * Describes one CSV import column mapping with a read-only name.
 */
namespace LorlaLia.Settings.Interfaces
{
    public interface IImportColumn
    {
        string Name { get; }
        string CsvColumnIndex { get; set; }
        string LastSelectedIndex { get; set; }
        ImportColumnType ImportColumnType { get; set; }
        /// <summary>
        /// Sets the CSV column while leaving LastSelectedIndex as it was.
        /// </summary>
        void SetCsvColumnWithoutUpdatingLastSelectedIndex(string value);       
    }
}
