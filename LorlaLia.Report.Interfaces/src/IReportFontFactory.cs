namespace LorlaLia.Report.Interfaces
{
    using iTextSharp.text.pdf;

    /// <summary>
    /// The factory for the report fonts.
    /// </summary>
    public interface IReportFontFactory
    {
        /// <summary>
        /// Creates a base font.
        /// </summary>
        /// <returns>The base font.</returns>
        BaseFont Create();
    }
}
