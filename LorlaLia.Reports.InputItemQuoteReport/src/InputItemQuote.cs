/*
 * Builds a PDF quote report for a job: a header block, a table of the job's top-level items with
 * merged quantities, a footer with price totals and sign-off areas, and optional terms and
 * conditions. The constructor fixes page size, margins and orientation on the inherited Settings
 * and wires up helpers that share the cell styling extensions. GenerateContents is the entry point
 * and fixes the order: it computes the results summary, adds the header and item tables to the
 * document, assigns the footer section to the base report, then appends terms and conditions.
 * Whether the business edition is active decides whether the logo, bank details, company name and
 * terms appear.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using LorlaLia.Domain.Job.Interfaces;
using LorlaLia.Domain.Optimizer.Interfaces;
using LorlaLia.Domain.SummarizedResults.Interfaces;
using LorlaLia.Infrastructure.Interfaces;
using LorlaLia.InputItems.Interfaces;
using LorlaLia.Report;
using LorlaLia.Report.Interfaces;
using LorlaLia.Report.Interfaces.FontFactories;
using iTextSharp.text;
using iTextSharp.text.pdf;
using LorlaLia.Languages.Properties;
using LorlaLia.Settings.Interfaces;
using LorlaLia.Settings.Interfaces.Entity;

namespace
    LorlaLia.Reports.
        InputItemQuoteReport
{
    /// <summary>
    /// Report subclass whose only overridden step is GenerateContents; all layout state is held in
    /// readonly fields set once in the constructor.
    /// </summary>
    public class InputItemQuote : Report.Report
    {
        /// <summary>
        /// Business-edition switch read in four places: the logo, the bank block, the thank-you
        /// text and the terms and conditions.
        /// </summary>
        private readonly ILorlaLiaEnvironment _lorlaLiaEnvironment;
        private readonly ISettingsTermsAndConditions _termsAndConditionsSettings;
        private readonly InfoBlockBuilder _informationBlockBuilder;
        private readonly IReportCompanyLogoGenerator _reportCompanyLogoGenerator;
        /// <summary>
        /// Job whose top-level items fill the item table and which is passed to the header builder.
        /// </summary>
        private readonly IJob _job;
        private readonly IRightToLeftText _rightToLeftText;
        private readonly IArialFontFactory _arialFontFactory;
        private readonly IPhraseFactory _phraseFactory;
        private readonly IPdfCellFactory _pdfCellFactory;
        private readonly IPdfTableFactory _pdfTableFactory;
        private readonly ISettingsCompany _settingsCompany;
        private readonly IResultsSummaryFactory _resultsSummaryFactory;
        private readonly IProcessedJobResultsHolder _processedJobResultsHolder;
        /// <summary>
        /// The two charge flags here decide whether each tax row in the totals table shows a name
        /// and amount or stays blank.
        /// </summary>
        private readonly ISettingsTax _settingsTax;
        /// <summary>
        /// Shared border and padding helper; it must be assigned before the info block builder is
        /// made, because the builder receives this instance.
        /// </summary>
        private readonly PdfCellExtensions _pdfCellExtensions;

        /// <summary>
        /// Constructor
        /// </summary>
        public InputItemQuote(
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
            IResultsSummaryFactory resultsSummaryFactory,
            IProcessedJobResultsHolder processedJobResultsHolder,
            ISettingsCompany settingsCompany,
            ISettingsUser settingsUser,
            ISettingsTax settingsTax,
            ILorlaLiaEnvironment lorlaLiaEnvironment,
            IReportCompanyLogoGenerator reportCompanyLogoGenerator,
            ISettingsTermsAndConditions settingsTermsAndConditions
            )
            : base(
                pageMarginFactory,
                pageSizeFactory,
                reportSectionHeaderBuilder,
                reportSectionFooterBuilder
                )
        {
            _lorlaLiaEnvironment = lorlaLiaEnvironment;
            _reportCompanyLogoGenerator = reportCompanyLogoGenerator;
            _termsAndConditionsSettings = settingsTermsAndConditions;
            _job = job;
            _rightToLeftText = rightToLeftText;
            _arialFontFactory = arialFontFactory;
            _phraseFactory = phraseFactory;
            _pdfCellFactory = pdfCellFactory;
            _pdfTableFactory = pdfTableFactory;
            _settingsCompany = settingsCompany;
            _settingsTax = settingsTax;
            _resultsSummaryFactory = resultsSummaryFactory;
            _processedJobResultsHolder = processedJobResultsHolder;
            // Page setup goes through the inherited Settings object: A4 size, then margins, then
            // portrait orientation.
            SetPageSizeAs(pageSizeFactory);
            // 40 units on the top, left and right, with a larger 140 at the bottom.
            SetPageMarginAs(40.0f, 140.0f);
            SetOrientationAsPortrait();

            // Each generated quote starts on a fresh page.
            Settings.StartOnNewPage = true;
            _pdfCellExtensions = new PdfCellExtensions(rightToLeftText);
            // Receives `this` along with the same table, cell and phrase factories, so the header
            // block matches this report's styling.
            _informationBlockBuilder = new InfoBlockBuilder(
                _pdfTableFactory,
                rightToLeftText,
                _pdfCellFactory,
                phraseFactory,
                settingsCompany,
                settingsUser,
                _pdfCellExtensions,
                this);
        }

        private void SetOrientationAsPortrait()
        {
            Settings.Orientation = PageOrientation.Portrait;
        }

        /// <summary>
        /// The first argument sets top, left and right; the second sets only the bottom margin.
        /// </summary>
        private void SetPageMarginAs(float marginToUse, float footerMargin)
        {
            Settings.Margin.Bottom = footerMargin;
            Settings.Margin.Top = marginToUse;
            Settings.Margin.Left = marginToUse;
            Settings.Margin.Right = marginToUse;
        }

        private void SetPageSizeAs(IPageSizeFactory pageSizeFactory)
        {
            Settings.PageSize = pageSizeFactory.CreateA4();
        }

        /// <summary>
        /// Lays out the footer as a three-column table with relative widths 35/30/35. The first row
        /// holds the bank block, the date/name/signature block and the totals table. The second row
        /// holds a two-column message cell and a one-column date cell. BuildFooterSection passes
        /// the 8-point bold font as footerFont, which goes to the three sub-blocks, and the 8-point
        /// regular font as innerTableCellFont, which goes to the message and date cells.
        /// </summary>
        private PdfPTable BuildFooterTable(
            Font footerFont,
            Font innerTableCellFont,
            IResultsSummary summarizedResults,
            iTextSharp.text.Document document)
        {
            PdfPTable innerTableGrandTotal = BuildInnerTableGrandTotal(footerFont, summarizedResults);
            PdfPTable infoBlock = BuildInfoBlock(footerFont);
            PdfPTable orderAndSignOffBlock = BuildOrderAndSignOffBlock(footerFont);
            float[] innerTableColumnWidths = { 35, 30, 35 };
            PdfPTable footerTable = _pdfTableFactory.Create(3,
                CreateEmptyPdfPCell(),
                _rightToLeftText.TextLeftToRight,
                innerTableColumnWidths);

            // A fixed total width equal to the page width minus the left and right margins lets
            // the rows be laid out before the table is written. BuildFooterSection then reads
            // TotalHeight from it.
            footerTable.TotalWidth = document.PageSize.Width - document.LeftMargin - document.RightMargin;

            // With the business edition active, the company name is printed. Otherwise the stock
            // resource text is used.
            string thankYouMessage = _lorlaLiaEnvironment.IsBusinessEditionActive
                                         ? _settingsCompany.CompanyName
                                         : Resources.GeneratedUsingLorlaLia;

            // Spans the first two footer columns, so together with the one-column date cell it
            // fills the second row exactly.
            PdfPCell thankYouCell = new PdfPCell(new Phrase(thankYouMessage, innerTableCellFont))
            {
                Colspan = (2)
            };
            _pdfCellExtensions.SetBorderWidth(thankYouCell, 0.5f, 0f, 0f, 0.5f);
            _pdfCellExtensions.SetPadding(thankYouCell, 10, 0, 3, 3);
            thankYouCell.HorizontalAlignment = Element.ALIGN_CENTER;

            // Date of generation, not of the job, formatted in the current culture's short date
            // pattern.
            PdfPCell dateRunCell = new PdfPCell(new Phrase(
                System.DateTime.Now.ToShortDateString(),
                innerTableCellFont))
            {
                Colspan = (1),
                HorizontalAlignment = Element.ALIGN_RIGHT
            };
            _pdfCellExtensions.SetBorderWidth(dateRunCell, 0, 0.5f, 0f, 0.5f);
            _pdfCellExtensions.SetPadding(dateRunCell, 0, 5, 3, 0);

            PdfPCell orderAndSignOffBlockCell = new PdfPCell(orderAndSignOffBlock);
            _pdfCellExtensions.SetBorderWidth(orderAndSignOffBlockCell, 0.5f, 0.5f, 0.5f, 0.5f);
            _pdfCellExtensions.SetPadding(orderAndSignOffBlockCell, 5, 5, 5, 5);

            PdfPCell infoBlockCell = new PdfPCell(infoBlock);
            _pdfCellExtensions.SetBorderWidth(infoBlockCell, 0f, 0f, 0.5f, 0.5f);
            _pdfCellExtensions.SetPadding(infoBlockCell, 5, 5, 5, 5);

            PdfPCell grandTotalHolderCell = new PdfPCell(innerTableGrandTotal);

            // Cells fill row by row. These three occupy the first row, and the spanning message
            // cell plus the date cell make the second.
            footerTable.AddCell(orderAndSignOffBlockCell);
            footerTable.AddCell(infoBlockCell);
            footerTable.AddCell(grandTotalHolderCell);
            footerTable.AddCell(thankYouCell);
            footerTable.AddCell(dateRunCell);

            return footerTable;
        }

        /// <summary>
        /// One-column block of eight rows with no borders. Empty rows alternate with the Date, Name
        /// and Signature labels, leaving space for handwriting. Three empty rows come before the
        /// signature label. Each label is joined to an entry from the string table.
        /// </summary>
        private PdfPTable BuildInfoBlock(Font innerTableCellFont)
        {
            float[] innerTableColumnWidths = { 100 };
            PdfPTable innerTableGrandTotal = _pdfTableFactory.Create(1,
                CreateDefaultCell4(),
                _rightToLeftText.TextLeftToRight,
                innerTableColumnWidths);
            innerTableGrandTotal.DefaultCell.HorizontalAlignment = Element.ALIGN_LEFT;

            innerTableGrandTotal.AddCell(new Phrase(string.Empty, innerTableCellFont));
            innerTableGrandTotal.AddCell(new Phrase(Resources.Date + Annotations.StringTable.ReadString(11), innerTableCellFont));
            innerTableGrandTotal.AddCell(new Phrase(string.Empty, innerTableCellFont));
            innerTableGrandTotal.AddCell(new Phrase(Resources.Name + Annotations.StringTable.ReadString(64), innerTableCellFont));
            innerTableGrandTotal.AddCell(new Phrase(string.Empty, innerTableCellFont));
            innerTableGrandTotal.AddCell(new Phrase(string.Empty, innerTableCellFont));
            innerTableGrandTotal.AddCell(new Phrase(string.Empty, innerTableCellFont));
            innerTableGrandTotal.AddCell(new Phrase(Resources.Signature + Annotations.StringTable.ReadString(115), innerTableCellFont));
            return innerTableGrandTotal;
        }



        /// <summary>
        /// One-column bank-details block. With the business edition active it holds six rows:
        /// holder, account number, bank, branch, branch code and swift code. Otherwise it is
        /// returned with no rows at all.
        /// </summary>
        private PdfPTable BuildOrderAndSignOffBlock(Font innerTableCellFont)
        {
            float[] innerTableColumnWidths = { 100 };
            PdfPTable innerTableGrandTotal = _pdfTableFactory.Create(1,
                CreateDefaultCell4(),
                _rightToLeftText.TextLeftToRight,
                innerTableColumnWidths);
            innerTableGrandTotal.DefaultCell.HorizontalAlignment = Element.ALIGN_LEFT;

            if (_lorlaLiaEnvironment.IsBusinessEditionActive)
            {
                innerTableGrandTotal.AddCell(
                    new Phrase(_settingsCompany.CompanyBankAccountHolder, innerTableCellFont));
                innerTableGrandTotal.AddCell(
                    new Phrase(_settingsCompany.CompanyBankAccountNumber, innerTableCellFont));
                innerTableGrandTotal.AddCell(
                    new Phrase(_settingsCompany.CompanyBankName, innerTableCellFont));
                innerTableGrandTotal.AddCell(
                    new Phrase(_settingsCompany.CompanyBankBranch, innerTableCellFont));
                innerTableGrandTotal.AddCell(
                    new Phrase(_settingsCompany.CompanyBankBranchCode, innerTableCellFont));
                innerTableGrandTotal.AddCell(
                    new Phrase(_settingsCompany.CompanyBankSwiftCode, innerTableCellFont));
            }
            return innerTableGrandTotal;
        }

        /// <summary>
        /// Two-column totals table with four rows in this order: subtotal, tax 1, tax 2 and grand
        /// total. Prices come from SummaryPricing of the summary passed in. The tax rows are always
        /// added, so the table keeps four rows even when a tax is off. Only their text and padding
        /// change.
        /// </summary>
        private PdfPTable BuildInnerTableGrandTotal(
            Font innerTableCellFont,
            IResultsSummary summarizedResults)
        {
            float[] innerTableColumnWidths = { 50, 50 };
            // The default cell keeps the top border from CreateEmptyPdfPCell but has its left
            // border width cleared.
            PdfPCell cellDefaultCell = CreateEmptyPdfPCell();
            cellDefaultCell.BorderWidthLeft = 0;
            PdfPTable innerTableGrandTotal = _pdfTableFactory.Create(2,
                cellDefaultCell,
                _rightToLeftText.TextLeftToRight,
                innerTableColumnWidths);
            innerTableGrandTotal.HeaderRows = 2;

            PdfPCell grandTotalHolderCell = new PdfPCell(new Phrase(
                                                         Resources.GrandTotal + Annotations.StringTable.ReadString(160),
                                                         innerTableCellFont));
            _pdfCellExtensions.SetBorderWidth(grandTotalHolderCell, 0, 0, 0, 0);
            _pdfCellExtensions.SetPadding(grandTotalHolderCell, 3, 0, 10, 3);
            grandTotalHolderCell.HorizontalAlignment = Element.ALIGN_LEFT;

            // The "0.00" format always prints a digit before the decimal point, so
            // 0.5 shows as "0.50" and zero shows as "0.00".
            PdfPCell grandTotalCell = new PdfPCell(new Phrase(
                                            summarizedResults.SummaryPricing.TotalPriceInclTaxes.ToString("0.00"),
                                            innerTableCellFont));
            _pdfCellExtensions.SetPadding(grandTotalCell, 0, 0, 10, 3);
            _pdfCellExtensions.SetBorderWidth(grandTotalCell, 0, 0, 0, 0);
            grandTotalCell.HorizontalAlignment = Element.ALIGN_LEFT;

            PdfPCell subTotalHolderCell = new PdfPCell(new Phrase(
                Resources.SubTotal + Annotations.StringTable.ReadString(160),
                innerTableCellFont));
            _pdfCellExtensions.SetBorderWidth(subTotalHolderCell, 0f, 0f, 0f, 0.5f);
            _pdfCellExtensions.SetPadding(subTotalHolderCell, 3, 0, 10, 3);

            // Amount excluding taxes. With "0.00", 1234.5 prints as "1234.50", with no thousands
            // separator and the current culture's decimal mark.
            PdfPCell subTotalCell = new PdfPCell(new Phrase(
                                        summarizedResults.SummaryPricing.TotalPriceExclTaxes.ToString("0.00"),
                                        innerTableCellFont))
            {
                Border = 0,
                HorizontalAlignment = Element.ALIGN_LEFT
            };
            _pdfCellExtensions.SetPadding(subTotalCell, 0, 0, 10, 3);
            _pdfCellExtensions.SetBorderWidth(subTotalCell, 0f, 0f, 0f, 0.5f);

            innerTableGrandTotal.AddCell(subTotalHolderCell);
            innerTableGrandTotal.AddCell(subTotalCell);

            // When tax charging is off, the amount cell holds a single space and its right padding
            // drops from 10 to 0. The name cell also loses its left padding, so the row collapses
            // to the minimum height.
            string tax1Value = _settingsTax.TaxChargeApply ? summarizedResults.SummaryPricing.TotalTax1Amount.ToString("0.00") : " ";
            PdfPCell tax1Cell = new PdfPCell(new Phrase(tax1Value, innerTableCellFont));

            // These paddings are computed once and reused. The right value goes to both tax 1
            // cells; the left value goes only to the name cell.
            int tax1CellPaddingRight = (_settingsTax.TaxChargeApply ? 10 : 0);
            int tax1CellPaddingLeft = (_settingsTax.TaxChargeApply ? 3 : 0);
            _pdfCellExtensions.SetPadding(tax1Cell, 0, 0, tax1CellPaddingRight, 3);
            _pdfCellExtensions.SetBorderWidth(tax1Cell, 0f, 0f, 0f, 0.5f);

            string tax1Name = _settingsTax.TaxChargeApply ? _settingsTax.Tax1Name : " ";
            PdfPCell tax1NameCell = new PdfPCell(new Phrase(
                tax1Name + Annotations.StringTable.ReadString(160),
                innerTableCellFont));
            _pdfCellExtensions.SetBorderWidth(tax1NameCell, 0f, 0f, 0f, 0.5f);
            _pdfCellExtensions.SetPadding(
                tax1NameCell, tax1CellPaddingLeft, 0, tax1CellPaddingRight, 3);

            innerTableGrandTotal.AddCell(tax1NameCell);
            innerTableGrandTotal.AddCell(tax1Cell);

            // The second tax row follows the same pattern under its own flag. A disabled second
            // tax shows an empty amount and a single-space name.
            string tax2Value = _settingsTax.TaxSecondChargeApply ? summarizedResults.SummaryPricing.TotalTax2Amount.ToString("0.00") : "";
            PdfPCell tax2Cell = new PdfPCell(new Phrase(tax2Value, innerTableCellFont));
            int tax2CellPaddingRight = (_settingsTax.TaxSecondChargeApply ? 10 : 0);
            int tax2CellPaddingLeft = (_settingsTax.TaxSecondChargeApply ? 3 : 0);
            _pdfCellExtensions.SetPadding(tax2Cell, 0, 0, tax2CellPaddingRight, 3);
            _pdfCellExtensions.SetBorderWidth(tax2Cell, 0f, 0f, 0f, 0.5f);

            string tax2Name = _settingsTax.TaxSecondChargeApply ? _settingsTax.Tax2Name : " ";
            PdfPCell tax2NameCell = new PdfPCell(new Phrase(
                tax2Name + Annotations.StringTable.ReadString(160),
                innerTableCellFont));
            _pdfCellExtensions.SetBorderWidth(tax2NameCell, 0f, 0f, 0f, 0.5f);
            _pdfCellExtensions.SetPadding(
                tax2NameCell,
                tax2CellPaddingLeft,
                0,
                tax2CellPaddingRight,
                3);

            innerTableGrandTotal.AddCell(tax2NameCell);
            innerTableGrandTotal.AddCell(tax2Cell);

            // Grand total, including taxes, goes last, below both tax rows.
            innerTableGrandTotal.AddCell(grandTotalHolderCell);
            innerTableGrandTotal.AddCell(grandTotalCell);

            return innerTableGrandTotal;
        }

        /// <summary>
        /// Builds the item table: a Name column and a Units column with relative widths 90/10 at
        /// full page width. Four borderless spacer rows come first, each one cell spanning both
        /// columns. Then the header row, then one row per distinct item, then an empty closing
        /// cell.
        /// </summary>
        private PdfPTable BuildInnerTableCutOutList(
            Font innerTableCellFont,
            Font headerFont)
        {
            float[] innerTableColumnWidths = { 90, 10 };
            PdfPCell cell = CreateBlankSpacerCell(2);
            PdfPTable innerTableCutoutList = _pdfTableFactory.Create(
                                                            2,
                                                            CreateEmptyPdfPCell(),
                                                            _rightToLeftText.TextLeftToRight,
                                                            innerTableColumnWidths);
            innerTableCutoutList.WidthPercentage = 100;
            innerTableCutoutList.HeaderRows = 2;
            innerTableCutoutList.DefaultCell.HorizontalAlignment = Element.ALIGN_LEFT;

            innerTableCutoutList.AddCell(cell);
            innerTableCutoutList.AddCell(cell);
            innerTableCutoutList.AddCell(cell);
            innerTableCutoutList.AddCell(cell);

            // These header and footer row counts replace the value of 2 set above. They are in
            // place before the header cells and item rows are added.
            innerTableCutoutList.HeaderRows = 1;
            innerTableCutoutList.FooterRows = 1;

            // The font passed here is the 12-point bold sub-header font from GenerateContents, so
            // the column titles are larger than the item rows.
            insertCellsPartsHeaderAndFooter(headerFont, innerTableCutoutList);
            // Items are merged on the type identifier joined to the name. Two top-level items with
            // the same type and name become one row with their quantities summed.
            var itemsOptimized = _job.Items.GetHighestLevelItems();
            var uniqueItemCollection = new Dictionary<string, IDisplayItem>();

            foreach (IDisplayItem t in itemsOptimized)
            {
                IDisplayItem itemToAdd = t;
                var thisInputItemTypeIdentifier = itemToAdd.InputItemTypeIdentifier + itemToAdd.Name;

                // On a duplicate, the entry is replaced by a copy of the current item carrying the
                // combined quantity. For example, A with quantity 2 and then A with quantity 3
                // leave a copy of the second A with quantity 5. The copy keeps the job's own items
                // unchanged.
                if (uniqueItemCollection.ContainsKey(thisInputItemTypeIdentifier))
                {
                    IDisplayItem updateItem = itemToAdd.Copy();
                    updateItem.Quantity +=
                        uniqueItemCollection.First(f => f.Key == thisInputItemTypeIdentifier).Value.Quantity;
                    // Removing the key and adding it back re-inserts the entry, so row order
                    // follows the dictionary's enumeration rather than being tied to where an item
                    // first appeared.
                    uniqueItemCollection.Remove(thisInputItemTypeIdentifier);
                    uniqueItemCollection.Add(thisInputItemTypeIdentifier, updateItem);
                    continue;
                }

                uniqueItemCollection.Add(thisInputItemTypeIdentifier, itemToAdd);
            }

            foreach (IDisplayItem showItem in uniqueItemCollection.Values)
            {
                insertCellsParts(showItem, innerTableCellFont, innerTableCutoutList);
            }

            // Empty closing cell placed after the last item row.
            PdfPCell cell3 = SpaceHolder(9);
            innerTableCutoutList.AddCell(cell3);

            return innerTableCutoutList;
        }

        /// <summary>
        /// Adds the column title row, Name and Units. Each cell spans one column and wraps, with
        /// the same padding and border pattern as the item rows in insertCellsParts, so titles and
        /// values line up.
        /// </summary>
        private void insertCellsPartsHeaderAndFooter(
            Font innerTableCellFont,
            PdfPTable itemsInnerTable)
        {
            PdfPCell cellInsertCellsPartsHeaderAndFooter1 = new PdfPCell(
                                            _phraseFactory.Create(Resources.Name, innerTableCellFont));
            cellInsertCellsPartsHeaderAndFooter1.Colspan = 1;
            cellInsertCellsPartsHeaderAndFooter1.HorizontalAlignment = Element.ALIGN_LEFT;
            cellInsertCellsPartsHeaderAndFooter1.NoWrap = false;
            _pdfCellExtensions.SetPadding(cellInsertCellsPartsHeaderAndFooter1, 5, 0, 3, 3);
            _pdfCellExtensions.SetBorderWidth(cellInsertCellsPartsHeaderAndFooter1, 0.5f, 0, 0.5f, 0f);
            itemsInnerTable.AddCell(cellInsertCellsPartsHeaderAndFooter1);
            var cellInsertCellsPartsHeaderAndFooter2 = new PdfPCell(
                _phraseFactory.Create(Resources.Units, innerTableCellFont))
            {
                Colspan = 1,
                HorizontalAlignment = Element.ALIGN_LEFT,
                NoWrap = false
            };
            _pdfCellExtensions.SetPadding(cellInsertCellsPartsHeaderAndFooter2, 0, 0, 3, 3);
            _pdfCellExtensions.SetBorderWidth(cellInsertCellsPartsHeaderAndFooter2, 0, 0.5f, 0.5f, 0f);
            itemsInnerTable.AddCell(cellInsertCellsPartsHeaderAndFooter2);
        }

        /// <summary>
        /// Adds one row for a merged item: its name, and its quantity turned into text with the
        /// current culture's default number format.
        /// </summary>
        private void insertCellsParts(
            IDisplayItem item,
            Font innerTableCellFont,
            PdfPTable itemsInnerTable)
        {
            var cellInsertCellsPartsHeaderAndFooter1 = new PdfPCell(
                _phraseFactory.Create(item.Name, innerTableCellFont))
            {
                Colspan = 1,
                HorizontalAlignment = Element.ALIGN_LEFT,
                NoWrap = false
            };
            _pdfCellExtensions.SetPadding(cellInsertCellsPartsHeaderAndFooter1, 5, 0, 3, 3);
            _pdfCellExtensions.SetBorderWidth(cellInsertCellsPartsHeaderAndFooter1, 0.5f, 0, 0.5f, 0f);
            itemsInnerTable.AddCell(cellInsertCellsPartsHeaderAndFooter1);

            var cellInsertCellsPartsHeaderAndFooter2 = new PdfPCell(
                _phraseFactory.Create(item.Quantity.ToString(), innerTableCellFont))
            {
                Colspan = 1,
                HorizontalAlignment = Element.ALIGN_LEFT,
                NoWrap = false
            };
            _pdfCellExtensions.SetPadding(cellInsertCellsPartsHeaderAndFooter2, 0, 0, 3, 3);
            _pdfCellExtensions.SetBorderWidth(cellInsertCellsPartsHeaderAndFooter2, 0, 0.5f, 0.5f, 0f);
            itemsInnerTable.AddCell(cellInsertCellsPartsHeaderAndFooter2);
        }

        /// <summary>
        /// Wraps the header from the info block builder in a one-column, full-width table with no
        /// spacing after it. With the business edition active, the company logo is added first, so
        /// it sits in the row above the header block.
        /// </summary>
        private PdfPTable BuildInfoBlockHeader(
            IJob job,
            Font cellFont,
            Font tableHeaderFont)
        {
            var headerInnerTableColumns = new List<float> { 100 };
            PdfPTable headerInnerTable = _pdfTableFactory.Create(1,
                _pdfCellFactory.CreateDefaultCell2(),
                _rightToLeftText.TextLeftToRight,
                headerInnerTableColumns);
            headerInnerTable.WidthPercentage = 100;
            headerInnerTable.HeaderRows = 0;
            headerInnerTable.SpacingAfter = 0;
            PdfPCell cell = new PdfPCell(_informationBlockBuilder.BuildInfoBlockHeader(
                job,
                cellFont,
                tableHeaderFont))
            {
                Colspan = 0,
                HorizontalAlignment = Element.ALIGN_CENTER
            };
            _pdfCellExtensions.SetPadding(cell, 0, 0, 10, 0);
            _pdfCellExtensions.SetBorderWidth(cell, 0.5f, 0.5f, 0.5f, 0.5f);

            if (_lorlaLiaEnvironment.IsBusinessEditionActive)
                headerInnerTable.AddCell(_reportCompanyLogoGenerator.GenerateLogo());
            headerInnerTable.AddCell(cell);
            return headerInnerTable;
        }

        /// <summary>
        /// Empty cell that wraps and spans the given number of columns. The only call uses it to
        /// close the item table.
        /// </summary>
        private PdfPCell SpaceHolder(int colNumber)
        {
            var cell = new PdfPCell(_phraseFactory.Create(string.Empty));

            _pdfCellExtensions.SetPadding(cell, 0, 0, 3, 0);
            _pdfCellExtensions.SetBorderWidth(cell, 0f, 0f, 0.5f, 0f);
            cell.Colspan = colNumber;
            cell.NoWrap = false;
            return cell;
        }

        /// <summary>
        /// Borderless empty cell from the cell factory, spanning the given number of columns. Used
        /// for the spacer rows at the top of the item table.
        /// </summary>
        private PdfPCell CreateBlankSpacerCell(int colNumber)
        {
            var cell = _pdfCellFactory.Create("");
            cell.Colspan = colNumber;
            cell.Border = 0;
            cell.NoWrap = false;
            return cell;
        }

        /// <summary>
        /// Template cell whose only visible border is a 0.5-wide black top line. It has 3 units of
        /// vertical padding and no horizontal padding. BorderWidth = 0 is assigned first because it
        /// resets every side. The later BorderWidthTop then overrides just the top, and swapping
        /// the two lines would remove the top line.
        /// </summary>
        private PdfPCell CreateEmptyPdfPCell()
        {
            var cell = new PdfPCell
                           {
                               PaddingBottom = 3,
                               HorizontalAlignment = Element.ALIGN_CENTER,
                               BorderWidth = 0F,
                               PaddingTop = 3,
                               BorderWidthBottom = 0F,
                               BorderWidthTop = .5F,
                               PaddingLeft = 0F,
                               PaddingRight = 0F,
                               BorderColor = new BaseColor(0, 0, 0),
                               NoWrap = false
                           };
            return cell;
        }

        /// <summary>
        /// Same template as CreateEmptyPdfPCell but with every border at zero. The info and bank
        /// blocks use it so their rows have no rules between them.
        /// </summary>
        private PdfPCell CreateDefaultCell4()
        {
            var cell1 = new PdfPCell
                            {
                                PaddingBottom = 3,
                                HorizontalAlignment = Element.ALIGN_CENTER,
                                BorderWidth = 0F,
                                PaddingTop = 3,
                                BorderWidthBottom = 0F,
                                BorderWidthTop = 0F,
                                PaddingLeft = 0f,
                                PaddingRight = 0,
                                BorderColor = new BaseColor(0, 0, 0),
                                NoWrap = false
                            };
            return cell1;
        }

        /// <summary>
        /// Generate the contents of the quote
        /// </summary>
        protected override void GenerateContents(
            Document document,
            PdfWriter writer)
        {
            // Cell and footer text are 8 points, the header block title is 14-point bold, and the
            // sub-header and terms heading are 12-point bold.
            var baseFont = _arialFontFactory.Get();

            var innerTableCellFont = new Font(baseFont, 8);
            var headerFont = new Font(baseFont, 14, Font.BOLD);
            var normalBoldFont = new Font(baseFont, 8, Font.BOLD);
            var subHeaderFont = new Font(baseFont, 12, Font.BOLD);
            var tableHeaderFont = new Font(baseFont, 12, Font.BOLD);
            // The summary is computed once, before any content is added, and only the footer's
            // totals table reads it.
            IResultsSummary summarizedResults = _resultsSummaryFactory.GenerateSummarizedResults(_processedJobResultsHolder);

            //base table
            document.Add(BuildInfoBlockHeader(_job, innerTableCellFont, headerFont));

            document.Add(BuildInnerTableCutOutList(innerTableCellFont, subHeaderFont));

            // The footer is handed to the base report as a section, not added to the document
            // flow. The base report decides where it is drawn.
            base.Footer = BuildFooterSection(document,
                writer,
                normalBoldFont,
                innerTableCellFont,
                summarizedResults);

            // Terms and conditions are added last, so they follow the item table in the body.
            AddTermsAndConditionsInOwnTable(
                document,
                tableHeaderFont,
                innerTableCellFont);
        }

        /// <summary>
        /// Builds the footer table and records its measured height. A null table gives a height of
        /// 0. The height is only valid because BuildFooterTable sets the table's total width first.
        /// </summary>
        public IReportSection BuildFooterSection(
            Document document,
            PdfWriter writer,
            Font normalBoldFont,
            Font footerFont,
            IResultsSummary summarizedResults)
        {
            var result = new ReportSection();
            result.Table = BuildFooterTable(
                normalBoldFont,
                footerFont,
                summarizedResults,
                document);
            result.Height = result.Table == null ? 0 : result.Table.TotalHeight;
            return result;
        }

        private void AddTermsAndConditionsInOwnTable(
            IDocListener document,
            Font headerFont,
            Font font)
        {
            // Nothing is added unless all three hold: the business edition is active, quote terms
            // are enabled, and the terms text is neither null nor empty.
            if (_lorlaLiaEnvironment.IsBusinessEditionActive == false ||
               _termsAndConditionsSettings.EnableQuoteTermsAndConditions == false ||
                string.IsNullOrEmpty(_termsAndConditionsSettings.QuoteTermsAndConditions))
            {
                return;
            }

            Paragraph headerTextComment = new Paragraph();
            // The newlines around the heading put a blank line between it and the item table and
            // start the terms body on its own line.
            headerTextComment.Add(new Chunk("\nTerms & Conditions:\n", headerFont));
            headerTextComment.Alignment = Element.ALIGN_CENTER;
            headerTextComment.SpacingBefore = 5;
            Paragraph bodyTextComment = new Paragraph();

            bodyTextComment.Add(
                new Chunk(_termsAndConditionsSettings.QuoteTermsAndConditions, font));

            document.Add(headerTextComment);
            document.Add(bodyTextComment);
        }
    }
}
