/*
 * Builds the PDF table that heads each layout page of a job report, pairing job and client details
 * with figures for the current sheet layout and for the whole job. BuildInfoBlockHeader reads its
 * sizes, alignments, borders and paddings from EmbeddedLayoutData by byte offset and its filler
 * text from EmbeddedLayoutStrings. It assembles each data text from a resource label, a separator
 * and a value, then passes it through AdjustRtlTextForHorizontalAlignment, which hands it to the
 * report's TrimTextToFit with a width budget for that cell. The table fills in the order cells are
 * added, so the sequence of AddCell calls decides where every value lands.
 */
using System.Collections.Generic;
using System.Linq;
using App.Holders;
using iTextSharp.text;
using iTextSharp.text.pdf;
using LorlaLia.Domain.Job.Interfaces;
using LorlaLia.Domain.Optimizer.Interfaces;
using LorlaLia.Languages.Properties;
using LorlaLia.Measurements.Interfaces;
using LorlaLia.Optimize.Interfaces;
using LorlaLia.Report.Interfaces;

namespace LorlaLia.Reports.LayoutNGReport
{
    /// <summary>
    /// Its only state is the injected services, all readonly. Everything specific to one page
    /// arrives as method arguments, so one instance can build the header for any layout of the job.
    /// </summary>
    public class InfoBlockBuilder
    {
        /// <summary>
        /// Supplies the page size behind the column width, and the TrimTextToFit routine that every
        /// data text goes through.
        /// </summary>
        private readonly JobNoGroupingLayout _report;
        private readonly IPdfTableFactory _pdfTableFactory;
        private readonly IRightToLeftText _rightToLeftText;
        private readonly IPdfCellFactory _pdfCellFactory;
        /// <summary>
        /// Job-wide results: the unique sheet list used by the layout display, and the usage
        /// statistics behind total sheets, total pieces, job wastage and job cut length.
        /// </summary>
        private readonly IProcessedJobResultsHolder _processedJobResultsHolder;
        private readonly IUniqueLayoutDisplayGenerator _uniqueLayoutDisplayGenerator;
        /// <summary>
        /// Formats both the sheet and the job cut length, so the two figures share one formatting.
        /// </summary>
        private readonly IConvertMeasurementToText _convertMeasurementToText;
        private readonly IPhraseFactory _phraseFactory;
        private readonly IPdfCellExtensions _pdfCellExtensions;

        /// <summary>
        /// Only stores the dependencies; nothing is measured or built until BuildInfoBlockHeader
        /// runs.
        /// </summary>
        public InfoBlockBuilder(JobNoGroupingLayout report, 
            IPdfTableFactory pdfTableFactory, 
            IRightToLeftText rightToLeftText,
            IPdfCellFactory pdfCellFactory,
            IPhraseFactory phraseFactory,
            IProcessedJobResultsHolder processedJobResultsHolder,
            IUniqueLayoutDisplayGenerator uniqueLayoutDisplayGenerator,
            IConvertMeasurementToText convertMeasurementToText,
            IPdfCellExtensions pdfCellExtensions)
        {
            _report = report;
            _pdfTableFactory = pdfTableFactory;
            _rightToLeftText = rightToLeftText;
            _pdfCellFactory = pdfCellFactory;
            _phraseFactory = phraseFactory;
            _pdfCellExtensions = pdfCellExtensions;
            _processedJobResultsHolder = processedJobResultsHolder;
            _uniqueLayoutDisplayGenerator = uniqueLayoutDisplayGenerator;
            _convertMeasurementToText = convertMeasurementToText;
        }

        /// <summary>
        /// Returns a new table on each call. headerFont is used only for the title. The title,
        /// layout display and job reference are built as PdfPCell objects with their own settings,
        /// while the remaining data texts are added as bare phrases.
        /// </summary>
        public PdfPTable BuildInfoBlockHeader(IJob job, Font smallFont, Font headerFont, 
            IUniqueOptimizedSheet currentLayout, int currentIndex)
        {
            // This cell is passed to the table factory as its template. The table's own
            // DefaultCell border and padding are then set a few lines below.
            var defaultCell = _pdfCellFactory.CreateDefaultCell();

            // This width follows the report's page width, so a wider or narrower page changes the
            // space every text below is fitted into.
            var rightLeftSideColumnWidth = _report.Settings.PageSize.Size.Width / EmbeddedLayoutData.ReadSingle(0) *
                                           EmbeddedLayoutData.ReadSingle(4) / EmbeddedLayoutData.ReadSingle(8);

            // The column count is read from the same offset as the title cell's Colspan below, so
            // the two stay equal whatever value is stored there.
            var infoBlockTable = _pdfTableFactory.Create(EmbeddedLayoutData.ReadInt32(12), defaultCell,
                _rightToLeftText.TextLeftToRight,
                new List<float>()
                    {
                        EmbeddedLayoutData.ReadSingle(16),
                        EmbeddedLayoutData.ReadSingle(20),
                        EmbeddedLayoutData.ReadSingle(24)
                    });

            // HeaderRows marks the leading rows as headers, which iTextSharp repeats when a table
            // breaks across pages. The count is stored data, not derived from the rows added here.
            infoBlockTable.SpacingBefore = EmbeddedLayoutData.ReadSingle(28);
            infoBlockTable.HeaderRows = EmbeddedLayoutData.ReadInt32(32);
            // In iTextSharp, a cell added as a bare phrase copies DefaultCell's settings. This
            // border and padding therefore govern client name, date, the totals and the other
            // plain cells.
            infoBlockTable.DefaultCell.Border = EmbeddedLayoutData.ReadInt32(36);
            _pdfCellExtensions.SetPadding(infoBlockTable.DefaultCell, EmbeddedLayoutData.ReadSingle(40),
                EmbeddedLayoutData.ReadSingle(44), EmbeddedLayoutData.ReadSingle(48), EmbeddedLayoutData.ReadSingle(52));
            // Taking the run direction from the same service as the NoWrap flags keeps the table
            // and the cell text in one text direction.
            infoBlockTable.RunDirection = _rightToLeftText.RunDirection;

            // A single filler cell object is passed to AddCell three times for the row after the
            // title.
            var emptyCell = _pdfCellFactory.Create(EmbeddedLayoutStrings.ReadString(1));
            emptyCell.HorizontalAlignment = EmbeddedLayoutData.ReadInt32(56);

            // Info header
            var infoHeaderCell = new PdfPCell(_phraseFactory.Create(Resources.JobLayout, headerFont));
            infoHeaderCell.HorizontalAlignment = EmbeddedLayoutData.ReadInt32(68);
            infoHeaderCell.VerticalAlignment = EmbeddedLayoutData.ReadInt32(72);
            infoHeaderCell.Border = EmbeddedLayoutData.ReadInt32(76);
            infoHeaderCell.Colspan = EmbeddedLayoutData.ReadInt32(12);
            _pdfCellExtensions.SetPadding(infoHeaderCell, EmbeddedLayoutData.ReadSingle(80),
                EmbeddedLayoutData.ReadSingle(84), EmbeddedLayoutData.ReadSingle(88), EmbeddedLayoutData.ReadSingle(92));
            // For left-to-right text this cell does not wrap. Text that is too wide is not pushed
            // onto a second line, which is why it is fitted to the column width beforehand.
            infoHeaderCell.NoWrap = _rightToLeftText.TextLeftToRight;
            // The title is the only cell given per-side border widths. Together with Border, these
            // decide which of its edges are drawn.
            _pdfCellExtensions.SetBorderWidth(infoHeaderCell, EmbeddedLayoutData.ReadSingle(96),
                EmbeddedLayoutData.ReadSingle(100), EmbeddedLayoutData.ReadSingle(104), EmbeddedLayoutData.ReadSingle(108));

            // Layout display
            string layoutDisplayText =
                _uniqueLayoutDisplayGenerator.Generate(_processedJobResultsHolder.UniqueOptimizedSheets, currentLayout);
            // This budget is the column width times a stored factor, less a stored margin. With a
            // hypothetical column width of 180, factor 2 and margin 10, the text gets 180 × 2 − 10
            // = 350 points. The job reference uses the same scheme with its own pair of offsets.
            var layoutDisplayCell = new PdfPCell(
                _phraseFactory.Create(
                    AdjustRtlTextForHorizontalAlignment(ref layoutDisplayText, smallFont,
                        rightLeftSideColumnWidth * EmbeddedLayoutData.ReadSingle(112) - EmbeddedLayoutData.ReadSingle(116)),
                    smallFont));
            layoutDisplayCell.HorizontalAlignment = EmbeddedLayoutData.ReadInt32(120);
            layoutDisplayCell.VerticalAlignment = EmbeddedLayoutData.ReadInt32(124);
            layoutDisplayCell.Border = EmbeddedLayoutData.ReadInt32(128);
            // With NoWrap false for right-to-left text, a phrase wider than its cell breaks onto
            // further lines instead of staying on one line.
            layoutDisplayCell.NoWrap = _rightToLeftText.TextLeftToRight;
            _pdfCellExtensions.SetPadding(layoutDisplayCell, EmbeddedLayoutData.ReadSingle(132),
                EmbeddedLayoutData.ReadSingle(136), EmbeddedLayoutData.ReadSingle(140), EmbeddedLayoutData.ReadSingle(144));

            // Job reference
            string jobReferenceText = Resources.JobReference + Resources.Separator +
                                  EmbeddedLayoutStrings.ReadString(1) + job.Details.Reference;
            // The job reference cell is built before it is added, because the header row and its
            // filler cells must come first.
            var jobReferenceCell = new PdfPCell(
                _phraseFactory.Create(
                    AdjustRtlTextForHorizontalAlignment(ref jobReferenceText, smallFont,
                        rightLeftSideColumnWidth * EmbeddedLayoutData.ReadSingle(148) - EmbeddedLayoutData.ReadSingle(152)),
                    smallFont));
            // This cell is configured here but added only after the title and filler cells.
            jobReferenceCell.HorizontalAlignment = EmbeddedLayoutData.ReadInt32(156);
            jobReferenceCell.VerticalAlignment = EmbeddedLayoutData.ReadInt32(160);
            jobReferenceCell.Border = EmbeddedLayoutData.ReadInt32(164);
            jobReferenceCell.NoWrap = _rightToLeftText.TextLeftToRight;
            _pdfCellExtensions.SetPadding(jobReferenceCell, EmbeddedLayoutData.ReadSingle(168),
                EmbeddedLayoutData.ReadSingle(172), EmbeddedLayoutData.ReadSingle(176), EmbeddedLayoutData.ReadSingle(180));

            // The header cell spans the first row and the three filler cells fill the second. The
            // job reference cell that follows starts the data rows.
            infoBlockTable.AddCell(infoHeaderCell);
            infoBlockTable.AddCell(emptyCell);
            infoBlockTable.AddCell(emptyCell);
            infoBlockTable.AddCell(emptyCell);
            // From here on, each group of cells fills one row in add order. If the table has one
            // column per listed width, the rows read as follows: job reference, client name,
            // layout display; date, sheets of layout, total sheets; fax, pieces in sheet, total
            // pieces; phone, layout wastage, job wastage; address, sheet cut length, job cut
            // length.
            infoBlockTable.AddCell(jobReferenceCell);

            // Client name
            string clientNameText = Resources.ClientName + Resources.Separator +
                                      EmbeddedLayoutStrings.ReadString(1) + job.Client.Name;
            // Each data text is label, separator, a stored string and the value, and C#
            // concatenation turns a null value into nothing. Client name and the later plain cells
            // get the full column width minus a stored margin, without the scale factor used for
            // the job reference and layout display.
            infoBlockTable.AddCell(_phraseFactory.Create(
                AdjustRtlTextForHorizontalAlignment(ref clientNameText, smallFont,
                    rightLeftSideColumnWidth - EmbeddedLayoutData.ReadSingle(184)),
                smallFont));

            // The layout display cell ends this row. Moving it changes which column it lands in.
            infoBlockTable.AddCell(layoutDisplayCell);

            // Date required
            var jobDate = job.Details.DateRequired;
            // ToShortDateString uses the current culture's short date pattern, so the same job
            // prints differently under different regional settings.
            string dateText = Resources.DateRequired + Resources.Separator +
                              EmbeddedLayoutStrings.ReadString(1) + jobDate.ToShortDateString();
            infoBlockTable.AddCell(_phraseFactory.Create(
                AdjustRtlTextForHorizontalAlignment(ref dateText, smallFont,
                    rightLeftSideColumnWidth - EmbeddedLayoutData.ReadSingle(188)),
                smallFont));

            // Sheets of this layout
            string sheetsOfLayoutText = Resources.Occurances +
                                        Resources.Separator +
                                        EmbeddedLayoutStrings.ReadString(1) + currentLayout.Occurances;
            // Within each of these rows, per-layout figures come from currentLayout and job-wide
            // totals from _processedJobResultsHolder.
            infoBlockTable.AddCell(_phraseFactory.Create(
                AdjustRtlTextForHorizontalAlignment(ref sheetsOfLayoutText, smallFont,
                    rightLeftSideColumnWidth - EmbeddedLayoutData.ReadSingle(212)),
                smallFont));

            // Total sheets
            string totalSheetsText = Resources.TotalSheets +
                                     Resources.Separator +
                                     EmbeddedLayoutStrings.ReadString(1) +
                                     _processedJobResultsHolder.UsageStatistics.SheetsTotal;
            // The total is job-wide and repeats unchanged on every layout page, while the sheets
            // of layout beside it vary per page.
            infoBlockTable.AddCell(_phraseFactory.Create(
                AdjustRtlTextForHorizontalAlignment(ref totalSheetsText, smallFont,
                    rightLeftSideColumnWidth - EmbeddedLayoutData.ReadSingle(236)),
                smallFont));

            // Fax number
            string faxText = Resources.FaxNumber + Resources.Separator +
                                     EmbeddedLayoutStrings.ReadString(1) + job.Client.Fax;
            infoBlockTable.AddCell(_phraseFactory.Create(
                AdjustRtlTextForHorizontalAlignment(ref faxText, smallFont,
                    rightLeftSideColumnWidth - EmbeddedLayoutData.ReadSingle(240)),
                smallFont));

            // Pieces in sheet
            string piecesInSheetText = Resources.SheetPieces +
                                       Resources.Separator +
                                       EmbeddedLayoutStrings.ReadString(1) + currentLayout.LayoutPanels.Count();
            // LINQ Count() gives the number of panels on this layout, enumerating LayoutPanels
            // when the sequence is not a collection.
            infoBlockTable.AddCell(_phraseFactory.Create(
                AdjustRtlTextForHorizontalAlignment(ref piecesInSheetText, smallFont,
                    rightLeftSideColumnWidth - EmbeddedLayoutData.ReadSingle(264)),
                smallFont));

            // Total pieces
            string totalPiecesText = Resources.JobPieces +
                                     Resources.Separator +
                                     EmbeddedLayoutStrings.ReadString(1) +
                                     _processedJobResultsHolder.UsageStatistics.NumberOfPlacedPieces;
            infoBlockTable.AddCell(_phraseFactory.Create(
                AdjustRtlTextForHorizontalAlignment(ref totalPiecesText, smallFont,
                    rightLeftSideColumnWidth - EmbeddedLayoutData.ReadSingle(288)),
                smallFont));

            // Phone
            string phoneText = Resources.PhoneNumber + Resources.Separator +
                               EmbeddedLayoutStrings.ReadString(1) + job.Client.Phone;
            infoBlockTable.AddCell(_phraseFactory.Create(
                AdjustRtlTextForHorizontalAlignment(ref phoneText, smallFont,
                    rightLeftSideColumnWidth - EmbeddedLayoutData.ReadSingle(292)),
                smallFont));

            // Layout wastage
            string layoutWastageText = Resources.LayoutWasteage +
                                              Resources.Separator +
                                              EmbeddedLayoutStrings.ReadString(1) +
                                              string.Format(EmbeddedLayoutStrings.ReadString(4),
                                                  currentLayout.UsageStatistics.SheetWastagePercentage *
                                                  EmbeddedLayoutData.ReadDouble(316)) +
                                              EmbeddedLayoutStrings.ReadString(17);
            // The wastage value is scaled by a stored multiplier, rendered with a stored format
            // string and followed by a stored suffix. Layout and job wastage read their
            // multipliers from different offsets but share the format and suffix.
            infoBlockTable.AddCell(_phraseFactory.Create(
                AdjustRtlTextForHorizontalAlignment(ref layoutWastageText, smallFont,
                    rightLeftSideColumnWidth - EmbeddedLayoutData.ReadSingle(328)),
                smallFont));

            // Job wastage
            string jobWastageText = Resources.JobWastage +
                                              Resources.Separator +
                                              EmbeddedLayoutStrings.ReadString(1) +
                                              string.Format(EmbeddedLayoutStrings.ReadString(4),
                                                  _processedJobResultsHolder.UsageStatistics.SheetWastagePercentage *
                                                  EmbeddedLayoutData.ReadDouble(352)) +
                                              EmbeddedLayoutStrings.ReadString(17);
            // Read from the holder's overall statistics, so it stays the same on each page while
            // the layout wastage beside it changes.
            infoBlockTable.AddCell(_phraseFactory.Create(
                AdjustRtlTextForHorizontalAlignment(ref jobWastageText, smallFont,
                    rightLeftSideColumnWidth - EmbeddedLayoutData.ReadSingle(364)),
                smallFont));

            // Address
            string addressText = Resources.Address + Resources.Separator +
                                 EmbeddedLayoutStrings.ReadString(1) + job.Client.Address;
            infoBlockTable.AddCell(_phraseFactory.Create(
                AdjustRtlTextForHorizontalAlignment(ref addressText, smallFont,
                    rightLeftSideColumnWidth - EmbeddedLayoutData.ReadSingle(368)),
                smallFont));

            // Sheet cut length
            string sheetCutLengthText = Resources.SheetCutLength + Resources.Separator +
                                    EmbeddedLayoutStrings.ReadString(1) +
                                    _convertMeasurementToText.ConvertBaseMeasureToString(
                                        currentLayout.UsageStatistics.CutLength);
            // The sheet value comes from this layout's statistics and the job value below from the
            // holder. Both pass through ConvertBaseMeasureToString, so they are rendered alike.
            infoBlockTable.AddCell(_phraseFactory.Create(
                AdjustRtlTextForHorizontalAlignment(ref sheetCutLengthText, smallFont,
                    rightLeftSideColumnWidth - EmbeddedLayoutData.ReadSingle(372)),
                smallFont));

            // Job cut length
            string jobCutLengthText = Resources.JobCutLength + Resources.Separator +
                                    EmbeddedLayoutStrings.ReadString(1) +
                                    _convertMeasurementToText.ConvertBaseMeasureToString(
                                        _processedJobResultsHolder.UsageStatistics.CutLength);
            infoBlockTable.AddCell(_phraseFactory.Create(
                AdjustRtlTextForHorizontalAlignment(ref jobCutLengthText, smallFont,
                    rightLeftSideColumnWidth - EmbeddedLayoutData.ReadSingle(376)),
                smallFont));

            // Closing gap row
            var gapCell = new PdfPCell(new Phrase(EmbeddedLayoutStrings.ReadString(1)));
            // This phrase is built without a font, so it takes iTextSharp's default font rather
            // than smallFont.
            gapCell.HorizontalAlignment = EmbeddedLayoutData.ReadInt32(380);
            _pdfCellExtensions.SetPadding(gapCell, EmbeddedLayoutData.ReadSingle(384),
                EmbeddedLayoutData.ReadSingle(388), EmbeddedLayoutData.ReadSingle(392), EmbeddedLayoutData.ReadSingle(396));
            // A fixed height sets the closing row to a stored size, whatever its text or font
            // would otherwise need.
            gapCell.FixedHeight = EmbeddedLayoutData.ReadSingle(400);

            // iTextSharp draws a row only once all its cells are present. If the table has three
            // columns, these three cells complete the final row.
            infoBlockTable.AddCell(gapCell);
            infoBlockTable.AddCell(gapCell);
            infoBlockTable.AddCell(gapCell);

            // The table is returned without being placed anywhere; adding it to the document is up
            // to the caller.
            return infoBlockTable;
        }

        /// <summary>
        /// Every data text goes through here, and only the width differs per caller. The size
        /// argument and the flag come from fixed offsets, and any nonzero stored integer turns the
        /// flag on. The text is passed by ref, so TrimTextToFit can also change the caller's
        /// variable. The returned string is what the phrase is built from.
        /// </summary>
        private string AdjustRtlTextForHorizontalAlignment(ref string text, Font font, float width)
        {
            return _report.TrimTextToFit(ref text, font.BaseFont, EmbeddedLayoutData.ReadSingle(404), width,
                EmbeddedLayoutData.ReadInt32(408) != 0);
        }
    }
}
