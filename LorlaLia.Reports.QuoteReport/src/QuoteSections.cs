using iTextSharp.text;
using iTextSharp.text.pdf;
using LorlaLia.Languages.Properties;

namespace LorlaLia.Reports.QuoteReport
{
    public partial class Quote
    {
        /// <summary>
        /// The main table: the caption row, then one row per line of the summarized results.
        /// </summary>
        private PdfPTable JobDescriptionTable(Font defaultFont, Font boldFont)
        {
            var table = pdfTableFactory.Create(7, TotalsSectionDefaultCell(), rightToLeftText.TextLeftToRight,
                new[] { 20f, 20f, 10f, 20f, 10f, 10f, 10f });
            table.WidthPercentage = 100f;
            // The spacer and the caption row repeat at the top of every page.
            table.AddCell(EmptyPhrase(7));
            AddMainTableHeaderRow(boldFont, table);
            table.HeaderRows = 2;

            foreach (var row in quoteReportDataGenerator.GetMainTableRows())
            {
                AddMainTableRow(row, defaultFont, table);
            }

            table.AddCell(EmptyCell(7));
            return table;
        }

        /// <summary>
        /// The footer: bank details, their captions and the totals, then the closing text and the date.
        /// </summary>
        private PdfPTable GetMainSectionTable(Font boldFont, Font defaultFont, Document document)
        {
            var footerData = quoteReportDataGenerator.GetQuoteReportFooterData(lorlaLiaEnvironment, settingsCompany, settingsTax);
            var table = pdfTableFactory.Create(3, TotalsSectionDefaultCell(), rightToLeftText.TextLeftToRight, new[] { 35f, 30f, 35f });
            // The width is fixed so that the section's height can be measured before it is drawn.
            table.TotalWidth = document.PageSize.Width - document.LeftMargin - document.RightMargin;

            table.AddCell(new PdfPCell(BankingSectionTable(defaultFont)) { Border = 0 });
            table.AddCell(new PdfPCell(BankingSectionTable(defaultFont, footerData.BankingSectionData)) { Border = 0 });
            table.AddCell(new PdfPCell(TotalsSectionTable(boldFont, footerData.TotalsSectionData)) { Border = 0 });
            table.AddCell(new PdfPCell(new Phrase(footerData.FooterText, defaultFont)) { Colspan = 2, Border = 0 });
            table.AddCell(new PdfPCell(new Phrase(footerData.CurrentDate, defaultFont)) { Border = 0, HorizontalAlignment = Element.ALIGN_RIGHT });
            return table;
        }

        /// <summary>
        /// The quote's terms and conditions, printed only in the business edition when they are
        /// enabled and not empty.
        /// </summary>
        private void AddBottom(IDocListener document, Font titleFont, Font defaultFont)
        {
            if (!lorlaLiaEnvironment.IsBusinessEditionActive || !settingsTermsAndConditions.EnableQuoteTermsAndConditions ||
                string.IsNullOrEmpty(settingsTermsAndConditions.QuoteTermsAndConditions))
            {
                return;
            }

            document.Add(new Paragraph(Resources.QuoteTermsAndConditions, titleFont) { Alignment = Element.ALIGN_CENTER, SpacingBefore = 5f });
            document.Add(new Paragraph(settingsTermsAndConditions.QuoteTermsAndConditions, defaultFont));
        }
    }
}
