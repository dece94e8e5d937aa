/*
 * Builds the table at the top of a quote PDF: a full-width title with the quote number, then three
 * columns holding the company's details, its contact lines and representative, and the client and
 * job details. BuildInfoBlockHeader reads the page width from the InputItemQuote report's settings
 * and builds the table through the injected factories. It then adds cells in a fixed order that
 * iTextSharp fills left to right, three per row. Each text cell first goes through TrimTextToFit,
 * which hands the fitting to the report's own method at a fixed 8-point size.
 */
using System.Collections.Generic;
using Annotations;
using iTextSharp.text;
using iTextSharp.text.pdf;
using LorlaLia.Domain.Job.Interfaces;
using LorlaLia.Report.Interfaces;
using LorlaLia.Settings.Interfaces;
using Properties = LorlaLia.Languages.Properties.Resources;

namespace LorlaLia.Reports.InputItemQuoteReport
{
    public class InfoBlockBuilder
    {
        /// <summary>
        /// Supplies the page size for the column budgets and the trimming method, so it must be
        /// non-null before BuildInfoBlockHeader runs.
        /// </summary>
        private readonly InputItemQuote quoteReport;
        private readonly IPdfTableFactory tableFactory;
        private readonly IRightToLeftText rightToLeftText;
        private readonly IPdfCellFactory cellFactory;
        private readonly IPhraseFactory phraseFactory;
        private readonly ISettingsCompany settingsCompany;
        private readonly ISettingsUser settingsUser;
        private readonly IPdfCellExtensions pdfCellExtensions;

        /// <summary>
        /// Stores every dependency without checks; a null quoteReport only fails later, when
        /// BuildInfoBlockHeader reads its Settings.
        /// </summary>
        public InfoBlockBuilder(IPdfTableFactory pdfTableFactory, IRightToLeftText rightToLeftText, IPdfCellFactory pdfCellFactory, IPhraseFactory phraseFactory, ISettingsCompany settingsCompany, ISettingsUser settingsUser, IPdfCellExtensions pdfCellExtensions, InputItemQuote quoteReport)
        {
            this.quoteReport = quoteReport;
            tableFactory = pdfTableFactory;
            this.rightToLeftText = rightToLeftText;
            cellFactory = pdfCellFactory;
            this.phraseFactory = phraseFactory;
            this.settingsCompany = settingsCompany;
            this.settingsUser = settingsUser;
            this.pdfCellExtensions = pdfCellExtensions;
        }
        public PdfPTable BuildInfoBlockHeader(IJob job, Font defaultFont, Font headerFont)
        {
            PdfPCell pdfCell = cellFactory.CreateDefaultCell();
            // A third of the page width is the width budget for each column. For example, a page
            // 600 points wide gives 200. The budget ignores the 30/34/36 column split.
            float colWidth = quoteReport.Settings.PageSize.Size.Width / 3f;
            // Three columns with relative widths 30, 34 and 36, which the 100 percent width below
            // stretches across the page.
            var tblJobInfo = tableFactory.Create(3, pdfCell, rightToLeftText.TextLeftToRight, new List<float> { 30, 34, 36 });
            tblJobInfo.WidthPercentage = 100;
            // No header rows, so nothing is repeated if the table breaks across pages.
            tblJobInfo.HeaderRows = 0;
            tblJobInfo.DefaultCell.HorizontalAlignment = Element.ALIGN_LEFT; //align the cell text to the left
            tblJobInfo.DefaultCell.PaddingLeft = 10;
            pdfCellExtensions.SetPadding(tblJobInfo.DefaultCell, 10, 0, 3, 3);
            // The run direction is taken from rightToLeftText after creation and replaces the
            // direction passed to the factory.
            tblJobInfo.RunDirection = rightToLeftText.RunDirection;
            //this is a spacer
            PdfPCell cellSpacer = cellFactory.Create(StringTable.ReadString(1));
            cellSpacer.Border = 0;
            //this is a divider cell
            PdfPCell cellDivider = cellFactory.Create(StringTable.ReadString(1));
            cellDivider.Border = 1;
            cellDivider.BorderWidth = 1f;
            // The title joins the localized Quote text, StringTable.ReadString(4) and the job's
            // quote number, in the header font.
            var PdfPCell = new PdfPCell(phraseFactory.Create(Properties.Quote + StringTable.ReadString(4) + job.Details.QuoteNumber, headerFont));
            PdfPCell.Border = 0;
            PdfPCell.Colspan = 5; // IF YOU CHANGE THE NUMBER OF COLUMNS IS MUST BE ABE AUTOADJUST WITH THE CODE.
            PdfPCell.HorizontalAlignment = 1;
            pdfCellExtensions.SetPadding(PdfPCell, 0, 0, 0, 5);
            PdfPCell.NoWrap = false;
            pdfCellExtensions.SetBorderWidth(PdfPCell, 0, 0, 0, 0.5f);
            tblJobInfo.AddCell(PdfPCell);

            // Row one holds the company name, the company telephone and the client the quote is
            // addressed to. Company cells get colWidth - 45 and the others colWidth - 25, so a
            // 200-point budget gives 155 and 175.
            var mycompname = settingsCompany.CompanyName;
            tblJobInfo.AddCell(phraseFactory.Create(TrimTextToFit(ref mycompname, defaultFont, colWidth - 45), defaultFont));
            var mycompTel = Properties.Tel + Properties.Separator + StringTable.ReadString(1) + settingsCompany.CompanyPhone;
            tblJobInfo.AddCell(phraseFactory.Create(TrimTextToFit(ref mycompTel, defaultFont, colWidth - 25), defaultFont));
            var Qto = Properties.QuoteTo + Properties.Separator + StringTable.ReadString(1) + job.Client.Name;
            tblJobInfo.AddCell(phraseFactory.Create(TrimTextToFit(ref Qto, defaultFont, colWidth - 25), defaultFont));

            var mycompStreet1 = settingsCompany.CompanyAddressStreet1;
            tblJobInfo.AddCell(phraseFactory.Create(TrimTextToFit(ref mycompStreet1, defaultFont, colWidth - 45), defaultFont));
            var mycompFax = Properties.Fax + Properties.Separator + StringTable.ReadString(1) + settingsCompany.CompanyFax;
            tblJobInfo.AddCell(phraseFactory.Create(TrimTextToFit(ref mycompFax, defaultFont, colWidth - 25), defaultFont));
            var Qcompany = job.Client.VatNumber;
            tblJobInfo.AddCell(phraseFactory.Create(TrimTextToFit(ref Qcompany, defaultFont, colWidth - 25), defaultFont));
            
            var mycompStreet2 = settingsCompany.CompanyAddressStreet2;
            tblJobInfo.AddCell(phraseFactory.Create(TrimTextToFit(ref mycompStreet2, defaultFont, colWidth - 45), defaultFont));
            var mycompemail = Properties.Email + Properties.Separator + StringTable.ReadString(1) + settingsCompany.CompanyEmail;
            tblJobInfo.AddCell(phraseFactory.Create(TrimTextToFit(ref mycompemail, defaultFont, colWidth - 25), defaultFont));
            var Qcl = Properties.ClientCellphone + Properties.Separator + StringTable.ReadString(1) + job.Client.Cell;
            tblJobInfo.AddCell(phraseFactory.Create(TrimTextToFit(ref Qcl, defaultFont, colWidth - 25), defaultFont));
            
            // Row four holds the registration number, the current user's name as representative
            // and the job reference.
            var mycompreg = settingsCompany.CompanyRegNumber;
            tblJobInfo.AddCell(phraseFactory.Create(TrimTextToFit(ref mycompreg, defaultFont, colWidth - 45), defaultFont));
            var Qrep = Properties.Representative + Properties.Separator + StringTable.ReadString(1) + settingsUser.UserName;
            tblJobInfo.AddCell(phraseFactory.Create(TrimTextToFit(ref Qrep, defaultFont, colWidth - 25), defaultFont));
            var QRef = Properties.Reference + Properties.Separator + StringTable.ReadString(1) + job.Details.Reference;
            tblJobInfo.AddCell(phraseFactory.Create(TrimTextToFit(ref QRef, defaultFont, colWidth - 25), defaultFont));
            
            // The same spacer instance fills the first two columns of the last row, so the
            // required date lands in the third column under the client details.
            tblJobInfo.AddCell(cellSpacer);
            tblJobInfo.AddCell(cellSpacer);
            // ToShortDateString formats the date by the current culture.
            var q = Properties.DateRequired + Properties.Separator + StringTable.ReadString(1) + job.Details.DateRequired.ToShortDateString();
            tblJobInfo.AddCell(phraseFactory.Create(TrimTextToFit(ref q, defaultFont, colWidth - 25), defaultFont));
            return tblJobInfo;
        }
        /// <summary>
        /// Whatever font is passed is measured by its BaseFont at 8 points, not at its own size.
        /// The text goes by ref, so the report method may also change the caller's local.
        /// </summary>
        string TrimTextToFit(ref string text, Font headerFont, float cellWidth)
        {
            return quoteReport.TrimTextToFit(ref text, headerFont.BaseFont, 8.0f, cellWidth, false);
        }
    }
}
