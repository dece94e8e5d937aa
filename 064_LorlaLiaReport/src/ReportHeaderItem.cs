/*
 * Pairs a title with a value for one report header entry, both set once in the constructor and
 * read-only afterward.
 */
namespace LorlaLia.Report
{
    #region

    #endregion

    /// <summary>
    ///     A small class to hold a title and value for headers
    /// </summary>
    public class ReportHeaderItem
    {
        #region Constructors

        public ReportHeaderItem(string title, string value)
        {
            Title = title;
            Value = value;
        }

        #endregion

        #region Properties

        public string Title { get; }
        public string Value { get; }

        #endregion
    }
}
