/*
 * Holds one header title and value pair as an immutable object; both strings are fixed at
 * construction and exposed only through read-only properties.
 */
using System.Diagnostics;

namespace LorlaLia.Report
{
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

        #region Public Properties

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
