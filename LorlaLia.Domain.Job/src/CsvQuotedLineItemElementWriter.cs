/*
 * Wraps one exported value in the configured quote character, doubling any embedded double quotes
 * when that quote character is itself a double quote. CsvLineItem adds the export delimiter after
 * the quoted value and is meant for every value but the last; CsvEndOfLineItem leaves the
 * delimiter off.
 */
using LorlaLia.Domain.Job.Interfaces;
using LorlaLia.Settings.Interfaces;
using System;
using System.Linq;

namespace LorlaLia.Domain.Job
{
	public class CsvQuotedLineItemElementWriter : ICsvLineItemElementWriter
	{
		private readonly ISettingsCsv _csvSettings;

		public CsvQuotedLineItemElementWriter(ISettingsCsv csvSettings)
		{
			_csvSettings = csvSettings;
		}

		public string CsvEndOfLineItem(string itemContent)
		{
		    itemContent = ReplaceEmbeddedDelimiters(itemContent);
			return string.Format("{0}{1}{0}", _csvSettings.QuoteChar, itemContent);
		}

		public string CsvLineItem(string itemContent)
		{
		    return CsvEndOfLineItem(itemContent) + _csvSettings.ExportDelimeterChar;
		}

		private string ReplaceEmbeddedDelimiters(string itemContent)
		{
			// Doubling happens only when the quote character is a double quote, so with a comma
			// delimiter a"b is written as "a""b",; with any other quote character the content is
			// kept as it is.
			if (itemContent.Contains("\"") &&
			    _csvSettings.QuoteChar == "\"")
			{
				itemContent = itemContent.Replace("\"", "\"\"");
			}

            return itemContent;
		}
	}
}
