/*
 * A row-by-row CSV reader with a settable delimiter and quote, an indexer over the current row's
 * fields, and two field counts, one of them for the current row.
 */
using System.Collections.Generic;

namespace LorlaLia.Settings.Interfaces
{
    public interface IMaxCsvParser
    {
        string this[int index] { get; }
        char Delimiter { get; set; }
        char Quote { get; set; }
        bool Quoted { get; set; }
        List<string> LineData { get; set; }

        long GetFieldCount();
        long GetFieldCountForRow();
        bool ReadNextRecord();
    }
}
