/*
 * Reads a whole delimited text file as one string, rereading it from disk on every call with
 * nothing cached.
 */
#region Using Directives

using System.IO;
using LorlaLia.Interfaces.Clipboard;
using LorlaLia.Settings.Interfaces;
using LorlaLia.Infrastructure.Interfaces;

#endregion

namespace LorlaLia.ImportExport.Csv
{
    #region Using Directives

    #endregion

    public class DataSourceCsv : IDataSourceCsv
    {
        #region fields
        private readonly string _fileName;
        private readonly ISettingsCsv _settingsCsv;
        #endregion

        #region constructors
        public DataSourceCsv(string fileName, ISettingsCsv settingsCsv)
        {
            _fileName = fileName;
            _settingsCsv = settingsCsv;
        }
        #endregion

        #region IDataProvider members
        public bool IsEmpty()
        {
            // A missing file counts as empty. Otherwise the file is read in full just to compare
            // its text with the empty string.
            if (!File.Exists(_fileName))
                return true;
            if (GetData() == string.Empty)
                return true;
            return false;
        }

        /// <summary>
        /// File.OpenText decodes the file as UTF-8 and throws if the file is missing, so IsEmpty
        /// should be checked first.
        /// </summary>
        public string GetData()
        {
            // Create an instance of StreamReader to read from a file.
            var sr = File.OpenText(_fileName);

            // Read the stream to a string.
            var line = sr.ReadToEnd();

            sr.Close();
            return line;

        }
        #endregion
    }
}
