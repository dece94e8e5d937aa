using AssemblyResolution;
using iTextSharp.text;
using iTextSharp.text.pdf;
using LorlaLia.Report.Interfaces;

namespace LorlaLia.Reports.JobLayoutReport
{
    /// <summary>
    /// Builds the job header table for the layout report from the report it was constructed with;
    /// each call returns a new table and does not modify the supplied header data's own fields
    /// beyond what the fitter writes back through its ref argument.
    /// </summary>
    public class InfoBlockBuilder
    {
        private readonly IPdfTableFactory _pdfTableFactory;
        private readonly IRightToLeftText _rightToLeftText;
        private readonly IPdfCellFactory _pdfCellFactory;
        private readonly IPhraseFactory _phraseFactory;
        private readonly IPdfCellExtensions _pdfCellExtensions;
        private readonly JobLayout _report;

        public InfoBlockBuilder(IPdfTableFactory pdfTableFactory, IRightToLeftText rightToLeftText, IPdfCellFactory pdfCellFactory, IPhraseFactory phraseFactory, IPdfCellExtensions pdfCellExtensions,
                                JobLayout report)
        {
            _report = report;
            _pdfTableFactory = pdfTableFactory;
            _rightToLeftText = rightToLeftText;
            _pdfCellFactory = pdfCellFactory;
            _phraseFactory = phraseFactory;
            _pdfCellExtensions = pdfCellExtensions;
        }

        /// <summary>
        /// The returned table is filled cell by cell in a fixed order, so the order of the appends
        /// below decides where each value lands in the grid. Moving or removing one append shifts
        /// every later value into a different column.
        /// </summary>
        public PdfPTable BuildInfoBlockHeader(HeaderData headerData, Font smallFont, Font headerFont)
        {
            var emptyCell = CellCreator.Invoke(_pdfCellFactory);

            // The usable width is taken from the report's column layout and scaled by three
            // constants. Every per-value width limit below is derived from this single figure, so
            // changing it changes how much of each value is printed.
            float printingWidth = SingletonHolder48.Invoke(SingletonHolder58.Invoke(ColumnSetReader.Invoke(LayoutSectionReader.Invoke(_report)))) / ConstantProvider.GetFloat(0) * ConstantProvider.GetFloat(4) / ConstantProvider.GetFloat(8);

            var columnCount = ConstantProvider.GetInt(12);
            var rightToLeft = RtlFlagReader.Invoke(_rightToLeftText);
            // The three widths added here are relative column widths handed to the table builder
            // together with the column count, so the number of entries is expected to agree with
            // that count.
            var columnWidths = FloatListFactory.Create();
            SingletonHolder93.Invoke(columnWidths, ConstantProvider.GetFloat(16));
            SingletonHolder93.Invoke(columnWidths, ConstantProvider.GetFloat(20));
            SingletonHolder93.Invoke(columnWidths, ConstantProvider.GetFloat(24));
            // The right-to-left flag is read once and passed to the table so the column order
            // follows the reading direction.
            var headerRow = TableBuilder.Invoke(_pdfTableFactory, columnCount, emptyCell, rightToLeft, columnWidths);
            SingletonHolder69.Invoke(headerRow, ConstantProvider.GetFloat(28));
            SingletonHolder39.Invoke(headerRow, ConstantProvider.GetInt(32));
            TablePaddingSetter.Invoke(SingletonHolder01.Invoke(headerRow), ConstantProvider.GetInt(36));
            SingletonHolder41.Invoke(_pdfCellExtensions, SingletonHolder01.Invoke(headerRow), ConstantProvider.GetFloat(40), ConstantProvider.GetFloat(44), ConstantProvider.GetFloat(48), ConstantProvider.GetFloat(52));
            SingletonHolder45.Invoke(headerRow, SingletonHolder78.Invoke(_rightToLeftText));

            // The blank cell is one instance appended three times after the title, so any change
            // to it shows in all three positions.
            PdfPCell blankCell = SingletonHolder82.Invoke(_pdfCellFactory, SpanReader.Get(1));
            SingletonHolder104.Invoke(blankCell, ConstantProvider.GetInt(56));
            PdfPCell spacerCell = SingletonHolder82.Invoke(_pdfCellFactory, SpanReader.Get(1));
            SingletonHolder104.Invoke(spacerCell, ConstantProvider.GetInt(60));
            SingletonHolder03.Invoke(spacerCell, ConstantProvider.GetFloat(64));

            // The title cell starts from an empty phrase in the header font and is given its own
            // borders, padding and direction, independent of the table defaults set above.
            PdfPCell titleCell = ParagraphCellWrapper.Create(SingletonHolder100.Invoke(_phraseFactory, EmptyPhraseSource.Create(), headerFont));
            SingletonHolder104.Invoke(titleCell, ConstantProvider.GetInt(68));
            SingletonHolder55.Invoke(titleCell, ConstantProvider.GetInt(72));
            TablePaddingSetter.Invoke(titleCell, ConstantProvider.GetInt(76));
            SingletonHolder41.Invoke(_pdfCellExtensions, titleCell, ConstantProvider.GetFloat(80), ConstantProvider.GetFloat(84), ConstantProvider.GetFloat(88), ConstantProvider.GetFloat(92));
            // Each cell repeats the right-to-left setting because cells added as built objects
            // carry their own direction rather than only inheriting it from the table.
            CellRtlSetter.Invoke(titleCell, RtlFlagReader.Invoke(_rightToLeftText));
            SingletonHolder74.Invoke(_pdfCellExtensions, titleCell, ConstantProvider.GetFloat(96), ConstantProvider.GetFloat(100), ConstantProvider.GetFloat(104), ConstantProvider.GetFloat(108));

            // The two values placed in the title row are limited to a fraction of the printing
            // width minus a fixed margin, not the full width, because they share that row with the
            // title and the blank cells.
            var firstValue = SingletonHolder76.Invoke(headerData);
            PdfPCell firstValueCell = ParagraphCellWrapper.Create(SingletonHolder100.Invoke(_phraseFactory, GetStringResult(ref firstValue, smallFont, printingWidth * ConstantProvider.GetFloat(112) - ConstantProvider.GetFloat(116)), smallFont));
            SingletonHolder104.Invoke(firstValueCell, ConstantProvider.GetInt(120));
            SingletonHolder55.Invoke(firstValueCell, ConstantProvider.GetInt(124));
            TablePaddingSetter.Invoke(firstValueCell, ConstantProvider.GetInt(128));
            CellRtlSetter.Invoke(firstValueCell, RtlFlagReader.Invoke(_rightToLeftText));
            SingletonHolder41.Invoke(_pdfCellExtensions, firstValueCell, ConstantProvider.GetFloat(132), ConstantProvider.GetFloat(136), ConstantProvider.GetFloat(140), ConstantProvider.GetFloat(144));

            var secondValue = SingletonHolder29.Invoke(headerData);
            PdfPCell secondValueCell = ParagraphCellWrapper.Create(SingletonHolder100.Invoke(_phraseFactory, GetStringResult(ref secondValue, smallFont, printingWidth * ConstantProvider.GetFloat(148) - ConstantProvider.GetFloat(152)), smallFont));
            SingletonHolder104.Invoke(secondValueCell, ConstantProvider.GetInt(156));
            SingletonHolder55.Invoke(secondValueCell, ConstantProvider.GetInt(160));
            TablePaddingSetter.Invoke(secondValueCell, ConstantProvider.GetInt(164));
            CellRtlSetter.Invoke(secondValueCell, RtlFlagReader.Invoke(_rightToLeftText));
            SingletonHolder41.Invoke(_pdfCellExtensions, secondValueCell, ConstantProvider.GetFloat(168), ConstantProvider.GetFloat(172), ConstantProvider.GetFloat(176), ConstantProvider.GetFloat(180));

            // The title row is the title cell, three blank cells and then the second value; the
            // first value is placed later, after the code, so the two are not appended in reading
            // order.
            RowCellAppender.Invoke(headerRow, titleCell);
            RowCellAppender.Invoke(headerRow, blankCell);
            RowCellAppender.Invoke(headerRow, blankCell);
            RowCellAppender.Invoke(headerRow, blankCell);
            RowCellAppender.Invoke(headerRow, secondValueCell);

            var code = HeaderCodeReader.Invoke(headerData);
            // Each remaining value is fitted against the printing width minus its own constant,
            // which lets each column keep a different reserve for labels or padding.
            TextCellAppender.Invoke(headerRow, SingletonHolder100.Invoke(_phraseFactory, GetStringResult(ref code, smallFont, printingWidth - ConstantProvider.GetFloat(184)), smallFont));
            RowCellAppender.Invoke(headerRow, firstValueCell);
            var note = HeaderNoteReader.Invoke(headerData);
            TextCellAppender.Invoke(headerRow, SingletonHolder100.Invoke(_phraseFactory, GetStringResult(ref note, smallFont, printingWidth - ConstantProvider.GetFloat(188)), smallFont));
            var reference = HeaderRefReader.Invoke(headerData);
            TextCellAppender.Invoke(headerRow, SingletonHolder100.Invoke(_phraseFactory, GetStringResult(ref reference, smallFont, printingWidth - ConstantProvider.GetFloat(192)), smallFont));
            var amount = HeaderAmountReader.Invoke(headerData);
            TextCellAppender.Invoke(headerRow, SingletonHolder100.Invoke(_phraseFactory, GetStringResult(ref amount, smallFont, printingWidth - ConstantProvider.GetFloat(196)), smallFont));
            var extraValue1 = SingletonHolder46.Invoke(headerData);
            TextCellAppender.Invoke(headerRow, SingletonHolder100.Invoke(_phraseFactory, GetStringResult(ref extraValue1, smallFont, printingWidth - ConstantProvider.GetFloat(200)), smallFont));
            var extraValue2 = SingletonHolder20.Invoke(headerData);
            TextCellAppender.Invoke(headerRow, SingletonHolder100.Invoke(_phraseFactory, GetStringResult(ref extraValue2, smallFont, printingWidth - ConstantProvider.GetFloat(204)), smallFont));
            var extraValue3 = SingletonHolder70.Invoke(headerData);
            TextCellAppender.Invoke(headerRow, SingletonHolder100.Invoke(_phraseFactory, GetStringResult(ref extraValue3, smallFont, printingWidth - ConstantProvider.GetFloat(208)), smallFont));
            var contact = HeaderContactReader.Invoke(headerData);
            TextCellAppender.Invoke(headerRow, SingletonHolder100.Invoke(_phraseFactory, GetStringResult(ref contact, smallFont, printingWidth - ConstantProvider.GetFloat(212)), smallFont));
            var region = HeaderRegionReader.Invoke(headerData);
            TextCellAppender.Invoke(headerRow, SingletonHolder100.Invoke(_phraseFactory, GetStringResult(ref region, smallFont, printingWidth - ConstantProvider.GetFloat(216)), smallFont));
            var country = HeaderCountryReader.Invoke(headerData);
            TextCellAppender.Invoke(headerRow, SingletonHolder100.Invoke(_phraseFactory, GetStringResult(ref country, smallFont, printingWidth - ConstantProvider.GetFloat(220)), smallFont));
            var extraValue4 = SingletonHolder05.Invoke(headerData);
            TextCellAppender.Invoke(headerRow, SingletonHolder100.Invoke(_phraseFactory, GetStringResult(ref extraValue4, smallFont, printingWidth - ConstantProvider.GetFloat(224)), smallFont));
            var address = HeaderAddressReader.Invoke(headerData);
            TextCellAppender.Invoke(headerRow, SingletonHolder100.Invoke(_phraseFactory, GetStringResult(ref address, smallFont, printingWidth - ConstantProvider.GetFloat(228)), smallFont));
            var extraValue5 = SingletonHolder59.Invoke(headerData);
            TextCellAppender.Invoke(headerRow, SingletonHolder100.Invoke(_phraseFactory, GetStringResult(ref extraValue5, smallFont, printingWidth - ConstantProvider.GetFloat(232)), smallFont));

            // The same footer cell instance is appended three times to close the block; its height
            // and borders apply to all three copies.
            PdfPCell footerCell = ParagraphCellWrapper.Create(EmptyCellSource.Create(SpanReader.Get(1)));
            SingletonHolder104.Invoke(footerCell, ConstantProvider.GetInt(236));
            SingletonHolder03.Invoke(footerCell, ConstantProvider.GetFloat(240));
            SingletonHolder41.Invoke(_pdfCellExtensions, footerCell, ConstantProvider.GetFloat(244), ConstantProvider.GetFloat(248), ConstantProvider.GetFloat(252), ConstantProvider.GetFloat(256));
            RowCellAppender.Invoke(headerRow, footerCell);
            RowCellAppender.Invoke(headerRow, footerCell);
            RowCellAppender.Invoke(headerRow, footerCell);

            return headerRow;
        }

        /// <summary>
        /// The string is passed by reference because the fitter receives it as a ref parameter and
        /// may write back to it; the returned text is what gets printed. Width is in the same units
        /// as the printing width computed from the report.
        /// </summary>
        private string GetStringResult(ref string fullResult, Font font, float width)
        {
            return TextFitter.Invoke(_report, ref fullResult, SingletonHolder28.Invoke(font), ConstantProvider.GetFloat(260), width, ConstantProvider.GetInt(264) != 0);
        }
    }
}
