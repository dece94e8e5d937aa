/*
 * Builds the header info block of a quote PDF as an iTextSharp table. BuildInfoBlockHeader fetches
 * header data for a job from the data generator, using the company and user settings held in
 * fields. It then adds a user cell, a run of single-line text cells each trimmed to a width
 * budget, two additions of one header cell, and the quote number. Column count, widths, padding,
 * borders and alignment are all read from CellMetrics by offset. FitToWidth routes every trim
 * through the quote held in _quote.
 */
using System.Collections.Generic;
using iTextSharp.text;
using iTextSharp.text.pdf;
using Instances;
using LorlaLia.Report.Interfaces;
using LorlaLia.Domain.Job.Interfaces;
using LorlaLia.Settings.Interfaces;

namespace LorlaLia.Reports.QuoteReport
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
        /// _quote supplies both the page size used for the width budget and the trimming routine,
        /// so one quote instance serves every build and trim.
        /// </summary>
        private readonly Quote _quote;
        private readonly IQuoteReportDataGenerator _quoteReportDataGenerator;

        public InfoBlockBuilder(IPdfTableFactory pdfTableFactory, IRightToLeftText rightToLeftText,
                                IPdfCellFactory pdfCellFactory, IPhraseFactory phraseFactory,
                                ISettingsCompany settingsCompany, ISettingsUser settingsUser,
                                IPdfCellExtensions pdfCellExtensions,
                                Quote quoteReport,
                                IQuoteReportDataGenerator quoteReportDataGenerator
            )
        {
            _quote = quoteReport;
            _quoteReportDataGenerator = quoteReportDataGenerator;
            _pdfTableFactory = pdfTableFactory;
            _rightToLeftText = rightToLeftText;
            _pdfCellFactory = pdfCellFactory;
            _phraseFactory = phraseFactory;
            _settingsCompany = settingsCompany;
            _settingsUser = settingsUser;
            _pdfCellExtensions = pdfCellExtensions;
        }

        public PdfPTable BuildInfoBlockHeader(IJob job, Font defaultFont, Font headerFont)
        {
            var cell = _pdfCellFactory.CreateDefaultCell();

            // Width budget for one text column is the page width divided by a metric. For a
            // hypothetical 600-point page and a divisor of 3 this gives 200 points, and each line
            // below then subtracts its own metric from it before trimming.
            float cellWidth = _quote.Settings.PageSize.Size.Width / CellMetrics.GetFloat(0);

            // Column count and the relative widths list both come from CellMetrics. AddCell fills
            // positions left to right and starts a new row once a row's columns are used, so the
            // order of the AddCell calls below decides where each value lands.
            PdfPTable table = _pdfTableFactory.Create(CellMetrics.GetInt(4), cell, _rightToLeftText.TextLeftToRight,
                                                              new List<float> {CellMetrics.GetFloat(8), CellMetrics.GetFloat(12), CellMetrics.GetFloat(16)});

            table.WidthPercentage = CellMetrics.GetFloat(20);
            table.HorizontalAlignment = CellMetrics.GetInt(24);

            table.DefaultCell.HorizontalAlignment = CellMetrics.GetInt(28);
            table.DefaultCell.Padding = CellMetrics.GetFloat(32);
            // SetPadding is called after the uniform Padding assignment, so the per-side values it
            // applies come later than that one value.
            _pdfCellExtensions.SetPadding(table.DefaultCell, CellMetrics.GetFloat(36), CellMetrics.GetFloat(40),
                                         CellMetrics.GetFloat(44), CellMetrics.GetFloat(48));
            table.RunDirection = _rightToLeftText.RunDirection;

            PdfPCell headerCell = _pdfCellFactory.Create(SpanProvider.GetValue(1));
            headerCell.Border = CellMetrics.GetInt(52);
            PdfPCell headerCell2 = _pdfCellFactory.Create(SpanProvider.GetValue(1));
            headerCell2.Border = CellMetrics.GetInt(56);
            headerCell2.PaddingTop = CellMetrics.GetFloat(60);

            // Header strings are fetched once per build, and every later cell reads from this
            // object.
            var headerData = _quoteReportDataGenerator.GetQuoteReportHeaderData(_settingsCompany, job, _settingsUser);
            PdfPCell userCell = new PdfPCell(_phraseFactory.Create(headerData.User, headerFont));
            userCell.Border = CellMetrics.GetInt(64);
            // The user cell takes as many grid positions as this metric gives, which shifts where
            // every following cell falls.
            userCell.Colspan = CellMetrics.GetInt(68);
            userCell.HorizontalAlignment = CellMetrics.GetInt(72);
            // Converts an integer metric to a flag: any non-zero value disables wrapping.
            userCell.NoWrap = CellMetrics.GetInt(76) != 0;

            // The padding is set first, then the border widths.
            _pdfCellExtensions.SetPadding(userCell, CellMetrics.GetFloat(80), CellMetrics.GetFloat(84),
                                         CellMetrics.GetFloat(88), CellMetrics.GetFloat(92));
            _pdfCellExtensions.SetBorderWidth(userCell, CellMetrics.GetFloat(96), CellMetrics.GetFloat(100),
                                          CellMetrics.GetFloat(104), CellMetrics.GetFloat(108));
            table.AddCell(userCell);

            string client = headerData.Client;
            // Each detail line gets the column width minus its own metric, so trim limits can
            // differ per field even in the same font.
            table.AddCell(_phraseFactory.Create(FitToWidth(ref client, defaultFont, cellWidth - CellMetrics.GetFloat(112)), defaultFont));

            // line is reused and reloaded from headerData before every call. FitToWidth passes it
            // by ref, so the trim may write back into it.
            string line = headerData.Invoicer;
            table.AddCell(_phraseFactory.Create(FitToWidth(ref line, defaultFont, cellWidth - CellMetrics.GetFloat(116)), defaultFont));

            line = headerData.Address1;
            table.AddCell(_phraseFactory.Create(FitToWidth(ref line, defaultFont, cellWidth - CellMetrics.GetFloat(120)), defaultFont));

            line = headerData.Address2;
            table.AddCell(_phraseFactory.Create(FitToWidth(ref line, defaultFont, cellWidth - CellMetrics.GetFloat(124)), defaultFont));

            line = headerData.Address3;
            table.AddCell(_phraseFactory.Create(FitToWidth(ref line, defaultFont, cellWidth - CellMetrics.GetFloat(128)), defaultFont));

            line = headerData.Address4;
            table.AddCell(_phraseFactory.Create(FitToWidth(ref line, defaultFont, cellWidth - CellMetrics.GetFloat(132)), defaultFont));

            line = headerData.Email;
            table.AddCell(_phraseFactory.Create(FitToWidth(ref line, defaultFont, cellWidth - CellMetrics.GetFloat(136)), defaultFont));

            line = headerData.Phone;
            table.AddCell(_phraseFactory.Create(FitToWidth(ref line, defaultFont, cellWidth - CellMetrics.GetFloat(140)), defaultFont));

            line = headerData.Fax;
            table.AddCell(_phraseFactory.Create(FitToWidth(ref line, defaultFont, cellWidth - CellMetrics.GetFloat(144)), defaultFont));

            line = headerData.Mobile;
            table.AddCell(_phraseFactory.Create(FitToWidth(ref line, defaultFont, cellWidth - CellMetrics.GetFloat(148)), defaultFont));

            line = headerData.Application;
            table.AddCell(_phraseFactory.Create(FitToWidth(ref line, defaultFont, cellWidth - CellMetrics.GetFloat(152)), defaultFont));

            line = headerData.VatNumber;
            table.AddCell(_phraseFactory.Create(FitToWidth(ref line, defaultFont, cellWidth - CellMetrics.GetFloat(156)), defaultFont));

            // The same header cell instance is added twice, taking two grid positions before the
            // quote number.
            table.AddCell(headerCell);
            table.AddCell(headerCell);

            string justNumber = headerData.QuoteNo;
            table.AddCell(_phraseFactory.Create(FitToWidth(ref justNumber, defaultFont, cellWidth - CellMetrics.GetFloat(160)), defaultFont));

            return table;
        }

        private string FitToWidth(ref string text, Font font, float width)
        {
            // Forwards to the quote's trimming routine with the font's BaseFont, a metric value
            // and a flag that is true for any non-zero metric. The ref lets the routine update the
            // caller's variable as well as return the string that is displayed.
            return _quote.TrimTextToFit(ref text, font.BaseFont, CellMetrics.GetFloat(164), width, CellMetrics.GetInt(168) != 0);
        }
    }
}
