/*
 * Produces the job notes PDF report. The constructor fixes an A4 portrait page with 40-point
 * margins that starts on a new page, and it creates an InfoBlockBuilder bound to this instance.
 * When GenerateContents runs, it makes an 8-point Arial body font and a 14-point bold header font.
 * It then adds the bordered info block, followed by a one-column table holding the job's notes.
 */
namespace LorlaLia.Reports.JobNotesReport
{
	using LorlaLia.Languages.Properties;
    using iTextSharp.text;
    using LorlaLia.Report;
    using iTextSharp.text.pdf;
    using LorlaLia.Report.Interfaces;
    using LorlaLia.Report.Interfaces.FontFactories;
    using LorlaLia.Domain.Job.Interfaces;
    using System.Collections.Generic;
    using LorlaLia.Settings.Interfaces;

    public class Notes : Report
    {
        private readonly IJob job;
        private readonly IPageSizeFactory pageSizeFactory;
        private readonly IRightToLeftText rightToLeftText;
        private readonly IArialFontFactory arialFontFactory;
        private readonly IPhraseFactory phraseFactory;
        private readonly IPdfCellFactory pdfCellFactory;
        private readonly IPdfTableFactory pdfTableFactory;
        private readonly InfoBlockBuilder blockBuilder;
        private readonly IPdfCellExtensions pdfCellExtensions;
        private readonly ISettingsCompany settingsCompany;
        private readonly ISettingsUser settingsUser;

        public Notes(
                IJob job,
                IPageSizeFactory pageSizeFactory,
                IPageMarginFactory pageMarginFactory,
                IReportSectionHeaderBuilder reportSectionHeaderBuilder,
                IReportSectionFooterBuilder reportSectionFooterBuilder,
                IRightToLeftText rightToLeftText,
                IArialFontFactory arialFontFactory,
                IPhraseFactory phraseFactory,
                IPdfCellFactory pdfCellFactory,
                IPdfTableFactory pdfTableFactory,
                IPdfCellExtensions pdfCellExtensions,
                ISettingsCompany settingsCompany,
                ISettingsUser settingsUser) :
            base(pageMarginFactory, pageSizeFactory,
                    reportSectionHeaderBuilder, reportSectionFooterBuilder)
        {
            this.settingsCompany = settingsCompany;
            this.settingsUser = settingsUser;

            this.job = job;
            this.pageSizeFactory = pageSizeFactory;
            this.rightToLeftText = rightToLeftText;
            this.arialFontFactory = arialFontFactory;
            this.phraseFactory = phraseFactory;
            this.pdfCellFactory = pdfCellFactory;
            this.pdfTableFactory = pdfTableFactory;

            // The info block's column widths are computed from Settings.PageSize, so the page
            // settings are applied here, before any content is generated.
            DefinePageSize();
            DefineMargin(40, 40);
            DefinePageOrientation();
            Settings.StartOnNewPage = true;

            this.pdfCellExtensions = pdfCellExtensions;

            // Passing this gives the builder the report's Settings and its TrimTextToFit.
            blockBuilder = new InfoBlockBuilder(
                    pdfTableFactory,
                    rightToLeftText,
                    pdfCellFactory,
                    phraseFactory,
                    this.settingsCompany,
                    this.settingsUser,
                    pdfCellExtensions,
                    this);
        }

        private void DefinePageOrientation()
        {
            Settings.Orientation = PageOrientation.Portrait;
        }

        /// <summary>
        /// Left sets the top, left and right margins, while header sets only the bottom; the call
        /// with 40 and 40 gives every margin 40 points.
        /// </summary>
        private void DefineMargin(float left, float header)
        {
            Settings.Margin.Bottom = header;
            Settings.Margin.Top = left;
            Settings.Margin.Left = left;
            Settings.Margin.Right = left;
        }

        private void DefinePageSize()
        {
            Settings.PageSize = pageSizeFactory.CreateA4();
        }

        /// <summary>
        /// The first row is an empty borderless cell marked as the header row, so iTextSharp
        /// repeats it at the top of each page the notes spill onto.
        /// </summary>
        private PdfPTable CreateNotesTable(Font font)
        {
            int colspan = 1;
            var cell = CreateBlankCell(colspan);

            var table = pdfTableFactory.Create(
                    colspan,
                    CreateNoBorderCell(),
                    rightToLeftText.TextLeftToRight,
                    new List<float>() { 100f });

            table.WidthPercentage = 100;
            table.HeaderRows = colspan;
            table.DefaultCell.HorizontalAlignment = Element.ALIGN_LEFT;
            table.AddCell(cell);
            // A phrase cell copies the table's default cell, so the notes get the top rule and
            // 3-point vertical padding from CreateNoBorderCell.
            table.AddCell(
                phraseFactory.Create(job.Details.Notes, font));

            table.HeaderRows = 1;
            // No footer row is declared, so the header row stays a repeating header.
            table.FooterRows = 0;
            return table;
        }

        /// <summary>
        /// Wraps the nested info block in a single cell with a 0.5-point border on every side;
        /// SpacingAfter 0 lets the notes table follow directly.
        /// </summary>
        private PdfPTable CreateInfoBlockTable(Font font, Font fontHeader)
        {
            var table = pdfTableFactory.Create(
                1,
                pdfCellFactory.CreateDefaultCell2(),
                rightToLeftText.TextLeftToRight,
                new List<float>() { 100f });

            table.WidthPercentage = 100;
            table.HeaderRows = 0;
            table.SpacingAfter = 0;
            var infoBlock = new PdfPCell(blockBuilder.BuildInfoBlockHeader(job, font, fontHeader));
            infoBlock.Colspan = 0;
            infoBlock.HorizontalAlignment = Element.ALIGN_CENTER;
            pdfCellExtensions.SetPadding(infoBlock, 0, 0, 10f, 0f);
            pdfCellExtensions.SetBorderWidth(infoBlock, .5f, .5f, .5f, .5f);
            table.AddCell(infoBlock);

            return table;
        }

        private PdfPCell CreateBlankCell(int colspan)
        {
            var cell = pdfCellFactory.Create("");
            cell.Colspan = colspan;
            cell.Border = PdfPCell.NO_BORDER;
            cell.NoWrap = false;
            return cell;
        }

        /// <summary>
        /// Despite its name, the cell has a 0.5-point black top line: BorderWidth 0 clears the
        /// edges, and the later BorderWidthTop sets only the top.
        /// </summary>
        private PdfPCell CreateNoBorderCell()
        {
            var cell = new PdfPCell()
            {
                PaddingBottom = 3f,
                HorizontalAlignment = Element.ALIGN_CENTER,
                BorderWidth = 0,
                PaddingTop = 3f,
                BorderWidthBottom = 0,
                BorderWidthTop = 0.5f,
                PaddingLeft = 0f,
                PaddingRight = 0f,
                BorderColor = new BaseColor(0, 0, 0),
                NoWrap = false
            };
            return cell;
        }

        protected override void GenerateContents(
            Document document,
            PdfWriter writer)
        {
            var arial = arialFontFactory.Get();
            var font = new Font(arial, 8);
            var fontHeader = new Font(arial, 14, Font.BOLD);

            // Tables are added in this order, so the info block always sits above the notes.
            document.Add(CreateInfoBlockTable(font, fontHeader));
            document.Add(CreateNotesTable(font));
        }


    }
}
