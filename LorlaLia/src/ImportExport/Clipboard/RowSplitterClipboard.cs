/*
 * Splits pasted clipboard text into its rows. Spreadsheets end rows with line breaks; the group
 * plug-in ends its own row with a NUL character before its children follow. Blank rows are dropped.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using LorlaLia.Infrastructure.Interfaces;

namespace LorlaLia.ImportExport.Clipboard
{
    public class RowSplitterClipboard : IRowSplitter
    {
        public IList<string> Split(string data)
        {
            return (data ?? string.Empty).Split(new[] { "\r\n", "\n", "\r", "\0" }, StringSplitOptions.None)
                                         .Where(row => row.Trim().Length > 0).ToList();
        }
    }
}
