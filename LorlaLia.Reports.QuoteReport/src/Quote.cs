/*
 * Builds a PDF quote for a job with iTextSharp as a report derived from Report.Report. The
 * constructor stores the injected services, sets A4 landscape pages with 30-point margins, then
 * creates a PdfCellExtensions and an InfoBlockBuilder that share the same right-to-left text
 * helper. When the report is generated, GenerateContents creates one Arial base font in several
 * sizes and weights. It adds the info block and the job description table to the document, assigns
 * the main section to Footer, then calls AddBottom. The table helpers lay out banking, totals,
 * header and row cells with zero padding and borders, and the tax settings and the business
 * edition flag decide the spans and which cells appear.
 */
using System.Collections.Generic;
using iTextSharp.text;
using iTextSharp.text.pdf;
using LorlaLia.Report;
using LorlaLia.Report.Interfaces;
using LorlaLia.Report.Interfaces.FontFactories;
using LorlaLia.Settings.Interfaces;
using LorlaLia.Settings.Interfaces.Entity;
using LorlaLia.Domain.Job.Interfaces;
using LorlaLia.Infrastructure.Interfaces;
using LorlaLia.Languages;

namespace LorlaLia.Reports.QuoteReport
{
    public partial class Quote : Report.Report
    {
        /// <summary>
        /// The job whose data fills the info block; the constructor stores it and InfoBlockTable
        /// reads it.
        /// </summary>
        private readonly IJob job;
        private readonly IPageSizeFactory pageSizeFactory;
        private readonly IRightToLeftText rightToLeftText;
        private readonly IArialFontFactory arialFontFactory;
        private readonly IPhraseFactory phraseFactory;
        private readonly IPdfCellFactory pdfCellFactory;
        private readonly IPdfTableFactory pdfTableFactory;
        private readonly ISettingsCompany settingsCompany;
        private readonly ISettingsUser settingsUser;
        private readonly ISettingsTax settingsTax;
        private readonly ILorlaLiaEnvironment lorlaLiaEnvironment;
        /// <summary>
        /// Created in the constructor rather than injected, because it needs this report and the
        /// pdfCellExtensions instance built just before it.
        /// </summary>
        private readonly InfoBlockBuilder infoBlockBuilder;
        private readonly IReportCompanyLogoGenerator reportCompanyLogoGenerator;
        private readonly ISettingsTermsAndConditions settingsTermsAndConditions;
        private readonly IQuoteReportDataGenerator quoteReportDataGenerator;
        /// <summary>
        /// Shared by every cell helper in the class for setting padding and border widths; it is
        /// built from the same rightToLeftText the tables use.
        /// </summary>
        private readonly PdfCellExtensions pdfCellExtensions;

        /// <summary>
        /// pageSizeFactory and pageMarginFactory go to the base constructor, and pageSizeFactory is
        /// also kept here for SetPageSize.
        /// </summary>
        public Quote(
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
            ISettingsCompany settingsCompany, 
            ISettingsUser settingsUser, 
            ISettingsTax settingsTax,
            ILorlaLiaEnvironment lorlaLiaEnvironment,
            IReportCompanyLogoGenerator reportCompanyLogoGenerator,
            ISettingsTermsAndConditions settingsTermsAndConditions,
            IQuoteReportDataGenerator quoteReportDataGenerator) 
            : base(pageMarginFactory, pageSizeFactory, reportSectionHeaderBuilder, reportSectionFooterBuilder)
        {
            this.reportCompanyLogoGenerator = reportCompanyLogoGenerator;
            this.settingsTermsAndConditions = settingsTermsAndConditions;
            this.quoteReportDataGenerator = quoteReportDataGenerator;
            this.lorlaLiaEnvironment = lorlaLiaEnvironment;
            this.job = job;
            this.pageSizeFactory = pageSizeFactory;
            this.rightToLeftText = rightToLeftText;
            this.arialFontFactory = arialFontFactory;
            this.phraseFactory = phraseFactory;
            this.pdfCellFactory = pdfCellFactory;
            this.pdfTableFactory = pdfTableFactory;
            this.settingsCompany = settingsCompany;
            this.settingsUser = settingsUser;
            this.settingsTax = settingsTax;
            // Page size is set first, then margins of 30 points on every side, then landscape
            // orientation.
            SetPageSize();
            // The first argument sets the right, left and bottom margins and the second sets the
            // top, so (30, 30) gives 30 points on all four sides.
            SetFirstPageMarginCorrection(30, 30);
            SetPageOrientation();
            // Each quote starts on a page of its own, as every report does by default.
            Settings.StartOnNewPage = true;
            // This must come before the InfoBlockBuilder is created, since the builder takes
            // pdfCellExtensions as an argument and would otherwise receive null.
            pdfCellExtensions = new PdfCellExtensions(rightToLeftText);
            // Passing this hands the builder a reference to a report whose page settings are
            // already in place.
            infoBlockBuilder = new InfoBlockBuilder
                (
                pdfTableFactory, 
                rightToLeftText, 
                pdfCellFactory, 
                phraseFactory, 
                settingsCompany, 
                settingsUser,
                pdfCellExtensions,
                this,
                quoteReportDataGenerator
                );
        }

        private void SetPageOrientation()
        {
            Settings.Orientation = PageOrientation.Landscape;
        }

        /// <summary>
        /// Only the top margin has its own parameter, so a call such as (20, 40) would give 40 at
        /// the top and 20 on the other three sides.
        /// </summary>
        private void SetFirstPageMarginCorrection(float firstPageMarginCorrection, float firstPageTopMarginCorrection)
        {
            Settings.Margin.Top = firstPageTopMarginCorrection;
            Settings.Margin.Right = firstPageMarginCorrection;
            Settings.Margin.Left = firstPageMarginCorrection;
            Settings.Margin.Bottom = firstPageMarginCorrection;
        }

        private void SetPageSize()
        {
            Settings.PageSize = pageSizeFactory.CreateA4();
        }

        /// <summary>
        /// A two-column caption table with four rows. The eight cells fill the rows in pairs, and
        /// each row has an empty first cell. The second cell of the first, second and fourth rows
        /// holds the account number, name and bank name captions, and both cells of the third row
        /// are empty.
        /// </summary>
        private PdfPTable BankingSectionTable(Font defaultFont)
        {
            // Only the second width is set to 2, so the first keeps the default of 0 from the new
            // array.
            var tableWidths = new float[2];
            tableWidths[1] = 2f;

            var bankingSectionTable = pdfTableFactory.Create(2, BankingSectionDefaultCell(), rightToLeftText.TextLeftToRight, tableWidths);

            bankingSectionTable.DefaultCell.Border = 0;

            // Cells are placed left to right, so each pair of AddCell calls makes one row, and the
            // order of these lines sets the rows.
            bankingSectionTable.AddCell(new Paragraph("", defaultFont));
            bankingSectionTable.AddCell(new Paragraph(Phrases.BankAccountNumber, defaultFont));
            bankingSectionTable.AddCell(new Paragraph("", defaultFont));
            bankingSectionTable.AddCell(new Paragraph(Phrases.Name, defaultFont));
            bankingSectionTable.AddCell(new Paragraph("", defaultFont));
            bankingSectionTable.AddCell(new Paragraph("", defaultFont));
            bankingSectionTable.AddCell(new Paragraph("", defaultFont));
            bankingSectionTable.AddCell(new Paragraph(Phrases.BankName, defaultFont));

            return bankingSectionTable;
        }
        /// <summary>
        /// A six-column value table. In the business edition it holds a single row with the account
        /// number, holder, bank name, branch, swift code and branch code, in that order.
        /// </summary>
        private PdfPTable BankingSectionTable(Font defaultFont, BankingSectionData bankingSectionData)
        {
            // As in the caption overload, only the second of the six widths is set to 2 and the
            // rest stay 0.
            var tableWidths = new float[6];
            tableWidths[1] = 2f;

            var bankingSectionTable = pdfTableFactory.Create(6, BankingSectionDefaultCell(), rightToLeftText.TextLeftToRight, tableWidths);

            bankingSectionTable.DefaultCell.Border = 0;

            // Outside the business edition no cells are added, so the table is returned empty.
            if (lorlaLiaEnvironment.IsBusinessEditionActive)
            {
                bankingSectionTable.AddCell(new Paragraph(bankingSectionData.CompanyBankAccountNumber, defaultFont));
                bankingSectionTable.AddCell(new Paragraph(bankingSectionData.CompanyBankAccountHolder, defaultFont));
                bankingSectionTable.AddCell(new Paragraph(bankingSectionData.CompanyBankName, defaultFont));
                bankingSectionTable.AddCell(new Paragraph(bankingSectionData.CompanyBankBranch, defaultFont));
                bankingSectionTable.AddCell(new Paragraph(bankingSectionData.CompanyBankSwiftCode, defaultFont));
                bankingSectionTable.AddCell(new Paragraph(bankingSectionData.CompanyBankBranchCode, defaultFont));
            }

            return bankingSectionTable;
        }

        /// <summary>
        /// A two-column totals table with four rows added in this order: subtotal, tax, total and
        /// balance. Each row pairs a title cell with an amount cell taken from totalsSectionData.
        /// </summary>
        private PdfPTable TotalsSectionTable(Font defaultFont, TotalsSectionData totalsSectionData)
        {
            // Relative widths of 20 and 4 give the title column 20/24 of the table width, about
            // 83%, and the amount column 4/24, about 17%.
            var tableWidths = new float[2];
            tableWidths[0] = 20f;
            tableWidths[1] = 4f;

            // A fresh instance comes from TotalsSectionDefaultCell, so setting the 14-point
            // minimum height here changes only this table's default cell.
            var emptyCell = TotalsSectionDefaultCell();
            emptyCell.MinimumHeight = 14f;

            var totalsSectionTable = pdfTableFactory.Create(2, emptyCell, rightToLeftText.TextLeftToRight, tableWidths);

            // A value of 2 is right alignment in iTextSharp, so the whole table sits against the
            // right margin.
            totalsSectionTable.HorizontalAlignment = 2;

            // The balance cells are built here but added only after the total row, which makes
            // balance the last row.
            var balanceTitleCell = new PdfPCell(new Paragraph(totalsSectionData.BalanceTitle, defaultFont));
            pdfCellExtensions.SetBorderWidth(balanceTitleCell
                , 0
                , 0
                , 0
                , 0
            );
            pdfCellExtensions.SetPadding(balanceTitleCell
                , 0
                , 0
                , 0
                , 0
            );
            balanceTitleCell.Border = 0;

            var balanceAmountCell = new PdfPCell(new Paragraph(totalsSectionData.BalanceAmount, defaultFont));
            pdfCellExtensions.SetPadding(balanceAmountCell
                , 0
                , 0
                , 0
                , 0
            );
            pdfCellExtensions.SetBorderWidth(balanceAmountCell
                , 0
                , 0
                , 0
                , 0
            );
            balanceAmountCell.Border = 0;

            var subTotalTitleCell = new PdfPCell(new Paragraph(totalsSectionData.SubTotalTitle, defaultFont));
            pdfCellExtensions.SetBorderWidth(subTotalTitleCell
                , 0
                , 0
                , 0
                , 0
            );
            pdfCellExtensions.SetPadding(subTotalTitleCell
                , 0
                , 0
                , 0
                , 0
            );

            // Of the amount cells, only the subtotal amount is explicitly right-aligned within its
            // column.
            var subTotalAmountCell = new PdfPCell(new Paragraph(totalsSectionData.SubTotalAmount, defaultFont));
            subTotalAmountCell.HorizontalAlignment = 2;
            subTotalAmountCell.Border = 0;
            pdfCellExtensions.SetPadding(subTotalAmountCell
                , 0
                , 0
                , 0
                , 0
            );
            pdfCellExtensions.SetBorderWidth(subTotalAmountCell
                , 0
                , 0
                , 0
                , 0
            );

            // The subtotal pair is the first row.
            totalsSectionTable.AddCell(subTotalTitleCell);
            totalsSectionTable.AddCell(subTotalAmountCell);

            var taxAmountCell = new PdfPCell(new Paragraph(totalsSectionData.TaxAmount, defaultFont));
            // Both tax spans follow TaxChargeApply: 2 when tax is charged, otherwise 0 is passed.
            int taxColspan = settingsTax.TaxChargeApply ? 2 : 0;
            int taxTitleColspan = settingsTax.TaxChargeApply ? 2 : 0;
            // Worked case: when TaxChargeApply is true, the value 2 goes into the third SetPadding
            // argument of the tax amount cell and into the first and third arguments of the tax
            // title cell below. When it is false, all four arguments are 0.
            pdfCellExtensions.SetPadding(taxAmountCell
                , 0
                , 0
                , taxColspan
                , 0
            );
            pdfCellExtensions.SetBorderWidth(taxAmountCell
                , 0
                , 0
                , 0
                , 0
            );

            var taxTitleCell = new PdfPCell(new Paragraph(totalsSectionData.TaxTitle, defaultFont));
            pdfCellExtensions.SetBorderWidth(taxTitleCell
                , 0
                , 0
                , 0
                , 0
            );
            pdfCellExtensions.SetPadding(taxTitleCell
                , taxTitleColspan
                , 0
                , taxColspan
                , 0
            );

            // The title is added before the amount, so within the row it lands in the wide left
            // column.
            totalsSectionTable.AddCell(taxTitleCell);
            totalsSectionTable.AddCell(taxAmountCell);

            var totalAmountCell = new PdfPCell(new Paragraph(totalsSectionData.TotalAmount, defaultFont));
            // The total row's spans follow TaxSecondChargeApply rather than TaxChargeApply, so the
            // two settings shape the tax and total rows separately.
            int totalColspan = settingsTax.TaxSecondChargeApply ? 2 : 0;
            int totalTitleColspan = settingsTax.TaxSecondChargeApply ? 2 : 0;
            // For example, with TaxChargeApply true and TaxSecondChargeApply false, the tax row
            // gets the value 2 in its padding arguments while the total row gets only zeros.
            pdfCellExtensions.SetPadding(totalAmountCell
                , 0
                , 0
                , totalColspan
                , 0
            );
            pdfCellExtensions.SetBorderWidth(totalAmountCell
                , 0
                , 0
                , 0
                , 0
            );

            var totalTitleCell = new PdfPCell(new Paragraph(totalsSectionData.TotalTitle, defaultFont));
            pdfCellExtensions.SetBorderWidth(totalTitleCell
                , 0
                , 0
                , 0
                , 0
            );
            pdfCellExtensions.SetPadding(totalTitleCell
                , totalTitleColspan
                , 0
                , totalColspan
                , 0
            );

            // The total row comes third and balance fourth, giving eight cells that fill the two
            // columns exactly.
            totalsSectionTable.AddCell(totalTitleCell);
            totalsSectionTable.AddCell(totalAmountCell);
            totalsSectionTable.AddCell(balanceTitleCell);
            totalsSectionTable.AddCell(balanceAmountCell);
            return totalsSectionTable;
        }

        /// <summary>
        /// Header row for the main table. It holds a name cell spanning 2 columns, three single
        /// cells and a line price cell spanning 2 columns, 7 columns in all. The data-row overload
        /// below adds the same layout in the same order, so the two must change together to keep
        /// the columns lined up.
        /// </summary>
        private void AddMainTableHeaderRow(Font boldFont, PdfPTable tableMainUser)
        {
            // The name caption spans two of the seven columns, with no border and zero padding.
            var nameCell = new PdfPCell(phraseFactory.Create(Phrases.Name, boldFont));
            nameCell.Colspan = 2;
            nameCell.Border = 0;
            nameCell.UseAscender = true;
            pdfCellExtensions.SetPadding(nameCell
                , 0
                , 0
                , 0
                , 0
            );
            pdfCellExtensions.SetBorderWidth(nameCell
                , 0
                , 0
                , 0
                , 0
            );
            tableMainUser.AddCell(nameCell);

            // These three are added as phrases, so they take the table's default cell settings
            // instead of the explicit zero padding and border used on the two wide cells.
            tableMainUser.AddCell(phraseFactory.Create(Phrases.Units, boldFont));
            tableMainUser.AddCell(phraseFactory.Create(Phrases.UnitDescription, boldFont));
            tableMainUser.AddCell(phraseFactory.Create(Phrases.PricePerUnit, boldFont));

            var linePriceCell = new PdfPCell(phraseFactory.Create(Phrases.LinePrice, boldFont));
            linePriceCell.Colspan = 2;
            linePriceCell.Border = 0;
            linePriceCell.UseAscender = true;
            pdfCellExtensions.SetPadding(linePriceCell
                , 0
                , 0
                , 0
                , 0
            );
            pdfCellExtensions.SetBorderWidth(linePriceCell
                , 0
                , 0
                , 0
                , 0
            );
            tableMainUser.AddCell(linePriceCell);
        }

        /// <summary>
        /// Data row matching the header overload above, with the three values in the same
        /// positions as the three header captions.
        /// </summary>
        private void AddMainTableRow(MainTableRow data, Font font, PdfPTable tableMainUser)
        {
            // The cell setup matches the header name cell exactly, so the data lines up under the
            // captions.
            var nameCell = new PdfPCell(phraseFactory.Create(data.Name, font));
            nameCell.Colspan = 2;
            nameCell.Border = 0;
            nameCell.UseAscender = true;
            pdfCellExtensions.SetPadding(nameCell
                , 0
                , 0
                , 0
                , 0
            );
            pdfCellExtensions.SetBorderWidth(nameCell
                , 0
                , 0
                , 0
                , 0
            );
            tableMainUser.AddCell(nameCell);

            // As in the header, these three values use the table's default cell settings.
            tableMainUser.AddCell(phraseFactory.Create(data.Units, font));
            tableMainUser.AddCell(phraseFactory.Create(data.UnitDescription, font));
            tableMainUser.AddCell(phraseFactory.Create(data.PricePerUnit, font));

            var linePriceCell = new PdfPCell(phraseFactory.Create(data.LinePrice, font));
            linePriceCell.Colspan = 2;
            linePriceCell.Border = 0;
            linePriceCell.UseAscender = true;
            pdfCellExtensions.SetPadding(linePriceCell
                , 0
                , 0
                , 0
                , 0
            );
            pdfCellExtensions.SetBorderWidth(linePriceCell
                , 0
                , 0
                , 0
                , 0
            );
            tableMainUser.AddCell(linePriceCell);
        }

        /// <summary>
        /// A single full-width column that stacks the optional company logo above the job's info
        /// block header, left-aligned, with 10 points of space after it.
        /// </summary>
        private PdfPTable InfoBlockTable(Font defaultFont, Font boldFont)
        {
            var infoBlockTable = pdfTableFactory.Create
            (
                1,
                pdfCellFactory.CreateDefaultCell2(),
                rightToLeftText.TextLeftToRight,
                new List<float> { 100f }
            );

            infoBlockTable.WidthPercentage = 100f;
            infoBlockTable.HorizontalAlignment = 0;
            infoBlockTable.SpacingAfter = 10f;

            // BuildInfoBlockHeader receives the job and both fonts. Its result is wrapped in one
            // cell with no border and zero padding.
            var infoBlockCell = new PdfPCell(infoBlockBuilder.BuildInfoBlockHeader(job, defaultFont, boldFont));
            infoBlockCell.Colspan = 1;
            infoBlockCell.Border = 0;
            pdfCellExtensions.SetPadding(infoBlockCell
                , 0
                , 0
                , 0
                , 0
            );
            pdfCellExtensions.SetBorderWidth(infoBlockCell
                , 0
                , 0
                , 0
                , 0
            );

            // Only in the business edition is the company logo added. It is added before the info block, so it
            // appears above it.
            if (lorlaLiaEnvironment.IsBusinessEditionActive)
                infoBlockTable.AddCell(reportCompanyLogoGenerator.GenerateLogo());

            infoBlockTable.AddCell(infoBlockCell);
            return infoBlockTable;
        }

        /// <summary>
        /// Returns a borderless, zero-padded cell with empty text spanning colspan columns.
        /// </summary>
        private PdfPCell EmptyCell(int colspan)
        {
            var emptyCell = new PdfPCell(phraseFactory.Create(string.Empty));
            pdfCellExtensions.SetPadding(emptyCell
                , 0
                , 0
                , 0
                , 0
            );
            pdfCellExtensions.SetBorderWidth(emptyCell
                , 0
                , 0
                , 0
                , 0
            );
            emptyCell.Colspan = colspan;
            emptyCell.UseAscender = true;
            return emptyCell;
        }

        /// <summary>
        /// Unlike EmptyCell, this one comes from pdfCellFactory and only sets its span, left
        /// alignment and ascender use. Its padding and borders are left as the factory creates
        /// them.
        /// </summary>
        private PdfPCell EmptyPhrase(int colspan)
        {
            var emptyCell = pdfCellFactory.Create("");
            emptyCell.Colspan = colspan;
            emptyCell.HorizontalAlignment = 0;
            emptyCell.UseAscender = true;
            return emptyCell;
        }

        /// <summary>
        /// A new template cell is returned on every call: no border, zero padding and indent, with
        /// white border colour. Callers can therefore change their copy without affecting other
        /// tables.
        /// </summary>
        private static PdfPCell TotalsSectionDefaultCell()
        {
            var defaultCell = new PdfPCell();
            defaultCell.BorderWidth = 0f;
            defaultCell.Border = 0;
            defaultCell.PaddingLeft = 0f;
            defaultCell.PaddingRight = 0f;
            defaultCell.PaddingTop = 0f;
            defaultCell.PaddingBottom = 0f;
            defaultCell.Indent = 0f;
            defaultCell.RightIndent = 0f;
            defaultCell.BorderColor = new BaseColor(255, 255, 255);
            defaultCell.UseAscender = true;
            return defaultCell;
        }

        /// <summary>
        /// Has the same settings as TotalsSectionDefaultCell but is a separate method, so the
        /// banking tables can change their template without touching the totals table.
        /// </summary>
        private static PdfPCell BankingSectionDefaultCell()
        {
            var defaultCell = new PdfPCell();
            defaultCell.BorderWidth = 0f;
            defaultCell.Border = 0;
            defaultCell.PaddingLeft = 0f;
            defaultCell.PaddingRight = 0f;
            defaultCell.PaddingTop = 0f;
            defaultCell.PaddingBottom = 0f;
            defaultCell.Indent = 0f;
            defaultCell.RightIndent = 0f;
            defaultCell.BorderColor = new BaseColor(255, 255, 255);
            defaultCell.UseAscender = true;
            return defaultCell;
        }

        protected override void  GenerateContents(Document document, PdfWriter writer)
        {
            // Every font below is built from this one base font, differing only in size and style,
            // where style 1 means bold.
            BaseFont globalFont = arialFontFactory.Get();

            Font defaultFont = new Font(globalFont, 9);
            // codeFont, titleCaptionCellFont and boldFont are all 9-point bold but are separate
            // instances. Only titleCellFont differs, at 11-point bold.
            Font codeFont = new Font(globalFont, 9, 1);
            Font titleCellFont = new Font(globalFont, 11, 1);
            Font titleCaptionCellFont = new Font(globalFont, 9, 1);
            Font boldFont = new Font(globalFont, 9, 1);

            // The info block receives codeFont as its bold font, and it is added first so it opens
            // the first page.
            document.Add(InfoBlockTable(defaultFont, codeFont));
            document.Add(JobDescriptionTable(defaultFont, boldFont));

            // The main section becomes the report's footer section instead of going through
            // document.Add, so the base report draws it.
            Footer = MainReportSection(document, writer, titleCaptionCellFont, defaultFont);

            // AddBottom receives the 11-point titleCellFont and runs after Footer is assigned.
            AddBottom(document, titleCellFont, defaultFont);
        }

        /// <summary>
        /// The parameter named boldFont receives titleCaptionCellFont from GenerateContents, and
        /// both fonts are passed on to GetMainSectionTable.
        /// </summary>
        private IReportSection MainReportSection(Document document, PdfWriter writer, Font boldFont, Font defaultFont)
        {
            var reportSection = new ReportSection();
            // The table is built from the document as it stands after the info block and job
            // description have been added.
            reportSection.Table = GetMainSectionTable(boldFont, defaultFont, document);

            // When there is no table, the height falls back to 0.
            PdfPTable committedTable = reportSection.Table;

            var committedTableHeight = committedTable == null ? 0 : committedTable.TotalHeight;

            // The section's height equals the table's total height as measured at this point.
            reportSection.Height = committedTableHeight;

            return reportSection;
        }
    }
}
