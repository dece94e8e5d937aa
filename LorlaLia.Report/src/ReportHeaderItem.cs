/*
 * Pairs a title with a value for one report header entry, both set once in the constructor and
 * read-only afterward.
 */
namespace LorlaLia.Report
{
    #region

    using System.Diagnostics;

    #endregion

    /// <summary>
    ///     A small class to hold a title and value for headers
    /// </summary>
    public class ReportHeaderItem
    {
        #region Private Fields

        /// <summary>
        /// Hidden from the debugger so watch windows show the Title and Value properties instead of
        /// duplicate backing fields.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private readonly string titleField;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private readonly string valueField;

        #endregion

        #region Constructors

        public ReportHeaderItem(string title, string value)
        {
            titleField = title;
            valueField = value;
        }

        #endregion

        #region Properties

        public string Title
        {
            get { return titleField; }
        }

        public string Value
        {
            get { return valueField; }
        }

        #endregion
    }
}
