/*
 * Builds one delimited line from a sequence of values. A new element writer is created for each
 * call. Every value except the last is turned into text by CsvItemToText and written with a
 * trailing delimiter, and the last value is written with no delimiter.
 */
using LorlaLia.Domain.Job.Interfaces;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace LorlaLia.Domain.Job
{
	public class CsvQuotedLineWriter : ICsvLineWriter
	{
		private readonly CsvLineItemElementWriterFactory _csvLineItemElementWriter;
		private readonly CsvItemToText _csvItemToText;

		public CsvQuotedLineWriter(CsvLineItemElementWriterFactory csvLineItemElementWriter, CsvItemToText csvItemToText)
		{
			_csvLineItemElementWriter = csvLineItemElementWriter;
			_csvItemToText = csvItemToText;
		}

		public string Write(IEnumerable<object> items)
		{
			var lineItemWriter = _csvLineItemElementWriter.Create();
			var itemList = items.ToList();
		    var stringBuilder = new StringBuilder();

		    // The loop stops one short of the end, so for a, b, c it writes "a", and "b", and
		    // leaves c for the final step.
		    for (int i = 0; i < itemList.Count() - 1; i++)
		    {
		        var item = itemList.ElementAt(i);
		        stringBuilder.Append(lineItemWriter.CsvLineItem(_csvItemToText.GetItemValue(item)));
		    }

		    // The last value goes through GetItemValue like the others, and Last() throws
		    // InvalidOperationException when the sequence is empty.
		    stringBuilder.Append(lineItemWriter.CsvEndOfLineItem(_csvItemToText.GetItemValue(itemList.Last())));
		    return stringBuilder.ToString();
		}
	}
}
