/*
 * Splits one text row into cells when no quote character is configured. End-of-line characters are
 * removed first, then the row is split on the configured cell separators, and then a leading and a
 * trailing double quote are trimmed from each cell. The quote trimming always uses the
 * double-quote character and never reads the settings.
 */
#region Using Directives

using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using LorlaLia.Infrastructure.Interfaces.Csv;
using LorlaLia.Measurements.Strings;
using LorlaLia.Settings.Interfaces;

#endregion

namespace LorlaLia.ImportExport.Csv
{
    #region Using Directives

    #endregion

    public class CellSplitterCsvWithoutQuotes: ICellSplitterCsv
    {
        #region fields
        private readonly ISettingsCsv _settingsCsv;
        private readonly StringSplitter _stringSplitter;
        private const string Quote = "\"";
        #endregion

        #region constructors
        public CellSplitterCsvWithoutQuotes(ISettingsCsv settingsCsv)
        {
            _settingsCsv = settingsCsv;
            _stringSplitter = new StringSplitter();
        }
        #endregion

        #region public methods
        /// <summary>
        /// End-of-line characters are removed before splitting so that the last cell can end with
        /// its closing quote.
        /// </summary>
        public IEnumerable<string> Split(string row)
        {
            var cleanRow = row.RemoveEndOfLineCharacters();
            var cells = SplitCells(cleanRow);
            var result = RemoveQuotes(cells);
            return result;
        }
        #endregion

        #region private methods
        private IEnumerable<string> SplitCells(string row)
        {
            return _stringSplitter.Split(row, _settingsCsv.CellSeparators, false);
        }

        private IEnumerable<string> RemoveQuotes(IEnumerable<string> cells)
        {
            // The cells are copied into a list so each one can be replaced by index. Each removal
            // is kept only when the text it leaves does not parse as a decimal. For example, "abc"
            // loses its leading quote first and then its trailing one, giving abc.
            var cellsList = cells.ToList();
            for (var i = 0; i < cellsList.Count(); i++)
            {
                var withoutBeginningQuote = RemoveFirstQuote(cellsList[i]);
                cellsList[i] = IsNumber(withoutBeginningQuote) ? cellsList[i] : withoutBeginningQuote;
                var withoutEndingQuote = RemoveLastQuote(cellsList[i]);
                cellsList[i] = IsNumber(withoutEndingQuote) ? cellsList[i] : withoutEndingQuote;
            }
            return cellsList;
        }

        private bool IsNumber(string value)
        {
            decimal temp;
            // NumberStyles.Any with the invariant culture accepts signs, whitespace, thousands
            // separators and exponents, with '.' as the decimal point whatever the user's locale,
            // so 1,234.5 counts as a number.
            var result = decimal.TryParse(value, NumberStyles.Any, CultureInfo.InvariantCulture, out temp);
            return result;
        }

        private string RemoveFirstQuote(string cell)
        {
            // Null or empty cells pass through unchanged, which also keeps Substring from failing
            // on an empty string.
            if (string.IsNullOrEmpty(cell))
                return cell;
            var firstChar = cell.Substring(0, QuoteSize);
            if (firstChar == Quote)
            {
                return cell.Substring(QuoteSize, cell.Length - QuoteSize);
            }
            return cell;
        }

        private string RemoveLastQuote(string cell)
        {
            if (string.IsNullOrEmpty(cell))
                return cell;
            var lastChar = cell.Substring(cell.Length - QuoteSize, QuoteSize);
            if (lastChar == Quote)
            {
                return cell.Substring(0, cell.Length - QuoteSize);
            }
            return cell;
        }

        private int QuoteSize
        {
            get
            {
                return Quote.Length;
            }
        }
        #endregion
    }
}
