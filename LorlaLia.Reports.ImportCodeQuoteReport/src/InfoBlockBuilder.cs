/*
 * Builds the three-column information table that heads a quote PDF, using settings from the owning
 * ImportCodeQuote report, company and user settings, and the job's client and details. After a
 * centered title cell, cells are added in reading order, so each group of three fills one row: the
 * first column holds company name, address lines and registration number; the second holds phone,
 * fax, email and representative; the third holds client and job fields. Each value is shortened to
 * fit before it becomes a phrase, via the report's TrimTextToFit.
 */
using System.Collections.Generic;

using iTextSharp.text;
using iTextSharp.text.pdf;

using LorlaLia.Domain.Job.Interfaces;
using LorlaLia.Languages.Properties;
using LorlaLia.Report.Interfaces;
using LorlaLia.Settings.Interfaces;

namespace LorlaLia.Reports.ImportCodeQuoteReport
{
    public class InfoBlockBuilder
    {
        private readonly IPdfTableFactory _pdfTableFactory;
        private readonly IRightToLeftText _rightToLeftText;
        private readonly IPdfCellFactory _pdfCellFactory;
        private readonly IPhraseFactory _phraseFactory;
        private readonly ISettingsCompany _settingsCompany;
        private readonly ISettingsUser _settingsUser;
        private readonly IPdfCellExtensions _pdfCellExtensions;
        /// <summary>
        /// Owning report; supplies page settings for the width budget and does the text trimming.
        /// </summary>
        private readonly ImportCodeQuote _quoteReport;

        public InfoBlockBuilder(
            IPdfTableFactory pdfTableFactory,
            IRightToLeftText rightToLeftText,
            IPdfCellFactory pdfCellFactory,
            IPhraseFactory phraseFactory,
            ISettingsCompany settingsCompany,
            ISettingsUser settingsUser,
            IPdfCellExtensions pdfCellExtensions,
            ImportCodeQuote quoteReport)
        {
            _quoteReport = quoteReport;
            _pdfTableFactory = pdfTableFactory;
            _rightToLeftText = rightToLeftText;
            _pdfCellFactory = pdfCellFactory;
            _phraseFactory = phraseFactory;
            _settingsCompany = settingsCompany;
            _settingsUser = settingsUser;
            _pdfCellExtensions = pdfCellExtensions;
        }

        /// <summary>
        /// The returned table is not added to any document here; the caller places it.
        /// </summary>
        public PdfPTable BuildInfoBlockHeader(IJob job, Font defaultFont, Font headerFont)
        {
            var defaultCell = _pdfCellFactory.CreateDefaultCell();
            // One third of the full page width, which is the budget each column's text is trimmed
            // against. For a 595-point-wide page this gives about 198.3 points.
            var pageInnerWidth = _quoteReport.Settings.PageSize.Size.Width / 3;

            // Relative widths 30/34/36 share the table width among the three columns, so the
            // middle and right columns are slightly wider than the left.
            var infoBlock = _pdfTableFactory.Create(
                3,
                defaultCell,
                _rightToLeftText.TextLeftToRight,
                new List<float>() { 30f, 34f, 36f });

            infoBlock.WidthPercentage = 100f;
            // Zero header rows means no row is repeated if the table breaks across pages.
            infoBlock.HeaderRows = 0;
            infoBlock.DefaultCell.HorizontalAlignment = Element.ALIGN_LEFT;
            infoBlock.DefaultCell.PaddingLeft = 10f;
            _pdfCellExtensions.SetPadding(infoBlock.DefaultCell, 10f, 0f, 3f, 3f);
            // Run direction comes from the right-to-left helper, so the column order can be
            // mirrored for right-to-left languages.
            infoBlock.RunDirection = _rightToLeftText.RunDirection;

            var emptyCellNoBorderNoWrap = _pdfCellFactory.Create(" ");
            emptyCellNoBorderNoWrap.Border = Rectangle.NO_BORDER;

            var emptyCellNoBorder = _pdfCellFactory.Create(" ");
            emptyCellNoBorder.Border = Rectangle.TOP_BORDER;
            emptyCellNoBorder.BorderWidth = 1;

            // The title cell is added before any data cell, so it sits above the data rows.
            var quoteTextAndNumber = new PdfPCell(_phraseFactory.Create(
                Resources.Quote + " - " + job.Details.QuoteNumber,
                headerFont))
            {
                Border = Rectangle.NO_BORDER,
                Colspan = 5,
                HorizontalAlignment = Element.ALIGN_CENTER
            };
            _pdfCellExtensions.SetPadding(quoteTextAndNumber, 0f, 0f, 0f, 5f);
            // Allows a long quote number to wrap rather than overflow the title cell.
            quoteTextAndNumber.NoWrap = false;

            _pdfCellExtensions.SetBorderWidth(quoteTextAndNumber, 0.0f, 0.0f, 0.0f, 0.5f);
            infoBlock.AddCell(quoteTextAndNumber);

            // Left-column values get a tighter budget (width minus 45) than the others (minus 25);
            // on a 595-point page that is about 153.3 points against 173.3.
            var companyName = _settingsCompany.CompanyName;
            infoBlock.AddCell(_phraseFactory.Create(
                TrimTextByColumnWidth(ref companyName, defaultFont, pageInnerWidth - 45),
                defaultFont));

            var companyTel = Resources.Tel + Resources.Separator + " " + _settingsCompany.CompanyPhone;
            infoBlock.AddCell(_phraseFactory.Create(
                TrimTextByColumnWidth(ref companyTel, defaultFont, pageInnerWidth - 25),
                defaultFont));

            // Third cell of the first data row, so the client's name heads the right-hand column.
            var clientName = Resources.QuoteTo + Resources.Separator + " " + job.Client.Name;
            infoBlock.AddCell(_phraseFactory.Create(
                TrimTextByColumnWidth(ref clientName, defaultFont, pageInnerWidth - 25),
                defaultFont));

            var companyAddressLine1 = _settingsCompany.CompanyAddressStreet1;
            infoBlock.AddCell(_phraseFactory.Create(
                TrimTextByColumnWidth(ref companyAddressLine1, defaultFont, pageInnerWidth - 45),
                defaultFont));

            var fax = Resources.Fax + Resources.Separator + " " + _settingsCompany.CompanyFax;
            infoBlock.AddCell(_phraseFactory.Create(
                TrimTextByColumnWidth(ref fax, defaultFont, pageInnerWidth - 25),
                defaultFont));

            // Unlike its neighbours, the VAT number is added without a label prefix.
            var vatNumber = job.Client.VatNumber;
            infoBlock.AddCell(_phraseFactory.Create(
                TrimTextByColumnWidth(ref vatNumber, defaultFont, pageInnerWidth - 25),
                defaultFont));

            var address2Text = _settingsCompany.CompanyAddressStreet2;
            infoBlock.AddCell(_phraseFactory.Create(
                TrimTextByColumnWidth(ref address2Text, defaultFont, pageInnerWidth - 45),
                defaultFont));

            string companyEmail = Resources.Email + Resources.Separator + " " + _settingsCompany.CompanyEmail;
            infoBlock.AddCell(_phraseFactory.Create(
                TrimTextByColumnWidth(ref companyEmail, defaultFont, pageInnerWidth - 25),
                defaultFont));

            var customerCell = Resources.ClientCellphone + Resources.Separator + " "
                               + job.Client.Cell;
            infoBlock.AddCell(_phraseFactory.Create(
                TrimTextByColumnWidth(ref customerCell, defaultFont, pageInnerWidth - 25),
                defaultFont));

            var address3Text = _settingsCompany.CompanyRegNumber;
            infoBlock.AddCell(_phraseFactory.Create(
                TrimTextByColumnWidth(ref address3Text, defaultFont, pageInnerWidth - 45),
                defaultFont));

            var representativeName =
                Resources.Representative + Resources.Separator
                + " " + _settingsUser.UserName;
            infoBlock.AddCell(_phraseFactory.Create(
                TrimTextByColumnWidth(
                    ref representativeName,
                    defaultFont,
                    pageInnerWidth - 25),
                defaultFont));

            var referenceNumber = Resources.Reference + Resources.Separator + " "
                                  + job.Details.Reference;
            infoBlock.AddCell(_phraseFactory.Create(
                TrimTextByColumnWidth(ref referenceNumber, defaultFont, pageInnerWidth - 25),
                defaultFont));

            // These two blank cells fill the first two columns of the last row so that the
            // required date lands in the third column beside the reference.
            infoBlock.AddCell(emptyCellNoBorderNoWrap);
            infoBlock.AddCell(emptyCellNoBorderNoWrap);

            var datRequired = Resources.DateRequired + Resources.Separator + " "
                                      + job.Details.DateRequired.ToShortDateString();
            infoBlock.AddCell(_phraseFactory.Create(
                TrimTextByColumnWidth(ref datRequired, defaultFont, pageInnerWidth - 25),
                defaultFont));

            return infoBlock;
        }

        /// <summary>
        /// Passes text by reference because TrimTextToFit takes it by reference; callers use only
        /// the returned string. Width is measured with the font's base font at a fixed size of 8,
        /// whatever size defaultFont carries, so a cell rendered in a larger font can still overrun
        /// its column.
        /// </summary>
        private string TrimTextByColumnWidth(
            ref string text,
            Font defaultFont,
            float columnWidth)
        {
            return _quoteReport.TrimTextToFit(ref text, defaultFont.BaseFont, 8, columnWidth, false);
        }
    }
}
