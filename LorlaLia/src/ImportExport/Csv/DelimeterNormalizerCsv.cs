/*
 * Collapses runs of delimiters in data rows when the settings ask for consecutive delimiters to
 * count as one. A regex character class is built from the enabled delimiters. Each row that the
 * row comparison accepts as a data row is then rewritten by the two regex passes in NormalizeRow.
 */
#region Using Directives

using System.Collections.Generic;
using System.Globalization;
using System.Text.RegularExpressions;
using LorlaLia.Interfaces.Clipboard;
using LorlaLia.Infrastructure.Interfaces.Csv;
using LorlaLia.Settings.Interfaces;

#endregion

namespace LorlaLia.ImportExport.Csv
{
    #region Using Directives

    #endregion

    public class DelimeterNormalizerCsv: IDelimeterNormalizerCsv
    {
        #region fields
        private readonly ISettingsCsv _settingsCsv;
        private readonly IRowComparisonCsv _rowComparison;
        #endregion
        #region constructors
        public DelimeterNormalizerCsv(ISettingsCsv settingsCsv, IRowComparisonCsv rowComparison)
        {
            _settingsCsv = settingsCsv;
            _rowComparison = rowComparison;
        }
        #endregion

        #region public methods
        public IList<string> NormalizeRows(IList<string> rows)
        {
            var delimetersToReplace = GetSearchDelimeters();
            // The class string has the form "[...]", so a length above 2 means at least one
            // delimiter is enabled. Index 1 is then the first enabled delimiter in the order
            // comma, other, semicolon, space, tab, regional. Comma and semicolon give "[,;]" and
            // the replacement ","; with none enabled the string is "[]" and the replacement is
            // empty.
            var replacementDelimeter = delimetersToReplace.Length > 2 ? (delimetersToReplace[1] == '\\' ? "\t" : delimetersToReplace[1].ToString()) : "";
            // Rows are returned untouched when the option is off, when no quote character is
            // set or when no delimiter is enabled.
            if (!_settingsCsv.TreatDelimeterConsecutiveAsOne)
                return rows;
            if (!(_settingsCsv.QuoteChar.Length > 0))
                return rows;
            if (replacementDelimeter.Length == 0)
                return rows;

            for (var i = 0; i < rows.Count; i++)
            {

                if (_rowComparison.IsDataRow(rows[i], _settingsCsv.CellSeparators))
                {
                    // Rows are rewritten in place, so the caller's list is changed and that same
                    // list is returned.
                    rows[i] = NormalizeRow(rows[i], replacementDelimeter, delimetersToReplace);
                }
            }
            return rows;
        }

        public string NormalizeHeaderRow(string row, string delimetersToReplace)
        {
            return NormalizeRow(row, _settingsCsv.ExportDelimeterChar, delimetersToReplace);
        }

        public string NormalizeRow(string data, string replacementDelimeter, string delimetersToReplace)
        {
            const string GetValuesBetweenQuotes = @"""" + "{0}" + @"""";

            var valuesBetweenQuotes = string.Format(GetValuesBetweenQuotes, _settingsCsv.QuoteChar);

            const string groupTheDelimeters = @";(?=";
            // The first pass matches one delimiter followed by a semicolon, but only where a
            // lookahead finds q, then one or more characters not in q, then q again. Here q is the
            // quote character placed between double quotes. With the class "[,;]" and a double
            // quote, the pattern is [,;];(?="""[^"""]+""").
            var getValuesBetweenQuotes = delimetersToReplace + groupTheDelimeters + valuesBetweenQuotes + "[^" + valuesBetweenQuotes + "]+" + valuesBetweenQuotes + ")";
            
            var regex = new Regex(getValuesBetweenQuotes);
            var resultWithConsecutivelyDelimetersReplacedByItem = regex.Replace(data, replacementDelimeter);

            const string replaceConsecutiveDelimetersWith1 = @"[" + "{0}" + "]+";
            var replaceExpression = string.Format(replaceConsecutiveDelimetersWith1, replacementDelimeter);
            var regex2 = new Regex(replaceExpression);
            // The second pass collapses each run of the replacement delimiter into one, so "a,,,b"
            // becomes "a,b" when the replacement is a comma.
            var resultWithConsecutiveDelimetersReplacedByOneItem = regex2.Replace(resultWithConsecutivelyDelimetersReplacedByItem, replacementDelimeter);
            
            return resultWithConsecutiveDelimetersReplacedByOneItem;
        }
        #endregion

        #region private methods
        private string GetSearchDelimeters()
        {
            var delimeters = "";
            if (_settingsCsv.UseDelimeterComma)
            {
                delimeters += @",";
            }
            if (_settingsCsv.UseDelimeterOther)
            {
                delimeters += _settingsCsv.DelimiterChar;
            }

            if (_settingsCsv.UseDelimeterSemicolon)
            {
                delimeters += @";";
            }

            if (_settingsCsv.UseDelimeterSpace)
            {
                delimeters += @" ";
            }

            if (_settingsCsv.UseDelimeterTab)
            {
                // This appends a backslash and a t, which inside the regex character class stands
                // for a tab.
                delimeters += @"\t";
            }

            if (_settingsCsv.UseRegionalDelimeter)
            {
                delimeters += CultureInfo.CurrentCulture.TextInfo.ListSeparator;
            }

            return @"[" + delimeters + @"]";
        }
 
        #endregion
    }
}
