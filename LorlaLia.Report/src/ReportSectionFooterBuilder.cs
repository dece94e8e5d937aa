/*
 * Builds the boxed footer row of a PDF report: association text on the left and today's short date
 * on the right, both in 8-point Arial. The two cells sit in an 85/15 inner table, which is wrapped
 * in a one-column outer table. The outer table's width is fixed to the page's content width so
 * that its height can be measured. The constructor chooses text direction and wrapping once, from
 * the current language resources. Build returns the table together with its height.
 */
#region Using Directives


using iTextSharp.text;
using iTextSharp.text.pdf;

using LorlaLia.DateTime.Interfaces;
using LorlaLia.Infrastructure.Interfaces;
using LorlaLia.Languages.Properties;
using LorlaLia.Report.Interfaces;
using LorlaLia.Report.Interfaces.FontFactories;
using LorlaLia.Settings.Interfaces;

using Resources= LorlaLia.Languages.Properties.Resources;

#endregion

namespace LorlaLia.Report
{
    /// <summary>
    /// Constructs the footer section of the pdf report consisting of company name and report date.
    /// </summary>
    public class ReportSectionFooterBuilder : IReportSectionFooterBuilder
    {
        private readonly IArialFontFactory    _arialFontFactory;
        /// <summary>
        /// Stays at its default of 0 unless the constructor detects a right-to-left language, in
        /// which case it holds RUN_DIRECTION_RTL.
        /// </summary>
        private readonly int                  _runDirection;
        private readonly ILorlaLiaDateTime      _lorlaLiaDateTime;
        private readonly ILorlaLiaEnvironment   _lorlaliaEnvironment;
        private readonly ISettingsCompany     _settingsCompany;
        /// <summary>
        /// Left-to-right footers keep each cell on one line; right-to-left footers have this
        /// cleared so their text may wrap.
        /// </summary>
        private readonly bool                 _noWrap = true;

        /// <summary>
        /// Matches one or more characters from the Arabic block (U+0600–U+06FF) or the Hebrew block
        /// (U+0590–U+05FF).
        /// </summary>
        private const string Regex = @"[\u0600-\u06FF,\u0590-\u05FF]+";

        /// <summary>
        /// Initializes a new instance of the ReportSectionFooterBuilder class.
        /// </summary>
        /// <param name="arialFontFactory">Font factory</param>
        /// <param name="lorlaLiaDateTime">Lorlalia date and time</param>
        /// <param name="lorlaliaEnvironment">Lorlalia environment</param>
        /// <param name="settingsCompany">Company settings.</param>
        public ReportSectionFooterBuilder(IArialFontFactory arialFontFactory, ILorlaLiaDateTime lorlaLiaDateTime, ILorlaLiaEnvironment lorlaliaEnvironment, ISettingsCompany settingsCompany)
        {
            _settingsCompany = settingsCompany;
            _lorlaliaEnvironment = lorlaliaEnvironment;
            _arialFontFactory = arialFontFactory;
            _lorlaLiaDateTime = lorlaLiaDateTime;

            // The localized JobSummary string acts as a probe for the interface language. If it
            // contains any Arabic or Hebrew character, both cells are laid out right to left. This
            // is decided only at construction, so a language change afterwards does not affect an
            // existing instance.
            if (Resources.JobSummary != null && System.Text.RegularExpressions.Regex.IsMatch(Resources.JobSummary, Regex, System.Text.RegularExpressions.RegexOptions.IgnoreCase))
            {
                _runDirection = PdfWriter.RUN_DIRECTION_RTL;
                _noWrap = false;
            }
        }

        /// <summary>
        /// Constructs the footer section of the report and returns the result as a report section.
        /// </summary>
        /// <param name="document">Document.</param>
        /// <param name="writer">Writer.</param>
        /// <returns>Footer section of the report pdf document.</returns>
        public IReportSection Build(Document document, PdfWriter writer)
        {
            var reportSection = new ReportSection
                                    {
                                        Table = BuildFooterTable(document),
                                    };

            // TotalHeight can be read here because BuildFooterTable sets TotalWidth; a null table
            // gives a height of 0.
            reportSection.Height = reportSection.Table != null ? reportSection.Table.TotalHeight : 0;

            return reportSection;
        }


        /// <summary>
        /// Builds the footer table.
        /// </summary>
        /// <param name="footer">Footer.</param>
        /// <returns>Footer as a PdfPTable.</returns>
        private PdfPTable BuildFooterTable(Document footer)
        {
            // Returns whatever ArialFontFactory.Load last stored: the Arial file, or Helvetica if
            // that file was missing. The font loader has to have run first.
            var arial = _arialFontFactory.Get();
            var rightFont = new Font(arial, 8);
            var internalTable = new PdfPTable(2);

            // The widths are relative: with 500 points of content width, the association cell gets
            // 425 and the date cell 75.
            var widths = new float[] { 85, 15 };
            internalTable.SetWidths(widths);

            var associationText = Resources.GeneratedUsingLorlaLia;
            // In the business edition the company name from settings replaces the default
            // generated-by text.
            if(_lorlaliaEnvironment.IsBusinessEditionActive)
                associationText = _settingsCompany.CompanyName;
            
            var associationCell = new PdfPCell(new Phrase(associationText, rightFont)) { Colspan = 1, HorizontalAlignment = Element.ALIGN_CENTER };
            // The left cell has no right border and the date cell has no left border, so together
            // they read as one outlined box.
            associationCell.BorderWidthLeft = (float)0.5;
            associationCell.BorderWidthRight = 0;
            associationCell.BorderWidthTop = (float)0.5;
            associationCell.BorderWidthBottom = (float)0.5;
            associationCell.PaddingTop = (float)3;
            associationCell.PaddingBottom = (float)3;
            associationCell.PaddingLeft = (float)30;
            associationCell.NoWrap = _noWrap;
            associationCell.RunDirection = _runDirection;

            // The date comes from the injected clock and is formatted with the current culture's
            // short date pattern.
            var dateCell = new PdfPCell(new Phrase(_lorlaLiaDateTime.Now().ToShortDateString(), rightFont)) { Colspan = 1, HorizontalAlignment = Element.ALIGN_RIGHT };
            dateCell.BorderWidthLeft = 0;
            dateCell.BorderWidthRight = (float)0.5;
            dateCell.BorderWidthTop = (float)0.5;
            dateCell.BorderWidthBottom = (float)0.5;
            dateCell.PaddingTop = (float)3;
            dateCell.PaddingBottom = (float)3;
            dateCell.PaddingRight = (float)5;
            dateCell.NoWrap = _noWrap;
            dateCell.RunDirection = _runDirection;
            internalTable.AddCell(associationCell);
            internalTable.AddCell(dateCell);
            
            // Width is page width minus both margins; for example, A4 at 595 points with 36-point
            // margins gives 523. A fixed TotalWidth is what lets Build read TotalHeight.
            var table = new PdfPTable(1) { TotalWidth = footer.PageSize.Width - footer.LeftMargin - footer.RightMargin, HeaderRows = 0 };
            table.DefaultCell.HorizontalAlignment = Element.ALIGN_RIGHT;
            
            var footerCell = new PdfPCell(internalTable);
            // The outer cell has no border, so only the inner cells' half-point borders are drawn.
            footerCell.Border = 0;
            table.AddCell(footerCell);
            return table;
        }

    }
}
