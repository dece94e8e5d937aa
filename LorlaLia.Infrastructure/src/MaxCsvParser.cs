using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using LorlaLia.Infrastructure.Interfaces;
using LorlaLia.Settings.Interfaces;

namespace LorlaLia.Infrastructure
{
    /// <summary>
    /// Reads a CSV file one record at a time. Delimiter, Quote and Quoted must be set before a line
    /// is parsed to take effect for it.
    /// </summary>
    public class MaxCsvParser : IMaxCsvParser
    {
        private TextReader _reader;
        private readonly string _filePath;
        private readonly ILineParserFactory _lineParserFactory;
        private bool _opened;
        private char _delimiter = ',';
        private char _quote = '"';
        private bool _quoted = true;
        private List<string> _lineData = new List<string>();

        public MaxCsvParser(string filePath, ILineParserFactory lineParserFactory)
        {
            _filePath = filePath;
            _lineParserFactory = lineParserFactory;
        }

        // indexer declaration
        public string this[int index] => GetValueByIndex(index);

        /// <summary>
        /// Only indices below the current record's field count are valid. A negative index is not
        /// caught here and fails in the list itself.
        /// </summary>
        private string GetValueByIndex(int index)
        {
                
            if (index > _lineData.Count - 1)
            {
                throw new IndexOutOfRangeException("Attempting to set the index to a value that the parser has not parsed yet !");
            }

            return _lineData[index];
        }

        public char Delimiter
        {
            get => _delimiter;
            set => _delimiter = value;
        }

        public char Quote
        {
            get => _quote;
            set => _quote = value;
        }

        public bool Quoted
        {
            get => _quoted;
            set => _quoted = value;
        }

        public List<string> LineData
        {
            get => _lineData;
            set => _lineData = value;
        }

        /// <summary>
        /// Reopens the file from the start, so any record reading in progress restarts at the first
        /// line afterwards.
        /// </summary>
        public long GetFieldCount()
        {
            if (_opened)
            {
                Close();
            }

            // Open our reader
            Open();

            // Read a line out of our file
            var line = _reader.ReadLine();
            // Skips a first line containing "Job" so the count comes from the next line. Any line
            // containing that text anywhere counts, not just a header.
            if ((line != null) && line.Contains("Job"))
                line = _reader.ReadLine();

            // Create a line parser to parse our current line
            var lineParser = _lineParserFactory.Create(line, _delimiter, _quote, _quoted);

            // Count the columns in our file
            var result = lineParser.LongCount();

            // Close our file
            Close();

            // return our result
            return result;
        }

        public long GetFieldCountForRow()
        {
            if (_lineData == null)
            {
                throw (new Exception("Attempts to count the fields in the row before the row has been read !"));
            }
            return _lineData.Count;
        }

        /// <summary>
        /// Returns false at end of file and closes the reader, so the next call opens the file
        /// again and starts over from the first line.
        /// </summary>
        public bool ReadNextRecord()
        {
            // Cleared first, so after a false return LineData is empty.
            _lineData.Clear();

            if (!_opened)
                Open();

            // Read a line out of our file
            var line = _reader.ReadLine();

            // If we were unable to read a line out of our file, close our file and return false
            if (line == null)
            {
                Close();
                return false;
            }

            // Create a line parser to parse our current line
            var lineParser = _lineParserFactory.Create(line, _delimiter, _quote, _quoted);

            // Add each parsed field to our line data container
            foreach (var field in lineParser)
            {
                _lineData.Add(field);
            }

            // return true
            return true;
        }
        /// <summary>
        /// Throws if the file is absent. The existing reader is not closed here, so callers close
        /// first when reopening.
        /// </summary>
        private void Open()
        {
            // Grab our file
            var fileInformation = new FileInfo(_filePath);

            // If the file does not exist, throw an exception
            if (fileInformation.Exists == false)
            {
                throw new Exception("Unable to open csv file !  File does not exist !");
            }

            // Open a text reader to read our file
            _reader = fileInformation.OpenText();
            _opened = true;
        }

        private void Close()
        {
            // Close only acts on a reader that was opened. It does not null the reader, so a
            // second call closes it again.
            if (_reader == null) return;

            _reader.Close();
            _opened = false;
        }
    }
}
