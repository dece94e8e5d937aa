/*
 * Lays out the boxed header block of the job notes PDF as a three-column iTextSharp table: a
 * centred title with the job code, then five rows that pair company details, company contact lines
 * and client or job details. Each text is shortened through the owning Notes report's
 * TrimTextToFit before it becomes a phrase. The width for that trimming comes from the report's
 * page size, so Notes must set its page size before BuildInfoBlockHeader runs.
 */
namespace LorlaLia.Reports.JobNotesReport
{
    using LorlaLia.Report.Interfaces;
    using LorlaLia.Settings.Interfaces;
    using LorlaLia.Languages.Properties;
    using iTextSharp.text;
    using iTextSharp.text.pdf;
    using LorlaLia.Domain.Job.Interfaces;
    using System.Collections.Generic;
    public class InfoBlockBuilder
    {
        /// <summary>
        /// The owning report supplies both the trimming routine and Settings.PageSize, so this
        /// builder cannot work without it.
        /// </summary>
        private readonly Notes noteReport;
        private readonly IPdfTableFactory pdfTableFactory;
        private readonly IRightToLeftText rightToLeftText;
        private readonly IPdfCellFactory pdfCellFactory;
        private readonly IPhraseFactory phraseFactory;
        private readonly ISettingsCompany settingsCompany;
        private readonly ISettingsUser settingsUser;
        private readonly IPdfCellExtensions pdfCellExtensions;

        public InfoBlockBuilder(
                IPdfTableFactory pdfTableFactory,
                IRightToLeftText rightToLeftText,
                IPdfCellFactory pdfCellFactory,
                IPhraseFactory phraseFactory,
                ISettingsCompany settingsCompany,
                ISettingsUser settingsUser,
                IPdfCellExtensions pdfCellExtensions,
                Notes noteReport)
        {
            this.noteReport = noteReport;
            this.pdfTableFactory = pdfTableFactory;
            this.rightToLeftText = rightToLeftText;
            this.pdfCellFactory = pdfCellFactory;
            this.phraseFactory = phraseFactory;
            this.settingsCompany = settingsCompany;
            this.settingsUser = settingsUser;
            this.pdfCellExtensions = pdfCellExtensions;
        }

        /// <summary>
        /// Measures with the font's base font at a fixed 8 points rather than the font's own size,
        /// which matches the 8-point body font Notes passes in. Because text is passed by ref,
        /// TrimTextToFit may also rewrite the caller's variable; callers here reassign tmp before
        /// each reuse.
        /// </summary>
        private string TrimToWidth(
                ref string text,
                Font font,
                float width)
        {
            return noteReport.TrimTextToFit(
                    ref text,
                    font.BaseFont,
                    8,
                    width,
                    false);
        }

        public PdfPTable BuildInfoBlockHeader(
                IJob job, Font defaultFont, Font headerFont)
        {
            var defaultCell = pdfCellFactory.CreateDefaultCell();

            // Takes a third of the full page width; for a page 595 points wide this is about
            // 198.3, so left-column text may use about 153.3 points and the other columns about
            // 173.3.
            var columnWidth = noteReport.Settings.PageSize.Size.Width / 3;

            // With WidthPercentage 100 the relative widths 30, 34 and 36 make the left column the
            // narrowest.
            var table = pdfTableFactory.Create(
                3,
                defaultCell,
                rightToLeftText.TextLeftToRight,
                new List<float>() { 30f, 34f, 36f });

            table.WidthPercentage = 100;
            table.HeaderRows = 0;
            table.DefaultCell.HorizontalAlignment = Element.ALIGN_LEFT;
            table.DefaultCell.PaddingLeft = 10f;
            pdfCellExtensions.SetPadding(table.DefaultCell, 10f, 0, 3f, 3f);
            table.RunDirection = rightToLeftText.RunDirection;

            // Empty borderless filler that occupies the first two columns of the last row, so the
            // required date lands in the third column.
            var cellBlankS = pdfCellFactory.Create("");
            cellBlankS.Border = PdfPCell.NO_BORDER;

            var cellBlank = pdfCellFactory.Create("");
            cellBlank.Border = PdfPCell.TOP_BORDER;
            cellBlank.BorderWidth = 1.0f;

            // Title row: the localized job notes label followed by the job code, in the 14-point
            // bold header font.
            var headerCell = new PdfPCell(
                    phraseFactory.Create(
                        Resources.JobNotes + "" + job.Details.Code,
                        headerFont));

            headerCell.Border = PdfPCell.NO_BORDER;
            headerCell.Colspan = 5;
            headerCell.HorizontalAlignment = Element.ALIGN_CENTER;
            pdfCellExtensions.SetPadding(headerCell, 0f, 0f, 0f, 5f);
            headerCell.NoWrap = false;
            pdfCellExtensions.SetBorderWidth(headerCell, 0f, 0f, 0f, 0.5f);
            table.AddCell(headerCell);

            // Cells fill the table three per row. The left column holds company name, both street
            // lines and registration number, and is trimmed to 45 points under the column width.
            // The middle column holds phone, fax, email and representative, and the right column
            // holds client name, VAT number, cellphone, reference and required date; both are
            // trimmed to 25 points under.
            var tmp = settingsCompany.CompanyName;
            table.AddCell(
                    phraseFactory.Create(
                        TrimToWidth(ref tmp, defaultFont, columnWidth - 45f),
                        defaultFont));

            tmp = Resources.Tel + Resources.Separator + settingsCompany.CompanyPhone;
            table.AddCell(
                    phraseFactory.Create(
                        TrimToWidth(ref tmp, defaultFont, columnWidth - 25f),
                        defaultFont));

            tmp = Resources.QuoteTo + Resources.Separator + job.Client.Name;
            table.AddCell(
                    phraseFactory.Create(
                        TrimToWidth(ref tmp, defaultFont, columnWidth - 25f),
                        defaultFont));

            tmp = settingsCompany.CompanyAddressStreet1;
            table.AddCell(
                    phraseFactory.Create(
                        TrimToWidth(ref tmp, defaultFont, columnWidth - 45f),
                        defaultFont));

            tmp = Resources.Fax + Resources.Separator + settingsCompany.CompanyFax;
            table.AddCell(
                    phraseFactory.Create(
                        TrimToWidth(ref tmp, defaultFont, columnWidth - 25f),
                        defaultFont));

            // Unlike the other right-column entries, the client VAT number has no label prefix.
            tmp = job.Client.VatNumber;
            table.AddCell(
                    phraseFactory.Create(
                        TrimToWidth(ref tmp, defaultFont, columnWidth - 25f),
                        defaultFont));

            tmp = settingsCompany.CompanyAddressStreet2;
            table.AddCell(
                    phraseFactory.Create(
                        TrimToWidth(ref tmp, defaultFont, columnWidth - 45f),
                        defaultFont));

            tmp = Resources.Email + Resources.Separator + settingsCompany.CompanyEmail;
            table.AddCell(
                    phraseFactory.Create(
                        TrimToWidth(ref tmp, defaultFont, columnWidth - 25f),
                        defaultFont));

            tmp = Resources.ClientCellphone + Resources.Separator + job.Client.Cell;
            table.AddCell(
                    phraseFactory.Create(
                        TrimToWidth(ref tmp, defaultFont, columnWidth - 25f),
                        defaultFont));

            tmp = settingsCompany.CompanyRegNumber;
            table.AddCell(
                    phraseFactory.Create(
                        TrimToWidth(ref tmp, defaultFont, columnWidth - 45f),
                        defaultFont));

            tmp = Resources.Representative + Resources.Separator + settingsUser.UserName;
            table.AddCell(
                    phraseFactory.Create(
                        TrimToWidth(ref tmp, defaultFont, columnWidth - 25f),
                        defaultFont));

            tmp = Resources.Reference + Resources.Separator + job.Details.Reference;
            table.AddCell(
                    phraseFactory.Create(
                        TrimToWidth(ref tmp, defaultFont, columnWidth - 25f),
                        defaultFont));

            table.AddCell(cellBlankS);
            table.AddCell(cellBlankS);

            // ToShortDateString uses the current culture, so the date pattern follows the
            // machine's regional settings.
            tmp = Resources.DateRequired + Resources.Separator +
                job.Details.DateRequired.ToShortDateString();

            table.AddCell(
                    phraseFactory.Create(
                        TrimToWidth(ref tmp, defaultFont, columnWidth - 25f),
                        defaultFont));

            return table;
        }


    }
}
