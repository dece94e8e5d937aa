using System.Linq;
using iTextSharp.text;
using iTextSharp.text.pdf;
using LorlaLia.Languages.Properties;

namespace LorlaLia.Reports.InvoiceReport
{
    public partial class Invoice
    {
        /// <summary>
        /// The table of the invoice's lines: the caption row, repeated on every page, then one row
        /// per line of the summarized results, the last one closing the box.
        /// </summary>
        private PdfPTable AddInstructionsBlock(Font font, Font boldFont)
        {
            PdfPTable table = this.pdfTableFactory.Create(5, CreateDefaultCell(), this.rightToLeftText.TextLeftToRight,
                new[] { 37f, 10f, 20f, 16f, 17f });
            table.WidthPercentage = 100f;
            table.SpacingAfter = 5f;
            AddFooterRow(boldFont, table);
            table.HeaderRows = 1;

            var rows = this.invoiceReportDataGenerator.GetMainTableRows().ToList();
            for (var i = 0; i < rows.Count; i++)
            {
                AddFooterColumnAdHeaders(rows[i], font, table, i == rows.Count - 1);
            }

            return table;
        }

        /// <summary>
        /// The footer: bank details, signature lines and totals, then the closing text and the date.
        /// </summary>
        private PdfPTable AddDataTable(Font font, Font bodyFont, Document document)
        {
            var footerData = this.invoiceReportDataGenerator.GetFooterData(this.environment, this.settingsCompany, this.settingsTax);
            PdfPTable table = this.pdfTableFactory.Create(3, CreateDefaultCell(), this.rightToLeftText.TextLeftToRight, new[] { 35f, 30f, 35f });
            // The width is fixed so that the section's height can be measured before it is drawn.
            table.TotalWidth = document.PageSize.Width - document.LeftMargin - document.RightMargin;

            table.AddCell(new PdfPCell(GetBankingDetails(font, footerData.BankingSectionData)));
            table.AddCell(new PdfPCell(GetSignatureBlock(font)));
            table.AddCell(new PdfPCell(AddTotals(font, footerData.TotalsSectionData)));
            table.AddCell(new PdfPCell(new Phrase(footerData.FooterText, bodyFont)) { Colspan = 2, HorizontalAlignment = Element.ALIGN_CENTER });
            table.AddCell(new PdfPCell(new Phrase(footerData.CurrentDate, bodyFont)) { HorizontalAlignment = Element.ALIGN_RIGHT });
            return table;
        }

        /// <summary>
        /// The invoice's terms and conditions, printed only in the business edition when they are
        /// enabled and not empty.
        /// </summary>
        private void AddFooter(IDocListener document, Font font, Font titleFont)
        {
            if (!this.environment.IsBusinessEditionActive || !this.settingsTermsAndConditions.EnableInvoiceTermsAndConditions ||
                string.IsNullOrEmpty(this.settingsTermsAndConditions.InvoiceTermsAndConditions))
            {
                return;
            }

            document.Add(new Paragraph(Resources.InvoiceTermsAndConditions, titleFont) { Alignment = Element.ALIGN_CENTER, SpacingBefore = 5f });
            document.Add(new Paragraph(this.settingsTermsAndConditions.InvoiceTermsAndConditions, font));
        }
    }
}
