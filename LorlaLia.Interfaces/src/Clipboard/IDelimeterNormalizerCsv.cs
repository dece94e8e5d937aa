/*
 * Declares delimiter rewriting for CSV text, applied to one row with explicit delimiters, to a
 * header row, or to a whole list of rows.
 */
using System.Collections.Generic;

namespace LorlaLia.Interfaces.Clipboard
{
    public interface IDelimeterNormalizerCsv
    {
        string NormalizeRow(string data, string replacementDelimeter, string delimetersToReplace);

        string NormalizeHeaderRow(string row, string replacementDelimeter);

        IList<string> NormalizeRows(IList<string> rows);
    }
}
