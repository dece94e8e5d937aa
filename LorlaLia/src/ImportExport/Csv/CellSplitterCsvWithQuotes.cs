/*
 * Splits a row whose cells are wrapped in the configured quote character. After end-of-line
 * characters are removed, one quote is dropped from the very start and the very end of the row.
 * The row is then split wherever a cell separator is immediately followed by the quote. If that
 * gives a single piece, the unquoted splitter splits it again, and finally each piece loses a
 * leading and a trailing quote.
 */
#region Using Directives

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

    public class CellSplitterCsvWithQuotes: ICellSplitterCsv
    {
        #region fields
        const string QuoteFormat = @"{0}{1}";
        private readonly ISettingsCsv _settingsCsv;
        private readonly StringSplitter _stringSplitter;
        /// <summary>
        /// This is the fallback for rows with no separator-quote pair. It is built on the same
        /// settings but trims double quotes, not the configured quote character.
        /// </summary>
        private readonly CellSplitterCsvWithoutQuotes _cellSplitterWithoutQuotes;
        #endregion

        #region constructors
        public CellSplitterCsvWithQuotes(ISettingsCsv settingsCsv)
        {
            _settingsCsv = settingsCsv;
            _stringSplitter = new StringSplitter();
            _cellSplitterWithoutQuotes = new CellSplitterCsvWithoutQuotes(settingsCsv);
        }
        #endregion

        #region public methods

        public IEnumerable<string> Split(string row)
        {
            var cleanRow = row.RemoveEndOfLineCharacters();
            // The opening quotes of later cells belong to the separator-quote pairs used for
            // splitting, so only the first cell's opening quote and the last cell's closing quote
            // are removed here. With a comma and a double quote, "a","b" becomes a","b before the
            // split on ,".
            var withoutBeginningQuotes = RemoveFirstQuote(cleanRow);
            var withoutEndingQuotes = RemoveLastQuote(withoutBeginningQuotes);
            var cells = SplitByFormattedQuotes(withoutEndingQuotes);
            var cellsSeparatedByQuotes = SplitByQuote(cells);
            var result = RemoveQuotes(cellsSeparatedByQuotes);
            return result;
        }
        #endregion

        #region private methods

        private IEnumerable<string> RemoveQuotes(IEnumerable<string> cells)
        {
            var cellsList = cells.ToList();
            for (var i = 0; i < cellsList.Count(); i++)
            {
                var withoutBeginningQuote = RemoveFirstQuote(cellsList[i]);
                // The leading trim uses the same rule as the unquoted splitter, but with the configured
                // quote: it is kept only when what remains does not parse as a decimal. The trailing
                // trim is always kept.
                cellsList[i] = IsNumber(withoutBeginningQuote) ? cellsList[i] : withoutBeginningQuote;
                var withoutEndingQuote = RemoveLastQuote(cellsList[i]);
                cellsList[i] = withoutEndingQuote;
            }
            return cellsList;
        }

        private bool IsNumber(string value)
        {
            decimal temp;
            var result = decimal.TryParse(value, NumberStyles.Any, CultureInfo.InvariantCulture, out temp);
            return result;
        }

        private IEnumerable<string> SplitByQuote(IEnumerable<string> cells)
        {
            // A single piece means no separator-quote pair was found, as in an unquoted row, so
            // the separators alone decide the cells.
            if (cells.Count() == 1)
            {
                return _cellSplitterWithoutQuotes.Split(cells.First());
            }
            return cells;
        }

        private string Format(string firstString, string secondString)
        {
            return string.Format(QuoteFormat, firstString, secondString);
        }

        private IEnumerable<string> FormattedQuotes
        {
            get
            {
                // This list is rebuilt on each access from the current settings, with one entry
                // per separator: the separator comes first and the quote second. A comma and a
                // double quote give ,".
                return _settingsCsv.CellSeparators.Select(x => Format(x, _settingsCsv.QuoteChar)).ToList();
            }
        }

        private IEnumerable<string> SplitByFormattedQuotes(string cell)
        {
            return _stringSplitter.Split(cell, FormattedQuotes, true);
        }

        private string RemoveFirstQuote(string cell)
        {
            if (string.IsNullOrEmpty(cell))
                return cell;
            var firstChar = cell.Substring(0, QuoteSize);
            if (firstChar == _settingsCsv.QuoteChar)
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
            if (lastChar == _settingsCsv.QuoteChar)
            {
                return cell.Substring(0, cell.Length - QuoteSize);
            }
            return cell;
        }

        private int QuoteSize
        {
            get
            {
                // A null quote gives a size of 0. The factory builds this class only when the
                // quote character is non-empty, so on that path the size is at least 1.
                return _settingsCsv.QuoteChar == null ? 0 : _settingsCsv.QuoteChar.Length;
            }
        }
        #endregion
    }
}
