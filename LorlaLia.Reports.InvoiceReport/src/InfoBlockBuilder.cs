using System.Collections.Generic;
using iTextSharp.text;
using iTextSharp.text.pdf;
using LorlaLia.Domain.Job.Interfaces;
using LorlaLia.Report.Interfaces;
using LorlaLia.Settings.Interfaces;

namespace LorlaLia.Reports.InvoiceReport
{
    /// <summary>
    /// Builds the top block of the invoice from the header data: the invoice number as heading, then
    /// rows of three lines, each trimmed to its column.
    /// </summary>
    public class InfoBlockBuilder
    {
        private readonly IPdfTableFactory _pdfTableFactory;
        private readonly IRightToLeftText _rightToLeftText;
        private readonly IPdfCellFactory _pdfCellFactory;
        private readonly IPhraseFactory _phraseFactory;
        private readonly ISettingsCompany _settingsCompany;
        private readonly ISettingsUser _settingsUser;
        private readonly IPdfCellExtensions _pdfCellExtensions;
        private readonly Invoice _invoice;
        private readonly IInvoiceReportDataGenerator _invoiceReportDataGenerator;

        public InfoBlockBuilder(IPdfTableFactory pdfTableFactory, IRightToLeftText rightToLeftText, IPdfCellFactory pdfCellFactory,
            IPhraseFactory phraseFactory, ISettingsCompany settingsCompany, ISettingsUser settingsUser,
            IPdfCellExtensions pdfCellExtensions, Invoice invoice, IInvoiceReportDataGenerator invoiceReportDataGenerator)
        {
            _pdfTableFactory = pdfTableFactory;
            _rightToLeftText = rightToLeftText;
            _pdfCellFactory = pdfCellFactory;
            _phraseFactory = phraseFactory;
            _settingsCompany = settingsCompany;
            _settingsUser = settingsUser;
            _pdfCellExtensions = pdfCellExtensions;
            _invoice = invoice;
            _invoiceReportDataGenerator = invoiceReportDataGenerator;
        }

        public PdfPTable GetCustomerDetails(IJob job, Font headerFont, Font bodyFont)
        {
            var headerData = _invoiceReportDataGenerator.GetHeaderData(_settingsCompany, job, _settingsUser);
            var columnWidth = _invoice.Settings.PageSize.Size.Width / 3;

            var table = _pdfTableFactory.Create(3, _pdfCellFactory.CreateDefaultCell(), _rightToLeftText.TextLeftToRight,
                new List<float> { 30f, 34f, 36f });
            table.WidthPercentage = 100f;
            table.DefaultCell.HorizontalAlignment = Element.ALIGN_LEFT;
            _pdfCellExtensions.SetPadding(table.DefaultCell, 10f, 0f, 3f, 3f);
            table.RunDirection = _rightToLeftText.RunDirection;

            var heading = new PdfPCell(_phraseFactory.Create(headerData.InvoiceNumber, headerFont))
            {
                Border = Rectangle.NO_BORDER,
                Colspan = 3,
                HorizontalAlignment = Element.ALIGN_CENTER
            };
            _pdfCellExtensions.SetPadding(heading, 0f, 0f, 0f, 5f);
            table.AddCell(heading);

            // Cells fill the three columns left to right, so each run of three makes one row.
            var lines = new[]
            {
                headerData.CompanyName, headerData.CompanyStreetAndNumber, headerData.CompanyBillingAddress,
                headerData.CompanyNipNumber, headerData.CompanyNipNumberLabel, headerData.TaxIdNumber,
                headerData.CompanyPhone, headerData.PlaceDateOfSale, headerData.BuyerAddressPhone,
                headerData.CompanyFax, headerData.Supplier, headerData.AccountNumber
            };
            foreach (var line in lines)
            {
                AddLine(table, line, bodyFont, columnWidth - 25);
            }

            // Two blank cells put the delivery date in the third column of the last row.
            var blank = _pdfCellFactory.Create(" ");
            blank.Border = Rectangle.NO_BORDER;
            table.AddCell(blank);
            table.AddCell(blank);
            AddLine(table, headerData.DateOfDelivery, bodyFont, columnWidth - 25);
            return table;
        }

        private void AddLine(PdfPTable table, string text, Font font, float width)
        {
            table.AddCell(_phraseFactory.Create(_invoice.TrimTextToFit(ref text, font.BaseFont, 8, width, false), font));
        }
    }
}
