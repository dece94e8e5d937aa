/*
 * Builds an invoice as an A4 portrait PDF from iTextSharp tables, on top of the Report base class.
 * The constructor stores its factories and settings, writes page size, margins and orientation
 * into the base Settings, and creates an InfoBlockBuilder that shares this instance and one
 * PdfCellExtensions helper. When the base report calls GenerateContents, it makes every font from
 * one Arial base font and adds the header block, the instructions block, the main table and the
 * footer in that order. The main table is also kept as the report's Footer section. The private
 * builders each return a table or cell styled through PdfCellExtensions padding and border-width
 * calls, and some depend on the business edition or the tax settings.
 */
using System.Collections.Generic;
using LorlaLia.Domain.Job.Interfaces;
using LorlaLia.Report;
using LorlaLia.Report.Interfaces;
using LorlaLia.Report.Interfaces.FontFactories;
using LorlaLia.Settings.Interfaces;
using LorlaLia.Settings.Interfaces.Entity;
using LorlaLia.Languages.Properties;
using iTextSharp.text;
using iTextSharp.text.pdf;
using LorlaLia.Infrastructure.Interfaces;

namespace LorlaLia.Reports.InvoiceReport
{
    public partial class Invoice : Report.Report
    {
        /// <summary>
        /// The job whose customer details fill the header block; it is passed to the
        /// InfoBlockBuilder when the header is built.
        /// </summary>
        private readonly IJob job;

        private readonly IPageSizeFactory pageSizeFactory;
        /// <summary>
        /// Supplies the text direction that every table here is created with (TextLeftToRight) and
        /// is shared with the cell extensions and header builder.
        /// </summary>
        private readonly IRightToLeftText rightToLeftText;
        private readonly IArialFontFactory arialFontFactory;
        private readonly IPhraseFactory phraseFactory;
        private readonly IPdfCellFactory pdfCellFactory;
        private readonly IPdfTableFactory pdfTableFactory;
        private readonly ISettingsTax settingsTax;
        private readonly ISettingsCompany settingsCompany;

        /// <summary>
        /// Read at build time to decide whether the logo and banking details appear.
        /// </summary>
        private readonly ILorlaLiaEnvironment environment;

        /// <summary>
        /// Built once in the constructor and reused for the customer details in the header block.
        /// </summary>
        private readonly InfoBlockBuilder headerInfoBlockBuilder;
        private readonly PdfCellExtensions pdfCellExtensions;

        private readonly IReportCompanyLogoGenerator invoiceLogoGenerator;

        /// <summary>
        /// Shared with the header builder so both use the same data source.
        /// </summary>
        private readonly IInvoiceReportDataGenerator invoiceReportDataGenerator;
        private readonly ISettingsTermsAndConditions settingsTermsAndConditions;

        /// <summary>
        /// Each dependency is kept in a field except the margin factory and the header and footer
        /// builders, which only the base class receives, and settingsUser, which only the header
        /// builder receives.
        /// </summary>
        public Invoice(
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
            ISettingsTax settingsTax,
            ISettingsCompany settingsCompany,
            ISettingsUser settingsUser,
            ILorlaLiaEnvironment lorlaLiaEnvironment,
            IReportCompanyLogoGenerator reportCompanyLogoGenerator,
            ISettingsTermsAndConditions settingsTermsAndConditions,
            IInvoiceReportDataGenerator invoiceReportDataGenerator)
            : base(pageMarginFactory, pageSizeFactory, reportSectionHeaderBuilder, reportSectionFooterBuilder)
        {
            // Fields are assigned before any Set call because SetPageSize reads pageSizeFactory;
            // moving SetPageSize above this block would dereference a null field.
            this.invoiceLogoGenerator = reportCompanyLogoGenerator;
            this.invoiceReportDataGenerator = invoiceReportDataGenerator;
            this.settingsTermsAndConditions = settingsTermsAndConditions;
            this.environment = lorlaLiaEnvironment;
            this.job = job;
            this.pageSizeFactory = pageSizeFactory;
            this.rightToLeftText = rightToLeftText;
            this.arialFontFactory = arialFontFactory;
            this.phraseFactory = phraseFactory;
            this.pdfCellFactory = pdfCellFactory;
            this.pdfTableFactory = pdfTableFactory;
            this.settingsTax = settingsTax;
            this.settingsCompany = settingsCompany;

            SetPageSize();

            // Margins are in PDF points: 63 on left, right and bottom, and a tighter 36 at the
            // top.
            SetMargins(63f, 36f);

            SetOrientation();

            // Each invoice starts on a page of its own; the base report reads these settings when
            // it generates the document.
            this.Settings.StartOnNewPage = true;

            // Created before the header builder because that builder takes this instance; passing
            // `this` here is the last step, so every field it may read is already set.
            this.pdfCellExtensions = new PdfCellExtensions(this.rightToLeftText);
            this.headerInfoBlockBuilder = new InfoBlockBuilder(this.pdfTableFactory, this.rightToLeftText, this.pdfCellFactory, this.phraseFactory, settingsCompany, settingsUser, this.pdfCellExtensions, this, this.invoiceReportDataGenerator);
        }

        /// <summary>
        /// Fixes portrait layout in the base Settings; nothing here switches it to landscape.
        /// </summary>
        private void SetOrientation()
        {
            this.Settings.Orientation = PageOrientation.Portrait;
        }

        /// <summary>
        /// One value serves three sides and a separate value the top, so a call such as (63, 36)
        /// gives a 36-point top and 63-point sides and bottom.
        /// </summary>
        private void SetMargins(float margin, float topMargin)
        {
            this.Settings.Margin.Top = topMargin;
            this.Settings.Margin.Left = margin;
            this.Settings.Margin.Right = margin;
            this.Settings.Margin.Bottom = margin;
        }

        private void SetPageSize()
        {
            // The page size comes from the factory rather than a constant, so any A4 definition
            // the factory returns is used as is.
            this.Settings.PageSize = this.pageSizeFactory.CreateA4();
        }

        /// <summary>
        /// Adds five caption cells in order, which fill one row when the table has five columns.
        /// The outer two are explicit borderless, centred cells, and the middle three go through
        /// the table's default cell.
        /// </summary>
        private void AddFooterRow(Font footerFont, PdfPTable table)
        {
            PdfPCell signatureCell = new PdfPCell(this.phraseFactory.Create(Resources.Name, footerFont));
            signatureCell.HorizontalAlignment = Element.ALIGN_CENTER;
            signatureCell.Border = Rectangle.NO_BORDER;
            signatureCell.UseAscender = true;
            // Only top and bottom padding are set so the centred caption has vertical room without
            // shifting horizontally.
            pdfCellExtensions.SetPadding(signatureCell, 0, 0, 6, 3);
            // Border widths are zeroed as well as Border set to NO_BORDER, so neither setting
            // alone can draw a line around the caption.
            pdfCellExtensions.SetBorderWidth(signatureCell, 0f, 0f, 0f, 0f);
            table.AddCell(signatureCell);

            // These three captions use the table's default cell rather than a configured cell, so
            // they take whatever border and padding that default provides.
            table.AddCell(this.phraseFactory.Create(Resources.Units, footerFont));
            table.AddCell(this.phraseFactory.Create(Resources.UnitDescription, footerFont));
            table.AddCell(this.phraseFactory.Create(Resources.PricePerUnit, footerFont));

            PdfPCell thankYouCell = new PdfPCell(this.phraseFactory.Create(Resources.LinePrice, footerFont));
            thankYouCell.HorizontalAlignment = Element.ALIGN_CENTER;
            thankYouCell.Border = Rectangle.NO_BORDER;
            thankYouCell.UseAscender = true;
            // Top padding here is 5 rather than the 6 on the first caption.
            pdfCellExtensions.SetPadding(thankYouCell, 0, 0, 5, 3);
            pdfCellExtensions.SetBorderWidth(thankYouCell, 0f, 0f, 0f, 0f);
            table.AddCell(thankYouCell);
        }

        /// <summary>
        /// Writes one data row of five cells from a MainTableRow: Packs, Pcs, Qnt, U_Price and
        /// Amount, all left-aligned with BOX borders.
        /// </summary>
        private void AddFooterColumnAdHeaders(MainTableRow row, Font headerFont, PdfPTable table, bool isLastRow)
        {
            PdfPCell cell1 = new PdfPCell(this.phraseFactory.Create(row.Packs, headerFont));
            cell1.HorizontalAlignment = Element.ALIGN_LEFT;
            cell1.Border = Rectangle.BOX;
            cell1.UseAscender = true;
            pdfCellExtensions.SetPadding(cell1, 10, 5, 8, 8);
            // Only the first cell gets a 0.5 first border width, and every cell's fourth width is
            // 0.5 only when isLastRow is true. So inner rows and the final row differ only in that
            // edge, and adjacent cells do not both draw the shared side.
            pdfCellExtensions.SetBorderWidth(cell1, 0.5f, 0.5f, 0.5f, isLastRow ? 0.5f : 0f);
            table.AddCell(cell1);

            // The middle three cells set no padding, so they keep the padding a new PdfPCell
            // starts with, while the first and last cells get 10 on their outer side.
            PdfPCell cell2 = new PdfPCell(this.phraseFactory.Create(row.Pcs, headerFont));
            cell2.HorizontalAlignment = Element.ALIGN_LEFT;
            cell2.Border = Rectangle.BOX;
            cell2.UseAscender = true;
            pdfCellExtensions.SetBorderWidth(cell2, 0f, 0.5f, 0.5f, isLastRow ? 0.5f : 0f);
            table.AddCell(cell2);

            PdfPCell qnt = new PdfPCell(this.phraseFactory.Create(row.Qnt, headerFont));
            qnt.HorizontalAlignment = Element.ALIGN_LEFT;
            qnt.Border = Rectangle.BOX;
            qnt.UseAscender = true;
            pdfCellExtensions.SetBorderWidth(qnt, 0f, 0.5f, 0.5f, isLastRow ? 0.5f : 0f);
            table.AddCell(qnt);

            PdfPCell unitPrice = new PdfPCell(this.phraseFactory.Create(row.U_Price, headerFont));
            unitPrice.HorizontalAlignment = Element.ALIGN_LEFT;
            unitPrice.Border = Rectangle.BOX;
            unitPrice.UseAscender = true;
            pdfCellExtensions.SetBorderWidth(unitPrice, 0f, 0.5f, 0.5f, isLastRow ? 0.5f : 0f);
            table.AddCell(unitPrice);

            PdfPCell amountUnits = new PdfPCell(this.phraseFactory.Create(row.Amount, headerFont));
            amountUnits.HorizontalAlignment = Element.ALIGN_LEFT;
            amountUnits.Border = Rectangle.BOX;
            amountUnits.UseAscender = true;
            pdfCellExtensions.SetPadding(amountUnits, 0, 10, 8, 8);
            pdfCellExtensions.SetBorderWidth(amountUnits, 0f, 0.5f, 0.5f, isLastRow ? 0.5f : 0f);
            table.AddCell(amountUnits);
        }

        /// <summary>
        /// Returns a single full-width column holding the optional logo row followed by the
        /// customer details row, with 5 points of space after it.
        /// </summary>
        private PdfPTable AddHeaderBlock(Font headerFont, Font bodyFont)
        {
            List<float> tableWidths = new List<float>();
            tableWidths.Add(100f);

            // The one-element width list gives the single column all of the table's relative
            // width.
            PdfPTable table = this.pdfTableFactory.Create(1, this.pdfCellFactory.CreateDefaultCell2(), this.rightToLeftText.TextLeftToRight, tableWidths);
            table.WidthPercentage = 100f;
            table.HorizontalAlignment = Element.ALIGN_LEFT;
            table.SpacingAfter = 5f;

            // The customer block is built by the shared InfoBlockBuilder from the job, with the
            // header font for titles and the body font for text.
            PdfPCell customerCell = new PdfPCell(headerInfoBlockBuilder.GetCustomerDetails(this.job, headerFont, bodyFont));
            customerCell.HorizontalAlignment = Element.ALIGN_LEFT;
            customerCell.Border = Rectangle.NO_BORDER;
            pdfCellExtensions.SetPadding(customerCell, 0, 0, 0, 0);
            pdfCellExtensions.SetBorderWidth(customerCell, 0f, 0f, 0f, 0f);

            // The logo is shown only in the business edition; otherwise the one-column table holds
            // only the customer cell.
            if (this.environment.IsBusinessEditionActive)
            {
                table.AddCell(this.invoiceLogoGenerator.GenerateLogo());
            }

            table.AddCell(customerCell);

            return table;
        }

        /// <summary>
        /// Fills a four-column table with eight phrases, so it makes two rows. Row one is blank,
        /// Date, blank, Name, and row two is three blanks then Signature.
        /// </summary>
        private PdfPTable GetSignatureBlock(Font bodyFont)
        {
            // Only the last width is set; the other three stay 0 in the array handed to the table
            // factory.
            float[] tableWidths = new float[4];
            tableWidths[3] = 20f;

            PdfPTable table = this.pdfTableFactory.Create(4, CreateDefaultCell(), this.rightToLeftText.TextLeftToRight, tableWidths);
            // Border is cleared on the table's default cell after creation, so the phrase cells
            // added below draw no lines.
            table.DefaultCell.Border = Rectangle.NO_BORDER;

            table.AddCell(new Phrase("", bodyFont));
            table.AddCell(new Phrase(Resources.Date + "", bodyFont));
            table.AddCell(new Phrase("", bodyFont));
            table.AddCell(new Phrase(Resources.Name + "", bodyFont));
            table.AddCell(new Phrase("", bodyFont));
            table.AddCell(new Phrase("", bodyFont));
            table.AddCell(new Phrase("", bodyFont));
            table.AddCell(new Phrase(Resources.Signature + "", bodyFont));

            return table;
        }

        /// <summary>
        /// In the business edition the six bank detail strings form exactly one row of the
        /// six-column table.
        /// </summary>
        private PdfPTable GetBankingDetails(Font bodyFont, BankingSectionData invoiceBankingSectionData)
        {
            // Only the first column's width is set, to 87, and the other five stay 0 in the array
            // given to the factory.
            float[] tableWidths = new float[6];
            tableWidths[0] = 87f;

            PdfPTable table = this.pdfTableFactory.Create(6, CreateDefaultCell(), this.rightToLeftText.TextLeftToRight, tableWidths);
            table.DefaultCell.Border = Rectangle.NO_BORDER;

            // Outside the business edition the six-column table is returned empty, which adds no
            // rows to the page.
            if (this.environment.IsBusinessEditionActive)
            {
                table.AddCell(new Phrase(invoiceBankingSectionData.GetInvoiceBankDetails(), bodyFont));
                table.AddCell(new Phrase(invoiceBankingSectionData.GetInvoiceBankDetails2(), bodyFont));
                table.AddCell(new Phrase(invoiceBankingSectionData.GetInvoiceBankDetails3(), bodyFont));
                table.AddCell(new Phrase(invoiceBankingSectionData.GetInvoiceBankDetails4(), bodyFont));
                table.AddCell(new Phrase(invoiceBankingSectionData.GetInvoiceBankDetails5(), bodyFont));
                table.AddCell(new Phrase(invoiceBankingSectionData.GetInvoiceBankDetails6(), bodyFont));
            }

            return table;
        }

        /// <summary>
        /// Builds a seven-column totals table on the light grey (248, 248, 248) default cell, fixed
        /// at 14 points high. Cells are not added in creation order.
        /// </summary>
        private PdfPTable AddTotals(Font font, TotalsSectionData totals)
        {
            float[] widths = new float[7];
            widths[0] = 60f;
            widths[6] = 90f;

            PdfPCell blank = CreateTotalsDefaultCell();
            blank.FixedHeight = 14f;
            // The cell passed here has FixedHeight 14, above the MinimumHeight of 12 that
            // CreateTotalsDefaultCell sets.
            PdfPTable table = pdfTableFactory.Create(7, blank, this.rightToLeftText.TextLeftToRight, widths);
            table.HorizontalAlignment = Element.ALIGN_LEFT;

            PdfPCell cell = new PdfPCell(new Phrase(totals.GetTotalPackageLabel(), font));
            pdfCellExtensions.SetBorderWidth(cell, 0.5f, 0f, 0.5f, 0f);
            pdfCellExtensions.SetPadding(cell, 5, 2, 2, 2);
            cell.Border = Rectangle.BOX;

            PdfPCell cell2 = new PdfPCell(new Phrase(totals.GetPackageQuantity(), font));
            pdfCellExtensions.SetPadding(cell2, 5, 2, 2, 2);
            pdfCellExtensions.SetBorderWidth(cell2, 0f, 0f, 0.5f, 0f);
            cell2.Border = Rectangle.BOX;

            PdfPCell cell3 = new PdfPCell(new Phrase(totals.GetTotalPcs(), font));
            pdfCellExtensions.SetBorderWidth(cell3, 0.5f, 0f, 0f, 0f);
            pdfCellExtensions.SetPadding(cell3, 5, 2, 2, 2);

            PdfPCell cell4 = new PdfPCell(new Phrase(totals.GetCubeMetersAmount(), font));
            cell4.Colspan = 2;
            cell4.Border = Rectangle.BOX;
            pdfCellExtensions.SetPadding(cell4, 2, 10, 2, 2);
            pdfCellExtensions.SetBorderWidth(cell4, 0f, 0.5f, 0f, 0f);

            // The first row is cell3, cell4, cell5, total, amount and cell7. Because cell4 spans
            // two columns, these six cells fill 1 + 2 + 1 + 1 + 1 + 1 = 7 columns.
            table.AddCell(cell3);
            table.AddCell(cell4);

            PdfPCell total = new PdfPCell(new Phrase(totals.GetTotalLabel(), font));
            // When the first tax applies less top padding is used: 8 versus 13 on the tax amount
            // and 14 versus 20 on the tax title's left padding.
            int totalPadding = settingsTax.TaxChargeApply ? 8 : 13;
            // cellPadding goes to the weight cell, and totalPadding is shared by the weight cell
            // and the total label, so both change together with the first tax setting.
            int cellPadding = settingsTax.TaxChargeApply ? 14 : 20;
            pdfCellExtensions.SetPadding(total, 5, 2, totalPadding, 2);
            pdfCellExtensions.SetBorderWidth(total, 0.5f, 0f, 0f, 0f);

            PdfPCell cell5 = new PdfPCell(new Phrase(totals.GetTotalWeight(), font));
            pdfCellExtensions.SetBorderWidth(cell5, 0f, 0.5f, 0f, 0f);
            pdfCellExtensions.SetPadding(cell5, cellPadding, 2, totalPadding, 2);

            table.AddCell(cell5);
            table.AddCell(total);

            PdfPCell cell7 = new PdfPCell(new Phrase(totals.GetPallets(), font));
            // When the second tax applies its cells get 4 top padding instead of 2, and its title 18
            // instead of 25 left padding.
            int palletsPadding = settingsTax.TaxSecondChargeApply ? 4 : 2;
            // palletsPadding is shared by the pallets and amount cells; padding applies only to
            // the amount cell.
            int padding = settingsTax.TaxSecondChargeApply ? 18 : 25;
            pdfCellExtensions.SetPadding(cell7, 5, 2, palletsPadding, 2);
            pdfCellExtensions.SetBorderWidth(cell7, 0.5f, 0f, 0f, 0.5f);

            PdfPCell amount = new PdfPCell(new Phrase(totals.GetTotalAmount(), font));
            pdfCellExtensions.SetBorderWidth(amount, 0f, 0.5f, 0f, 0.5f);
            pdfCellExtensions.SetPadding(amount, padding, 2, palletsPadding, 2);

            table.AddCell(amount);
            table.AddCell(cell7);
            // cell and cell2 are added after the seven columns are full, so they start a second
            // row.
            table.AddCell(cell);
            table.AddCell(cell2);

            return table;
        }

        /// <summary>
        /// Returns an empty one-column cell with the requested alignment, built through the cell
        /// factory rather than with new PdfPCell.
        /// </summary>
        private PdfPCell GetBlankCell(int horizontalAlignment)
        {
            PdfPCell cell = this.pdfCellFactory.Create("");
            cell.HorizontalAlignment = horizontalAlignment;
            cell.Colspan = 1;
            cell.UseAscender = true;
            return cell;
        }

        /// <summary>
        /// Same settings as CreateDefaultCell except the background, which is light grey here and
        /// white there.
        /// </summary>
        private static PdfPCell CreateTotalsDefaultCell()
        {
            PdfPCell cell = new PdfPCell();
            cell.MinimumHeight = 12f;
            cell.Border = Rectangle.NO_BORDER;
            cell.BorderWidth = 0f;
            cell.PaddingLeft = 2f;
            cell.PaddingRight = 2f;
            cell.PaddingTop = 2f;
            cell.PaddingBottom = 2f;
            cell.ExtraParagraphSpace = 0f;
            cell.BackgroundColor = new BaseColor(248, 248, 248);
            cell.UseAscender = true;
            return cell;
        }

        /// <summary>
        /// A borderless cell with 2-point padding on every side and a 12-point minimum height, used
        /// as the default for the signature and banking tables.
        /// </summary>
        private static PdfPCell CreateDefaultCell()
        {
            PdfPCell cell = new PdfPCell();
            cell.MinimumHeight = 12f;
            cell.Border = Rectangle.NO_BORDER;
            cell.BorderWidth = 0f;
            cell.PaddingLeft = 2f;
            cell.PaddingRight = 2f;
            cell.PaddingTop = 2f;
            cell.PaddingBottom = 2f;
            cell.ExtraParagraphSpace = 0f;
            cell.BackgroundColor = new BaseColor(255, 255, 255);
            cell.UseAscender = true;
            return cell;
        }

        /// <summary>
        /// Called by the base report with the open document and writer; every font shares the Arial
        /// base font and differs only in size and weight.
        /// </summary>
        protected override void GenerateContents(Document document, PdfWriter writer)
        {
            // With the sizes below, the header font is 10 pt, footer 5 pt bold, body 7 pt bold,
            // instructions heading 10 pt bold and terms 6 pt.
            var itextBaseFont = arialFontFactory.Get();
            var headerFont = new Font(itextBaseFont, 10f);
            var footerFont = new Font(itextBaseFont, 5f, Font.BOLD);
            var bodyFont = new Font(itextBaseFont, 7f, Font.BOLD);
            var footerHugeFont = new Font(itextBaseFont, 10f, Font.BOLD);
            var termsFont = new Font(itextBaseFont, 6f, Font.NORMAL);

            // Blocks are added to the document in reading order: header block, the table of lines,
            // then the footer section and the terms; reordering these calls reorders the printed page.
            document.Add(AddHeaderBlock(headerFont, bodyFont));

            document.Add(AddInstructionsBlock(headerFont, footerHugeFont));

            // The 5-point bold and 10-point fonts are passed to the main table. The section it
            // returns is stored in the base Footer property, and the page is built only after that
            // assignment.
            this.Footer = AddMainTable(document, writer, footerFont, headerFont);

            // The footer takes the 6-point terms font and the 10-point font.
            AddFooter(document, termsFont, headerFont);
        }

        /// <summary>
        /// Wraps the data table in a ReportSection so its height travels with it.
        /// </summary>
        private IReportSection AddMainTable(Document document, PdfWriter writer, Font headerFont, Font bodyFont)
        {
            var reportSection = new ReportSection();
            reportSection.Table = this.AddDataTable(headerFont, bodyFont, document);
            // The section's height is the table's total height; with no table it is 0.
            reportSection.Height = reportSection.Table != null ? reportSection.Table.TotalHeight : 0f;
            return reportSection;
        }
    }
}
