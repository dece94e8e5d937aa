/*
 * Adds per-page extras to the PDF being built: a grey diagonal watermark when each page of an
 * unavailable report starts, and the report's footer when each page ends. iTextSharp calls
 * OnStartPage and OnEndPage as pages open and close. The owning factory sets Report,
 * ReportSettings and IsAvailable before each report runs, so these hooks act on the report that is
 * writing at that moment.
 */
namespace LorlaLia.Infrastructure.Print
{
    using iTextSharp.text;
    using iTextSharp.text.pdf;
    using LorlaLia.Interfaces;
    using LorlaLia.Languages.Properties;
    using LorlaLia.Report.Interfaces;

    public class ItextSharpPageEvents : PdfPageEventHelper
    {
        private IReport _report;
        private IReportSettings _reportSettings;
        private readonly IBaseFontFactory _baseFontFactory;

        public ItextSharpPageEvents(IReport report, IReportSettings reportSettings, bool isAvailable, IBaseFontFactory baseFontFactory)
        {
            _report = report;
            _reportSettings = reportSettings;
            _baseFontFactory = baseFontFactory;
            IsAvailable = isAvailable;
        }

        public bool IsAvailable { get; set; }
        public IReport Report { get { return _report; } set { _report = value; } }
        public IReportSettings ReportSettings { get { return _reportSettings; } set { _reportSettings = value; } }

        /// <summary>
        /// Runs before any content is placed on the new page, so the watermark is drawn first.
        /// </summary>
        public override void OnStartPage(PdfWriter writer, Document document)
        {
            RenderWaterMarkIfNotPro(writer);
            base.OnStartPage(writer, document);
        }

        public override void OnEndPage(PdfWriter writer, Document document)
        {
            RenderFooterForReport(writer, document);
            base.OnEndPage(writer, document);
        }

        /// <summary>
        /// Prints nothing when there is no report, the report has no footer, or its settings turn
        /// the footer off. The settings must be set whenever a report with a footer is set.
        /// </summary>
        private void RenderFooterForReport(PdfWriter writer, Document document)
        {
            if (_report == null)
                return;

            if (_report.Footer == null)
                return;

            if (_reportSettings.ShowFooter)
                _report.RenderFooter(document, writer);
        }

        /// <summary>
        /// Reads availability from the report itself. It draws seven copies of the resource text in
        /// grey, 40 point and rotated 45 degrees: at x=0 with y=0, 150, 300 and 450, and at y=0
        /// with x=150, 300 and 450, so the text fans across the lower left of the page.
        /// </summary>
        private void RenderWaterMarkIfNotPro(PdfWriter writer)
        {
            if (_report.IsAvailable)
                return;

            string watermark = Resources.OnlyInPro;
            PdfContentByte canvas = writer.DirectContent; 
            canvas.SetColorFill(new BaseColor(120, 120, 120));

            canvas.BeginText(); 
            canvas.SetFontAndSize(_baseFontFactory.GetBaseFont(watermark), 40); 
            canvas.ShowTextAligned(PdfContentByte.ALIGN_LEFT, watermark, 0, 0, 45); 
            canvas.ShowTextAligned(PdfContentByte.ALIGN_LEFT, watermark, 150, 0, 45); 
            canvas.ShowTextAligned(PdfContentByte.ALIGN_LEFT, watermark, 0, 150, 45); 
            canvas.ShowTextAligned(PdfContentByte.ALIGN_LEFT, watermark, 0, 300, 45); 
            canvas.ShowTextAligned(PdfContentByte.ALIGN_LEFT, watermark, 300, 0, 45);
            canvas.ShowTextAligned(PdfContentByte.ALIGN_LEFT, watermark, 0, 450, 45); 
            canvas.ShowTextAligned(PdfContentByte.ALIGN_LEFT, watermark, 450, 0, 45);
            canvas.EndText(); 
            canvas.Fill(); 
            // Sets the fill colour back to black so later content on this page is not drawn grey.
            canvas.SetColorFill(new BaseColor(0, 0, 0));
        }
    }
}
