/*
 * Builds the header block of the edging report as a five-column iTextSharp table: a title naming
 * the edging item list with the job code, then label and value cells for client and job details.
 * The constructor stores the injected factories and helpers. BuildInfoBlockHeader uses them to
 * create and style the table, then adds cells in a fixed sequence. Because cells flow into the
 * columns in order, that sequence decides which cells share a row.
 */
using System.Collections.Generic;
using iTextSharp.text;
using iTextSharp.text.pdf;
using LorlaLia.Domain.Job.Interfaces;
using LorlaLia.Languages.Properties;
using LorlaLia.Report;
using LorlaLia.Report.Interfaces;
using LorlaLia.Report.Interfaces.FontFactories;

namespace LorlaLia.Reports.EdgingReport
{
    public class InfoBlockBuilder
    {
        #region Services
        /// <summary>
        /// These helpers are assigned once in the constructor and used only by
        /// BuildInfoBlockHeader.
        /// </summary>
        private readonly IArialFontFactory _arialFontFactory;
        private readonly IPdfTableFactory _pdfTableFactory;
        private readonly IRightToLeftText _rightToLeftText;
        private readonly IPdfCellFactory _pdfCellFactory;
        private readonly IPhraseFactory _phraseFactory;
        #endregion

        #region Fields
        /// <summary>
        /// Applies border widths and padding to the default cell and the title cell.
        /// </summary>
        private IPdfCellExtensions _pdfCellExtensions;
        #endregion

        #region Constructor

        /// <summary>
        /// Initializes a new instance of the <see cref="InfoBlockBuilder"/> class.
        /// </summary>
        /// <param name="arialFontFactory">The arial font factory.</param>
        /// <param name="pdfTableFactory">The PDF table factory.</param>
        /// <param name="rightToLeftText">The right to left text helper.</param>
        /// <param name="pdfCellFactory">The PDF cell factory.</param>
        /// <param name="phraseFactory">The phrase factory.</param>
        /// <param name="pdfCellExtensions">The PDF cell extensions.</param>
        public InfoBlockBuilder
        (
            IArialFontFactory arialFontFactory,
            IPdfTableFactory pdfTableFactory,
            IRightToLeftText rightToLeftText,
            IPdfCellFactory pdfCellFactory,
            IPhraseFactory phraseFactory,
            IPdfCellExtensions pdfCellExtensions
        )
        {
            _pdfCellExtensions = pdfCellExtensions;
            _arialFontFactory = arialFontFactory;
            _pdfTableFactory = pdfTableFactory;
            _rightToLeftText = rightToLeftText;
            _pdfCellFactory = pdfCellFactory;
            _phraseFactory = phraseFactory;
        }
        #endregion

        #region Build Info Block

        /// <summary>
        /// Labels are a resource string joined to Resources.Separator. Values come straight from
        /// job.Details and job.Client. Cells added as phrases take the table's DefaultCell styling,
        /// while titleCell and emptyCell keep their own.
        /// </summary>
        public PdfPTable BuildInfoBlockHeader(IJob job, Font defaultFont, Font headerFont)
        {
            PdfPCell cell = _pdfCellFactory.CreateDefaultCell();
            // Five widths are given, so the table has five columns. The factory also receives the
            // default cell and the TextLeftToRight value.
            var infoBlockTable = _pdfTableFactory.Create(PageConstants.InfoBlockHeaderTableHeightRatio, cell, _rightToLeftText.TextLeftToRight, new List<float>
            {
                PageConstants.InfoBlockHeaderColumnOneWidth,
                PageConstants.InfoBlockHeaderColumnTwoWidth,
                PageConstants.InfoBlockHeaderColumnThreeWidth,
                PageConstants.InfoBlockHeaderColumnFourWidth,
                PageConstants.InfoBlockHeaderColumnFiveWidth
            });
            infoBlockTable.WidthPercentage = PageConstants.InfoBlockHeaderTableWidthRatio;
            infoBlockTable.HorizontalAlignment = PageConstants.InfoBlockHeaderTableAlignment;
            // In iTextSharp, DefaultCell settings apply only to cells added from phrases below,
            // not to the PdfPCell objects added directly.
            infoBlockTable.DefaultCell.HorizontalAlignment = PageConstants.InfoBlockHeaderCellAlignment;
            _pdfCellExtensions.SetBorderWidth(infoBlockTable.DefaultCell,
                PageConstants.PadLL,
                PageConstants.PadRR,
                PageConstants.PadTT,
                PageConstants.PadBB);
            // The whole table follows the run direction reported by the right-to-left helper.
            infoBlockTable.RunDirection = _rightToLeftText.RunDirection;

            // This single emptyCell instance fills every blank position below.
            PdfPCell emptyCell = _pdfCellFactory.Create(" ");
            emptyCell.Border = PageConstants.InfoBlockEmptyCellBorder;

            // When the job code is empty, the title has no suffix. Otherwise the code is appended
            // after a dash.
            string programNumber = "";
            // A null code is not equal to "", so the dash is still appended, and Concat treats the
            // null as empty.
            if (job.Details.Code != "")
                programNumber = string.Concat(Resources.Dash, job.Details.Code);

            PdfPCell titleCell = new PdfPCell(_phraseFactory.Create(string.Concat(Resources.EdgingItemList, programNumber), headerFont));
            titleCell.Border = PageConstants.InfoBlockTitleCellBorder;
            titleCell.Colspan = PageConstants.InfoBlockTitleCellColspan;
            titleCell.HorizontalAlignment = PageConstants.InfoBlockTitleCellAlignment;
            _pdfCellExtensions.SetBorderWidth(titleCell,
                PageConstants.PadLL,
                PageConstants.PadRR,
                PageConstants.PadTT,
                PageConstants.PadBB);
            // When set, iTextSharp uses the font's ascender to place the first line of text inside
            // the cell.
            titleCell.UseAscender = PageConstants.InfoBlockTitleCellUseAscender;
            _pdfCellExtensions.SetPadding(titleCell,
                PageConstants.PadLL,
                PageConstants.PadRR,
                PageConstants.PadTT,
                PageConstants.PadBB);
            // iTextSharp fills cells left to right and starts a new row after every five columns,
            // counting the title's Colspan. The blank lines between groups of calls do not mark
            // rows, so adding or removing one cell shifts every later cell. Beyond the title, this
            // method adds 25 cells. iTextSharp does not render an incomplete last row by default,
            // so the title's span plus 25 needs to stay a multiple of five.
            infoBlockTable.AddCell(titleCell);
            infoBlockTable.AddCell(emptyCell);
            infoBlockTable.AddCell(emptyCell);
            infoBlockTable.AddCell(emptyCell);
            infoBlockTable.AddCell(emptyCell);
            infoBlockTable.AddCell(emptyCell);

            #region Labels
            // Each label is followed by its value cell. An emptyCell follows in the positions
            // where the sequence needs a blank column.
            infoBlockTable.AddCell(_phraseFactory.Create(string.Concat(Resources.ClientName, Resources.Separator), defaultFont));
            infoBlockTable.AddCell(_phraseFactory.Create(job.Client.Name, defaultFont));
            infoBlockTable.AddCell(emptyCell);

            infoBlockTable.AddCell(_phraseFactory.Create(string.Concat(Resources.JobCode, Resources.Separator), defaultFont));
            infoBlockTable.AddCell(_phraseFactory.Create(job.Details.Code, defaultFont));
            infoBlockTable.AddCell(_phraseFactory.Create(string.Concat(Resources.ClientCellphone, Resources.Separator), defaultFont));
            infoBlockTable.AddCell(_phraseFactory.Create(job.Client.Cell, defaultFont));
            infoBlockTable.AddCell(emptyCell);

            infoBlockTable.AddCell(_phraseFactory.Create(string.Concat(Resources.Reference, Resources.Separator), defaultFont));
            infoBlockTable.AddCell(_phraseFactory.Create(job.Details.Reference, defaultFont));
            infoBlockTable.AddCell(_phraseFactory.Create(string.Concat(Resources.VatRegistrationNo, Resources.Separator), defaultFont));
            infoBlockTable.AddCell(_phraseFactory.Create(job.Client.VatNumber, defaultFont));
            infoBlockTable.AddCell(emptyCell);

            infoBlockTable.AddCell(_phraseFactory.Create(string.Concat(Resources.DateRequired, Resources.Separator), defaultFont));
            // ToShortDateString formats the date with the current thread culture, so the printed
            // format depends on the machine's regional settings.
            infoBlockTable.AddCell(_phraseFactory.Create(job.Details.DateRequired.ToShortDateString(), defaultFont));
            infoBlockTable.AddCell(_phraseFactory.Create(string.Concat(Resources.Address, Resources.Separator), defaultFont));
            infoBlockTable.AddCell(_phraseFactory.Create(job.Client.Address, defaultFont));
            // These trailing blanks complete the last row after the address value.
            infoBlockTable.AddCell(emptyCell);
            infoBlockTable.AddCell(emptyCell);
            infoBlockTable.AddCell(emptyCell);
            #endregion

            return infoBlockTable;
        }
        #endregion
    }
}
