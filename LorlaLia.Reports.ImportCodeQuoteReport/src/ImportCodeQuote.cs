/*
 * Lays out a printable quote as a PDF with iTextSharp. The result has a header block with the
 * job's details, a five-column price list built from summarized job results, and a footer with
 * banking details, signature lines and totals; terms and conditions may follow. The constructor
 * fixes the page settings and builds an info-block helper that shares this instance's factories.
 * GenerateContents then fetches the summary once and adds the header table and the price list in
 * that order. After that it assigns the footer and appends the terms. Business-edition status
 * decides whether the logo, company name, bank details and terms appear.
 */
using System.Collections.Generic;
using iTextSharp.text;
using iTextSharp.text.pdf;
using LorlaLia.Domain.Job.Interfaces;
using LorlaLia.Domain.Optimizer.Interfaces;
using LorlaLia.Domain.SummarizedResults.Interfaces;
using LorlaLia.Infrastructure.Interfaces;
using LorlaLia.Languages.Properties;
using LorlaLia.Report;
using LorlaLia.Report.Interfaces;
using LorlaLia.Report.Interfaces.FontFactories;
using LorlaLia.Settings.Interfaces;
using System;
using LorlaLia.Settings.Interfaces.Entity;

namespace LorlaLia.Reports.ImportCodeQuoteReport
{
    public class ImportCodeQuote : Report.Report
    {
        private readonly IJob _job;
        private readonly IPageSizeFactory _pageSizeFactory;
        private readonly IRightToLeftText _rightToLeftText;
        private readonly IArialFontFactory _arialFontFactory;
        private readonly IPhraseFactory _phraseFactory;
        private readonly IPdfCellFactory _pdfCellFactory;
        private readonly IPdfTableFactory _pdfTableFactory;
        private readonly IResultsSummaryFactory _resultsSummaryFactory;
        private readonly IProcessedJobResultsHolder _processedJobResultsHolder;
        private readonly ISettingsCompany _settingsCompany;
        private readonly ISettingsUser _settingsUser;
        private readonly ISettingsTax _settingsTax;
        private readonly ILorlaLiaEnvironment _lorlaLiaEnvironment;
        /// <summary>
        /// Built in the constructor rather than injected, from this report's own factories and
        /// settings plus the report itself, so the header block shares the quote's cell styling.
        /// </summary>
        private readonly InfoBlockBuilder _infoBlockBuilder;
        private readonly IReportCompanyLogoGenerator _reportCompanyLogoGenerator;
        private readonly ISettingsTermsAndConditions _settingsTermsAndConditions;
        /// <summary>
        /// Created in the constructor rather than injected; padding and borders for every custom
        /// cell go through it, and it is also handed to the info block builder.
        /// </summary>
        private readonly Report.PdfCellExtensions _pdfCellExtensions;

        public ImportCodeQuote(IJob job,
            IPageSizeFactory pageSizeFactory,
            IPageMarginFactory pageMarginFactory,
            IReportSectionHeaderBuilder reportSectionHeaderBuilder,
            IReportSectionFooterBuilder reportSectionFooterBuilder,
            IRightToLeftText rightToLeftText,
            IArialFontFactory arialFontFactory,
            IPhraseFactory phraseFactory,
            IPdfCellFactory pdfCellFactory,
            IPdfTableFactory pdfTableFactory,
            IResultsSummaryFactory resultsSummaryFactory,
            IProcessedJobResultsHolder processedJobResultsHolder,
            ISettingsCompany settingsCompany,
            ISettingsUser settingsUser,
            ISettingsTax settingsTax,
            ILorlaLiaEnvironment lorlaLiaEnvironment,
            IReportCompanyLogoGenerator reportCompanyLogoGenerator,
            ISettingsTermsAndConditions settingsTermsAndConditions)
            : base(
                 pageMarginFactory,
                 pageSizeFactory,
                 reportSectionHeaderBuilder,
                 reportSectionFooterBuilder)
        {
            _reportCompanyLogoGenerator = reportCompanyLogoGenerator;
            _settingsTermsAndConditions = settingsTermsAndConditions;
            _lorlaLiaEnvironment = lorlaLiaEnvironment;
            _job = job;
            _pageSizeFactory = pageSizeFactory;
            _rightToLeftText = rightToLeftText;
            _arialFontFactory = arialFontFactory;
            _phraseFactory = phraseFactory;
            _pdfCellFactory = pdfCellFactory;
            _pdfTableFactory = pdfTableFactory;
            _resultsSummaryFactory = resultsSummaryFactory;
            _processedJobResultsHolder = processedJobResultsHolder;
            _settingsCompany = settingsCompany;
            _settingsUser = settingsUser;
            _settingsTax = settingsTax;

            // These calls read _pageSizeFactory and write Settings, so they must stay after the
            // field assignments above; moved earlier, SetPageSizeToA4 would dereference a null
            // factory.
            SetPageSizeToA4();
            // The first value sets top, left and right alike; the second sets only the bottom,
            // giving 140 points there against 40 on the other sides.
            SetPageMargin(40, 140);
            SetPageOrientation();

            // Flags the base report to begin this report on a new page.
            Settings.StartOnNewPage = true;
            _pdfCellExtensions = new Report.PdfCellExtensions(_rightToLeftText);
            // Must come after the fields it receives are assigned and after _pdfCellExtensions is
            // created, since the builder takes those references when it is constructed.
            _infoBlockBuilder = new InfoBlockBuilder(_pdfTableFactory, _rightToLeftText, _pdfCellFactory, _phraseFactory,
                _settingsCompany, _settingsUser, _pdfCellExtensions, this);
        }

        private void SetPageOrientation()
        {
            Settings.Orientation = PageOrientation.Portrait;
        }

        private void SetPageMargin(float margin, float bottomMargin)
        {
            Settings.Margin.Bottom = bottomMargin;
            Settings.Margin.Top = margin;
            Settings.Margin.Left = margin;
            Settings.Margin.Right = margin;
        }

        private void SetPageSizeToA4()
        {
            Settings.PageSize = _pageSizeFactory.CreateA4();
        }

        /// <summary>
        /// Assembles a three-column footer whose first row holds bank details, signature lines and
        /// the totals table, and whose second row holds the business name across two columns and
        /// today's date in the third. The order in which cells are added fixes this layout, because
        /// iText fills each row left to right before starting the next.
        /// </summary>
        private PdfPTable BuildFooter(Font subHeaderFont, Font normalFont, IResultsSummary summarizedResults,
            Document document)
        {
            // 3 columns.
            var pricingSummaryColumnWidths = new[] { 35f, 30f, 35f };

            // Setup total price/tax table table
            var totalsTable = BuildTotalsTable(subHeaderFont, summarizedResults);

            // Setup banking details table
            var bankingDetails = BuildBankingDetailsTable(subHeaderFont);

            //setup signature table
            var signatureTable = BuildSignatureTable(subHeaderFont);


            // Create new table Headers for pdf
            var table = _pdfTableFactory.Create(3, DefaultCell1(), _rightToLeftText.TextLeftToRight,
                pricingSummaryColumnWidths);
            // An absolute width lets iText compute TotalHeight, which BuildFooterSection reads as
            // the footer height; for example, a 595-point page with 40-point side margins gives
            // 515 points.
            table.TotalWidth = document.PageSize.Width - document.LeftMargin - document.RightMargin;
            // Outside the business edition the footer shows a generic generated-by text instead of
            // the configured company name.
            var companyNameToUse = _lorlaLiaEnvironment.IsBusinessEditionActive
                                               ? _settingsCompany.CompanyName
                                               : Resources.GeneratedUsingLorlaLia;

            var busName = new PdfPCell(new Phrase(companyNameToUse, normalFont))
            {
                Colspan = 2
            };
            _pdfCellExtensions.SetBorderWidth(busName, .5f, 0, 0, 0.5f);
            _pdfCellExtensions.SetPadding(busName, 10, 0, 3, 3);
            busName.HorizontalAlignment = Element.ALIGN_CENTER;
            // Uses the machine clock and the current culture's short date format, so the printed
            // date is the day the quote is generated.
            var date = new PdfPCell(new Phrase(System.DateTime.Now.ToShortDateString(), normalFont))
            {
                Colspan = 1, HorizontalAlignment = Element.ALIGN_RIGHT
            };
            _pdfCellExtensions.SetBorderWidth(date, 0, 0.5f, 0, 0.5f);
            _pdfCellExtensions.SetPadding(date, 0, 5, 3, 0);

            var bankDetails = new PdfPCell(bankingDetails);
            _pdfCellExtensions.SetBorderWidth(bankDetails, 0.5f, 0.5f, .5f, 0.5f);
            _pdfCellExtensions.SetPadding(bankDetails, 5, 5, 5, 5);

            var signature = new PdfPCell(signatureTable);
            _pdfCellExtensions.SetBorderWidth(signature, 0f, 0f, 0.5f, 0.5f);
            _pdfCellExtensions.SetPadding(signature, 5, 5, 5, 5);


            var totals = new PdfPCell(totalsTable);
            // These three cells fill the first row exactly; the two-plus-one span of busName and
            // date then fills the second.
            table.AddCell(bankDetails);
            table.AddCell(signature);
            table.AddCell(totals);
            table.AddCell(busName);
            table.AddCell(date);
            return table;
        }

        /// <summary>
        /// Builds a borderless one-column block of spacing rows and underscored fill-in lines for
        /// date, name and signature. Each empty phrase becomes its own row, giving eight rows with
        /// the signature line last after three blank rows.
        /// </summary>
        private PdfPTable BuildSignatureTable(Font subHeaderFont)
        {
            // 1 column.
            var columnWidths = new[] { 100F };

            PdfPTable packagePricesTable = _pdfTableFactory.Create(1, DefaultCell3(), _rightToLeftText.TextLeftToRight,
                columnWidths);
            packagePricesTable.DefaultCell.HorizontalAlignment = Element.ALIGN_LEFT;

            packagePricesTable.AddCell(new Phrase("", subHeaderFont));
            packagePricesTable.AddCell(new Phrase(Resources.Date + ":_________________________", subHeaderFont));
            packagePricesTable.AddCell(new Phrase("", subHeaderFont));
            packagePricesTable.AddCell(new Phrase(Resources.Name + ":________________________", subHeaderFont));
            packagePricesTable.AddCell(new Phrase("", subHeaderFont));
            packagePricesTable.AddCell(new Phrase("", subHeaderFont));
            packagePricesTable.AddCell(new Phrase("", subHeaderFont));
            packagePricesTable.AddCell(new Phrase(Resources.Signature + ":_____________________", subHeaderFont));

            return packagePricesTable;
        }

        /// <summary>
        /// Lists account holder, account number, bank, branch, branch code and SWIFT code, one per
        /// row, only in the business edition; otherwise it returns an empty borderless table, so
        /// the footer's first cell stays blank.
        /// </summary>
        private PdfPTable BuildBankingDetailsTable(Font subHeaderFont)
        {
            // 1 column.
            var detailHeaderColumnWidths = new[] { 100F };

            PdfPTable packagePricesTable = _pdfTableFactory.Create(1, DefaultCell3(), _rightToLeftText.TextLeftToRight,
                detailHeaderColumnWidths);
            packagePricesTable.DefaultCell.HorizontalAlignment = Element.ALIGN_LEFT;
            if (_lorlaLiaEnvironment.IsBusinessEditionActive)
            {
                packagePricesTable.AddCell(new Phrase(_settingsCompany.CompanyBankAccountHolder, subHeaderFont));
                packagePricesTable.AddCell(new Phrase(_settingsCompany.CompanyBankAccountNumber, subHeaderFont));
                packagePricesTable.AddCell(new Phrase(_settingsCompany.CompanyBankName, subHeaderFont));
                packagePricesTable.AddCell(new Phrase(_settingsCompany.CompanyBankBranch, subHeaderFont));
                packagePricesTable.AddCell(new Phrase(_settingsCompany.CompanyBankBranchCode, subHeaderFont));
                packagePricesTable.AddCell(new Phrase(_settingsCompany.CompanyBankSwiftCode, subHeaderFont));
            }
            return packagePricesTable;
        }

        /// <summary>
        /// Builds a two-column label and value table in the fixed order subtotal, first tax, second
        /// tax, grand total, with amounts formatted as currency in the current culture.
        /// </summary>
        private PdfPTable BuildTotalsTable(Font subHeaderFont, IResultsSummary summarizedResults)
        {
            var packagePricingSummaryColumnWidths = new[] { 50f, 50f };

            // Create new table Headers for pdf
            var defCell = DefaultCell1();
            defCell.BorderWidthLeft = 0;
            PdfPTable priceSummaryTable = _pdfTableFactory.Create(2, defCell, _rightToLeftText.TextLeftToRight,
                                                                  packagePricingSummaryColumnWidths);
            // Two header rows means iText would repeat the subtotal and first-tax rows above the
            // remainder if it splits this table across pages.
            priceSummaryTable.HeaderRows = 2;

            var grandTotalLabel = new PdfPCell(new Phrase(Resources.GrandTotal + "     ", subHeaderFont));
            _pdfCellExtensions.SetBorderWidth(grandTotalLabel, 0, 0, 0, 0);
            _pdfCellExtensions.SetPadding(grandTotalLabel, 3, 0, 10, 3);
            grandTotalLabel.HorizontalAlignment = Element.ALIGN_LEFT;

            var totalPriceInclTaxes = summarizedResults.SummaryPricing.TotalPriceInclTaxes.ToString("C");
            var totalValue = new PdfPCell(new Phrase(totalPriceInclTaxes, subHeaderFont));
            _pdfCellExtensions.SetPadding(totalValue, 0, 00, 10, 3);
            _pdfCellExtensions.SetBorderWidth(totalValue, 0f, 0f, 0, 0);
            totalValue.HorizontalAlignment = Element.ALIGN_LEFT;

            var subTotalLabel = new PdfPCell(new Phrase(Resources.SubTotal + "     ", subHeaderFont));
            _pdfCellExtensions.SetBorderWidth(subTotalLabel, 0, 0f, 0, 0.5f);
            _pdfCellExtensions.SetPadding(subTotalLabel, 3, 00, 10, 3);
            var totalPriceExclTaxes = summarizedResults.SummaryPricing.TotalPriceExclTaxes.ToString("C");
            var subTotalValue = new PdfPCell(new Phrase(totalPriceExclTaxes, subHeaderFont))
            {
                Border = 0,
                HorizontalAlignment = Element.ALIGN_LEFT
            };

            _pdfCellExtensions.SetPadding(subTotalValue, 0, 0f, 10, 3);
            _pdfCellExtensions.SetBorderWidth(subTotalValue, 0f, 0f, 00f, 0.5f);
            // Add value and label to table.
            priceSummaryTable.AddCell(subTotalLabel);
            priceSummaryTable.AddCell(subTotalValue);

            // When the first tax is not charged, the row stays in place with blank text and its
            // padding drops to zero. It then takes almost no height, yet the four-row order is
            // kept. For example, with TaxChargeApply false both cells get paddings 0, 0, 0, 3,
            // whereas with it true the label gets 3, 0, 10, 3.
            var tax1 = _settingsTax.TaxChargeApply ? summarizedResults.SummaryPricing.TotalTax1Amount.ToString("C") : " ";

            var tax1Value = new PdfPCell(new Phrase(tax1, subHeaderFont));
            var taxLvi = _settingsTax.TaxChargeApply ? 10 : 0;
            var taxSep = _settingsTax.TaxChargeApply ? 3 : 0;
            _pdfCellExtensions.SetPadding(tax1Value, 0, 00f, taxLvi, 3);
            _pdfCellExtensions.SetBorderWidth(tax1Value, 0f, 0f, 0, 0.5f);
            var tax1Name = _settingsTax.TaxChargeApply ? _settingsTax.Tax1Name : " ";
            var tax1Label = new PdfPCell(new Phrase(tax1Name + "     ", subHeaderFont));
            _pdfCellExtensions.SetBorderWidth(tax1Label, 0, 0f, 0, 0.5f);
            _pdfCellExtensions.SetPadding(tax1Label, taxSep, 0, taxLvi, 3);

            // Add value and label to table.
            priceSummaryTable.AddCell(tax1Label);
            priceSummaryTable.AddCell(tax1Value);

             // The second tax follows the same collapse rule, driven by TaxSecondChargeApply; its
             // blank value here is an empty string rather than a space.
             var tax2 =_settingsTax.TaxSecondChargeApply ? summarizedResults.SummaryPricing.TotalTax2Amount.ToString("C") : "";
            var tax2Value = new PdfPCell(new Phrase(tax2, subHeaderFont));
            var tax2Lvi = _settingsTax.TaxSecondChargeApply ? 10 : 0;
            var tax2Sep = _settingsTax.TaxSecondChargeApply ? 3 : 0;
            _pdfCellExtensions.SetPadding(tax2Value, 0, 00, tax2Lvi, 3);
            _pdfCellExtensions.SetBorderWidth(tax2Value, 0, 0, 0, 0.5f);

            var tax2Name = _settingsTax.TaxSecondChargeApply ? _settingsTax.Tax2Name : " ";
            var tax2Label = new PdfPCell(new Phrase(tax2Name + "     ", subHeaderFont));
            _pdfCellExtensions.SetBorderWidth(tax2Label, 0, 0f, 0, 0.5f);
            _pdfCellExtensions.SetPadding(tax2Label, tax2Sep, 00, tax2Lvi, 3);
            // Add value and label to table.
            priceSummaryTable.AddCell(tax2Label);
            priceSummaryTable.AddCell(tax2Value);

            // Grand total is added last so it sits in the bottom row, using the borderless cells
            // built at the top of this method.
            priceSummaryTable.AddCell(grandTotalLabel);
            priceSummaryTable.AddCell(totalValue);
            return priceSummaryTable;
        }

        /// <summary>
        /// Builds the item table: four blank spacer rows, a column header row, one row per summary
        /// item, then a closing spacer. Column widths are relative, so the supplier code gets 37 of
        /// 101 parts, about 37 percent of the usable width.
        /// </summary>
        private PdfPTable DrawPricingList(Font normalFont, Font subHeaderFont, IResultsSummary summarizedResults)
        {

            // 5 columns.
            var priceBreakageColumnWidths = new[] { 37f, 17f, 20f, 10f, 17f };
            // SPACER
            PdfPCell spacerCell = FooterSpacerCell(priceBreakageColumnWidths.Length);

            var itemsTable = _pdfTableFactory.Create(5, DefaultCell1(), _rightToLeftText.TextLeftToRight, priceBreakageColumnWidths);
            itemsTable.WidthPercentage = 100f;
            // The five set here is replaced below; only the later values of HeaderRows and
            // FooterRows take effect.
            itemsTable.HeaderRows = 5;
            itemsTable.DefaultCell.HorizontalAlignment = Element.ALIGN_LEFT;
            // Spacer.
            itemsTable.AddCell(spacerCell);
            itemsTable.AddCell(spacerCell);
            itemsTable.AddCell(spacerCell);
            itemsTable.AddCell(spacerCell);
            // iText counts footer rows from within the header rows. One header row with one footer
            // row therefore makes the first spacer row a footer drawn at each page break, and no
            // row repeats as a header.
            itemsTable.HeaderRows = 1;
            itemsTable.FooterRows = 1;

            // Header cells and line items must each add exactly five cells in the same column
            // order, or every later row shifts across columns.
            AddHeaderRows(subHeaderFont, itemsTable);

            IEnumerable<IResultsSummaryItem> items = summarizedResults.SummaryItems.GetItems();

            foreach (IResultsSummaryItem item in items)
            {
                AddLineItem(item, normalFont, itemsTable);
                
            }

            // Spacer.
            PdfPCell innerSpacerCell = SpacerCell(9);
            // Unlike the leading spacers, this one has padding and a thin border, marking the end
            // of the list.
            itemsTable.AddCell(innerSpacerCell);

            return itemsTable;
        }

        /// <summary>
        /// Writes the column titles. The first and last cells get their own padding and borders to
        /// frame the ends of the row; the middle three use the table's default cell, left-aligned
        /// with a thin top border.
        /// </summary>
        private void AddHeaderRows(Font subHeaderFont, PdfPTable pdfPTable)
        {
            var cell1 = new PdfPCell(_phraseFactory.Create(Resources.Supplier + " " + Resources.Code, subHeaderFont))
            {
                Colspan = 1,
                HorizontalAlignment = 0,
                NoWrap = false
            };
            _pdfCellExtensions.SetPadding(cell1, 5, 0, 3, 0);
            _pdfCellExtensions.SetBorderWidth(cell1, 0.5f, 0, .5f, 0);
            pdfPTable.AddCell(cell1);

            pdfPTable.AddCell(_phraseFactory.Create(Resources.PricePerUnit, subHeaderFont));
            pdfPTable.AddCell(_phraseFactory.Create(Resources.UnitDescription, subHeaderFont));
            pdfPTable.AddCell(_phraseFactory.Create(Resources.Units, subHeaderFont));

            var cell5 = new PdfPCell(_phraseFactory.Create(Resources.LinePrice, subHeaderFont))
            {
                Colspan = 1,
                HorizontalAlignment = 0,
                NoWrap = false
            };
            _pdfCellExtensions.SetPadding(cell5, 0, 0, 3, 0);
            _pdfCellExtensions.SetBorderWidth(cell5, 0f, 0.5f, .5f, 0);
            pdfPTable.AddCell(cell5);
        }

        /// <summary>
        /// Adds one item row in the header's column order: import code, unit price, unit
        /// description, unit count, and line price including tax. Prices use the C2 currency format
        /// of the current culture, so 12.5 prints as 12.50 with the culture's symbol.
        /// </summary>
        private void AddLineItem(IResultsSummaryItem item, Font defaultFont, PdfPTable pdfPTable)
        {
            var cell1 = new PdfPCell(_phraseFactory.Create(item.ImportCode, defaultFont))
            {
                Colspan = 1,
                HorizontalAlignment = 0,
                NoWrap = false
            };
            _pdfCellExtensions.SetPadding(cell1, 5, 0, 3, 0);
            _pdfCellExtensions.SetBorderWidth(cell1, 0.5f, 0, .5f, 0);
            pdfPTable.AddCell(cell1);

            pdfPTable.AddCell(_phraseFactory.Create(string.Format("{0:C2}", item.PricePerUnit), defaultFont));
            pdfPTable.AddCell(_phraseFactory.Create(item.UnitDescriptions, defaultFont));
            pdfPTable.AddCell(_phraseFactory.Create(item.NumberUnits.ToString(), defaultFont));
            var cell5 = new PdfPCell(_phraseFactory.Create(string.Format("{0:C2}", item.LinePriceInclTax), defaultFont))
            {
                Colspan = 1,
                HorizontalAlignment = 0,
                NoWrap = false
            };
            _pdfCellExtensions.SetPadding(cell5, 0, 0, 3, 0);
            _pdfCellExtensions.SetBorderWidth(cell5, 0f, 0.5f, .5f, 0);
            pdfPTable.AddCell(cell5);
        }

        /// <summary>
        /// Wraps the job's info block in a bordered cell inside a one-column, full-width table. In
        /// the business edition the company logo is added first, so it sits above the info block in
        /// its own row.
        /// </summary>
        private PdfPTable BuildMainTable(Font normalFont, Font boldFont)
        {
            var tableCellWidths = new List<float> { 100 };
            var infoHeaderTable = _pdfTableFactory.Create(1, _pdfCellFactory.CreateDefaultCell2(),
                                                          _rightToLeftText.TextLeftToRight, tableCellWidths);
            infoHeaderTable.WidthPercentage = 100f;
            infoHeaderTable.HeaderRows = 0;
            infoHeaderTable.SpacingAfter = 0;
            var tableCell = new PdfPCell(_infoBlockBuilder.BuildInfoBlockHeader(_job, normalFont, boldFont));
            tableCell.Colspan = 0;
            tableCell.HorizontalAlignment = Element.ALIGN_CENTER;
            _pdfCellExtensions.SetPadding(tableCell, 0, 0, 10, 0);
            _pdfCellExtensions.SetBorderWidth(tableCell, .5f, .5f, .5f, .5f);

            if (_lorlaLiaEnvironment.IsBusinessEditionActive)
            {
                var headerImage = _reportCompanyLogoGenerator.GenerateLogo();
                infoHeaderTable.AddCell(headerImage);
            }

            infoHeaderTable.AddCell(tableCell);

            return infoHeaderTable;
        }

        /// <summary>
        /// Padded blank cell with a thin border, spanning the given number of columns, used to
        /// close the item list.
        /// </summary>
        PdfPCell SpacerCell(int columnSpan)
        {
            var cell = new PdfPCell(_phraseFactory.Create(string.Empty));
            _pdfCellExtensions.SetPadding(cell, 0, 0, 3, 0);
            _pdfCellExtensions.SetBorderWidth(cell, 0f, 0f, .5f, 0);
            cell.Colspan = columnSpan;
            cell.NoWrap = false;
            return cell;
        }

        /// <summary>
        /// Borderless blank cell from the cell factory, spanning the given number of columns, used
        /// for the leading spacer rows.
        /// </summary>
        PdfPCell FooterSpacerCell(int columnSpan)
        {
            var cell = _pdfCellFactory.Create("");
            cell.Colspan = columnSpan;
            cell.Border = 0;
            cell.NoWrap = false;
            return cell;
        }

        /// <summary>
        /// Returns a new cell on each call, so BuildTotalsTable can alter its copy without touching
        /// the one given to other tables. The cell has a thin black top border, 3 points of
        /// vertical padding and centered text.
        /// </summary>
        private PdfPCell DefaultCell1()
        {
            return new PdfPCell
            {
                PaddingBottom = 3,
                HorizontalAlignment = Element.ALIGN_CENTER,
                BorderWidth = 0,
                PaddingTop = 3,
                BorderWidthBottom = 0f,
                BorderWidthTop = 0.5f,
                PaddingLeft = 0,
                PaddingRight = 0,
                BorderColor = new BaseColor(0, 0, 0),
                NoWrap = false
            };
        }

        /// <summary>
        /// Same as DefaultCell1 but with no borders, for the banking and signature blocks that sit
        /// inside framed footer cells.
        /// </summary>
        private PdfPCell DefaultCell3()
        {
            return new PdfPCell
            {
                PaddingBottom = 3,
                HorizontalAlignment = Element.ALIGN_CENTER,
                BorderWidth = 0,
                PaddingTop = 3,
                BorderWidthBottom = 0,
                BorderWidthTop = 0,
                PaddingLeft = 0,
                PaddingRight = 0,
                BorderColor = new BaseColor(0, 0, 0),
                NoWrap = false
            };
        }

        /// <summary>
        /// Builds the quote in a fixed order: fonts, summary, header table, item list, footer, then
        /// terms. The summary is generated once and shared by the item list and the footer totals,
        /// so both show figures from the same results.
        /// </summary>
        protected override void GenerateContents(Document document, PdfWriter writer)
        {
            var arialFonts = _arialFontFactory.Get();
            var normalFont = new Font(arialFonts, 8);
            var headerFont = new Font(arialFonts, 14, Font.BOLD);
            var footerFont = new Font(arialFonts, 8, Font.BOLD);
            var subHeaderFont = new Font(arialFonts, 12, Font.BOLD);
            var subHeaderFontUnderlined = new Font(arialFonts, 12, Font.BOLD);

            IResultsSummary summarizedResults = _resultsSummaryFactory.GenerateSummarizedResults(_processedJobResultsHolder);
            // The 14-point bold font goes in as the info block's bold font.
            document.Add(BuildMainTable(normalFont, headerFont));

            document.Add(DrawPricingList(normalFont, subHeaderFont, summarizedResults));

            // The footer is assigned to the base report's Footer rather than added to the document
            // body. Arguments map by position, so BuildFooter receives the 8-point bold font as
            // its sub-header font and the 8-point normal font for the company name and date.
            Footer = BuildFooterSection(document, writer, footerFont, normalFont, summarizedResults);

            // Terms come last, after the item list, and only when every condition in
            // SetTermsAndConditionsSection holds.
            SetTermsAndConditionsSection(document, subHeaderFontUnderlined, normalFont);
        }

        /// <summary>
        /// Wraps the footer table in a report section whose Height is the table's TotalHeight,
        /// which is known only because BuildFooter sets TotalWidth.
        /// </summary>
        public IReportSection BuildFooterSection(Document document, PdfWriter writer,
                                                Font normalBoldFont, Font footerFont, IResultsSummary summarizedResults)
        {
            var footerGrid = new ReportSection
            {
                Table = BuildFooter(normalBoldFont, footerFont, summarizedResults, document)
            };
            footerGrid.Height = footerGrid.Table == null ? 0 : footerGrid.Table.TotalHeight;
            return footerGrid;
        }

        private void SetTermsAndConditionsSection(IDocListener document, Font headerFont, Font normalFont)
        {
            // Nothing is added unless the business edition is active, quote terms are enabled, and
            // the text is neither null nor empty.
            if (!_lorlaLiaEnvironment.IsBusinessEditionActive || !_settingsTermsAndConditions.EnableQuoteTermsAndConditions ||
                string.IsNullOrEmpty(_settingsTermsAndConditions.QuoteTermsAndConditions))
                return;
            var tsHeader = new Paragraph();
            // The heading is a fixed English string, not taken from Resources like the other
            // labels.
            tsHeader.Add(new Chunk("Terms and Conditions\n", headerFont));
            tsHeader.Alignment = Element.ALIGN_CENTER;
            tsHeader.SpacingBefore = 5f;

            var paragraph = new Paragraph();
            paragraph.Add(new Chunk(_settingsTermsAndConditions.QuoteTermsAndConditions, normalFont));
            document.Add(tsHeader);
            document.Add(paragraph);
        }
    }
}
