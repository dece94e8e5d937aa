/*
 * Builds a PDF of panel labels from the processed job results, one label table per panel on every
 * copy of every unique optimized sheet. The constructor keeps the dependencies and sets up the
 * page: A4, landscape, 175-unit margins on the left, right and top, a 35-unit bottom margin, no
 * header on the first page and no footer. GenerateContents makes the fonts and counts every label,
 * then walks sheets, copies and panels. For each panel it calls CreateTable, which builds a
 * borderless four-column grid one cell at a time through AddLabelCell. Edge codes come from
 * GetEdgingMaterialCode, and most text is shortened by FitTextToCell. The job, company settings
 * and results holder are read while the labels are written, not when the report is constructed.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using LorlaLia.Domain.Job.Interfaces;
using LorlaLia.Domain.Optimizer.Interfaces;
using LorlaLia.Infrastructure.Interfaces;
using LorlaLia.Infrastructure.OptimizationRenderSettings;
using LorlaLia.Infrastructure.OptimizationRenderSettings.Interfaces;
using LorlaLia.Languages;
using LorlaLia.Measurements.Interfaces;
using LorlaLia.Optimize.Interfaces;
using LorlaLia.Report;
using LorlaLia.Report.Interfaces;
using LorlaLia.Report.Interfaces.FontFactories;
using LorlaLia.Settings.Interfaces;
using iTextSharp.text;
using iTextSharp.text.pdf;

namespace LorlaLia.Reports.LabelSimplifiedReport
{
    public class LabelSimplified : LorlaLia.Report.Report
    {
        /// <summary>
        /// These are set once in the constructor. The job and the results holder are read again for
        /// every label, so their contents when GenerateContents runs decide what is printed.
        /// </summary>
        readonly IJob _job;
        readonly IPageSizeFactory _pageSizeFactory;
        readonly IRightToLeftText _rightToLeftText;
        readonly IArialFontFactory _arialFontFactory;
        readonly IPhraseFactory _phraseFactory;
        readonly IPdfCellFactory _pdfCellFactory;
        readonly IPdfTableFactory _pdfTableFactory;
        readonly IProcessedJobResultsHolder _processedJobResultsHolder;
        readonly IConvertMeasurementToText _convertMeasurementToText;
        readonly ILorlaLiaEnvironment _lorlaLiaEnvironment;
        readonly ISettingsCompany _settingsCompany;
        readonly INoDataTableBuilder _noDataTableBuilder;
        readonly IThreeOfNineFontFactory _threeOfNineFontFactory;

    public LabelSimplified(IJob job
        , IPageSizeFactory pageSizeFactory
        , IPageMarginFactory pageMarginFactory
        , IReportSectionHeaderBuilder reportSectionHeaderBuilder
        , IReportSectionFooterBuilder reportSectionFooterBuilder
        , IRightToLeftText rightToLeftText
        , IArialFontFactory arialFontFactory
        , IPhraseFactory phraseFactory
        , IPdfTableFactory pdfTableFactory
        , IProcessedJobResultsHolder processedJobResultsHolder
        , OptimizationRenderSettingsGeneralFactory optimizationRenderSettingsGeneralFactory
        , IConvertMeasurementToText convertMeasurementToText
        , ISettingsCompany settingsCompany
        , ILorlaLiaEnvironment lorlaLiaEnvironment
        , INoDataTableBuilder noDataTableBuilder
        , IThreeOfNineFontFactory threeOfNineFontFactory
        , IPdfCellFactory pfCellFactory)
            : base(pageMarginFactory, pageSizeFactory, reportSectionHeaderBuilder, reportSectionFooterBuilder)
        {
            _pdfCellFactory = pfCellFactory;
            _threeOfNineFontFactory = threeOfNineFontFactory;
            _noDataTableBuilder = noDataTableBuilder;
            _job = job;
            _pageSizeFactory = pageSizeFactory;
            _rightToLeftText = rightToLeftText;
            _arialFontFactory = arialFontFactory;
            _phraseFactory = phraseFactory;
            _pdfTableFactory = pdfTableFactory;
            _processedJobResultsHolder = processedJobResultsHolder;
            _convertMeasurementToText = convertMeasurementToText;
            _settingsCompany = settingsCompany;
            _lorlaLiaEnvironment = lorlaLiaEnvironment;
            // SetPageSize reads _pageSizeFactory, so it has to run after that field is assigned
            // above; run earlier, it would find the field still null.
            SetPageSize();
            // The first value is used for the left, right and top margins, and the second only for
            // the bottom margin.
            SetPageMarginBorders(175,35);
            SetPageOrientation();
            Settings.ShowHeaderOnFirstPage = false;
            Settings.ShowFooter = false;

            var optimizationRenderSettingsGeneral = optimizationRenderSettingsGeneralFactory.CreatePrintSettings();
        }

        private void SetPageOrientation()
        {
            Settings.Orientation = PageOrientation.Landscape;
        }

        private void SetPageMarginBorders(float pageBorder, float bottom)
        {
            Settings.Margin.Bottom = bottom;
            Settings.Margin.Left = pageBorder;
            Settings.Margin.Right = pageBorder;
            Settings.Margin.Top = pageBorder;
        }

        private void SetPageSize()
        {
            Settings.PageSize = _pageSizeFactory.CreateA4();
        }

        /// <summary>
        /// Looks up an edging material by matching its UID against the given value and takes the
        /// first match.
        /// </summary>
        private string GetEdgingMaterialCode(string edgingName)
        {
            var edgingMaterialCode = "";
            if (_processedJobResultsHolder.UsedMaterials.UsedEdgingMaterials.Any())
            {
                var edgingMaterial = _processedJobResultsHolder.UsedMaterials.UsedEdgingMaterials.FirstOrDefault(x => x.UID == edgingName);
                // An import code on the edging material is preferred over its short name. An
                // unknown UID, or no edging materials at all, gives an empty string, so that side
                // prints with nothing after the colon.
                edgingMaterialCode = edgingMaterial != null ? !String.IsNullOrEmpty(edgingMaterial.ImportCode) ? edgingMaterial.ImportCode : edgingMaterial.ShortName : "";
            }
            return edgingMaterialCode;
        }

        /// <summary>
        /// The text is passed by ref, so TrimTextToFit may also change the caller's variable.
        /// Widths are always measured with the Arial base font at the given size, so that size
        /// should match the font the cell is drawn in: 12 for the table font and 16 for the header
        /// font.
        /// </summary>
        private string FitTextToCell(ref string currentTextValue, float cellWidth, float fontSize)
        {
            return TrimTextToFit(ref currentTextValue, _arialFontFactory.Get(), fontSize, cellWidth, false);
        }

        private PdfPTable CreateTable(iTextSharp.text.Font headerFont, 
            iTextSharp.text.Font tableFont, 
            iTextSharp.text.Font materialFont,
            IOptimizedPanel panel,
            int sheetNumber, 
            int sheetCount, 
            int panelNumber, 
            int panelCount, 
            iTextSharp.text.Font barcodeFont)
        {
            // Every column is a quarter of the full page width, not of the width left inside the
            // margins. For example, on a page 840 units wide a column is 210, so a two-column cell
            // allows 210 * 2 - 4 = 416 units of text.
            var numColumns = 4;
            var columnWidth = Settings.PageSize.Size.Width / numColumns;
            // The four relative widths of 1f make the columns equal. Rows are filled by colspan:
            // each group of cells below adds up to exactly 4 columns, which keeps every row
            // complete.
            var table = _pdfTableFactory.Create(
                numColumns,
                _pdfCellFactory.CreateDefaultCell(),
                _rightToLeftText.TextLeftToRight,
                new List<float>
                {
                    1f,
                    1f,
                    1f,
                    1f
                });

            table.WidthPercentage = 100f;
            table.HorizontalAlignment = Element.ALIGN_CENTER;
            table.SpacingBefore = 0f;
            table.DefaultCell.UseAscender = true;

            // Two empty full-width rows in the 16 pt font push the label content down from the
            // top.
            AddLabelCell("", headerFont, 4, table, Element.ALIGN_CENTER);
            AddLabelCell("", headerFont, 4, table, Element.ALIGN_CENTER);

            // An empty company name is replaced by a single space, so the cell still has text and
            // the row is still drawn.
            var companyLabelValue = String.IsNullOrEmpty(_settingsCompany.CompanyName) ? " " : _settingsCompany.CompanyName;
            AddLabelCell(companyLabelValue, materialFont, numColumns, table, Element.ALIGN_CENTER);

            // The length and width share one row and use the 12 pt bold table font, so they are
            // trimmed at size 12.
            var lengthLabelValue = Headers.Length + Headers.Colon + " " + _convertMeasurementToText.ConvertBaseMeasureToString(panel.LinkedOptimizationInputPiece.Length);
            AddLabelCell(FitTextToCell(ref lengthLabelValue, columnWidth * 2 - 4, 12), tableFont, 2, table, Element.ALIGN_LEFT);

            var widthLabelValue = Headers.Width + Headers.Colon + " " + _convertMeasurementToText.ConvertBaseMeasureToString(panel.LinkedOptimizationInputPiece.Width);
            AddLabelCell(FitTextToCell(ref widthLabelValue, columnWidth * 2 - 4, 12), tableFont, 2, table, Element.ALIGN_LEFT);

            // The four edge cells make two rows. X A and X B take the two length edges, and Y A
            // and Y B take the two width edges, each shown by its material code.
            var edgeXaLabelValue = Headers.Edge + " " + Headers.X + Headers.A + Headers.Colon + " " + GetEdgingMaterialCode(panel.LinkedOptimizationInputPiece.Edging.Length1MaterialUid);
            AddLabelCell(FitTextToCell(ref edgeXaLabelValue, columnWidth * 2 - 4, 16), headerFont, 2, table, Element.ALIGN_LEFT);

            var edgeYaLabelValue = Headers.Edge + " " + Headers.Y + Headers.A + Headers.Colon + " " + GetEdgingMaterialCode(panel.LinkedOptimizationInputPiece.Edging.Width1MaterialUid);
            AddLabelCell(FitTextToCell(ref edgeYaLabelValue, columnWidth * 2 - 4, 16), headerFont, 2, table, Element.ALIGN_LEFT);

            var edgeXbLabelValue = Headers.Edge + " " + Headers.X + Headers.B + Headers.Colon + " " + GetEdgingMaterialCode(panel.LinkedOptimizationInputPiece.Edging.Length2MaterialUid);
            AddLabelCell(FitTextToCell(ref edgeXbLabelValue, columnWidth * 2 - 4, 16), headerFont, 2, table, Element.ALIGN_LEFT);

            var edgeYbLabelValue = Headers.Edge + " " + Headers.Y + Headers.B + Headers.Colon + " " + GetEdgingMaterialCode(panel.LinkedOptimizationInputPiece.Edging.Width2MaterialUid);
            AddLabelCell(FitTextToCell(ref edgeYbLabelValue, columnWidth * 2 - 4, 16), headerFont, 2, table, Element.ALIGN_LEFT);

            // The job code spans all four columns, so it is trimmed against the full table width
            // less 4.
            var jobNameLabelValue = Headers.Job + " " + Headers.Name + Headers.Colon + " " + _job.Details.Code;
            AddLabelCell(FitTextToCell(ref jobNameLabelValue, columnWidth * 4 - 4, 16), headerFont, 4, table, Element.ALIGN_LEFT);

            var referenceLabelValue = Headers.Reference + Headers.Colon + " " + _job.Details.Reference;
            AddLabelCell(FitTextToCell(ref referenceLabelValue, columnWidth * 2 - 4, 16), headerFont, 2, table, Element.ALIGN_LEFT);

            var customerLabelValue = Headers.Customer + Headers.Colon + " " + _job.Client.Name;
            AddLabelCell(FitTextToCell(ref customerLabelValue, columnWidth * 2 - 4, 16), headerFont, 2, table, Element.ALIGN_LEFT);

            string dateLabelValue, noBarcodeLabelValue, barcodeLabelValue;
            var jobDate = _job.Details.DateRequired;
            // ToShortDateString formats the date in the current culture, so the text can change
            // from one machine to another.
            dateLabelValue = jobDate.ToShortDateString();
            AddLabelCell(FitTextToCell(ref dateLabelValue, columnWidth * 2 - 4, 16), headerFont, 2, table, Element.ALIGN_LEFT);
            noBarcodeLabelValue = Headers.NoBarcode;
            // The job code is wrapped in asterisks, which act as the start and stop characters
            // that Code 39 fonts expect.
            barcodeLabelValue = "*" + _job.Details.Code + "*";
            // The barcode is drawn in the 48 pt barcode font only when the business edition is
            // active. Otherwise the same two-column slot shows the no-barcode text, so the grid
            // layout stays the same.
            if (_lorlaLiaEnvironment.IsBusinessEditionActive)
            {
                AddLabelCell(barcodeLabelValue, barcodeFont, 2, table, Element.ALIGN_CENTER);
            }
            else
            {
                AddLabelCell(noBarcodeLabelValue, headerFont, 2, table, Element.ALIGN_CENTER);
            }

            // The last row is split 2 + 1 + 1: the sheet counter on the left, an empty spacer, and
            // the panel counter aligned right.
            var sheetLabelValue = Headers.Sheet + " " + sheetNumber + " " + Headers.Of + " " + sheetCount;
            AddLabelCell(sheetLabelValue, headerFont, 2, table, Element.ALIGN_LEFT);
            AddLabelCell("", headerFont, 1, table, Element.ALIGN_CENTER);
            var panelLabelValue = Headers.Panel + " " + panelNumber + " " + Headers.Of + " " + panelCount;
            AddLabelCell(panelLabelValue, headerFont, 1, table, Element.ALIGN_RIGHT);

            return table;
        }

        /// <summary>
        /// Adds one borderless cell with 2 units of bottom padding and the given colspan. The table
        /// puts the cell in the next free slot of the current row.
        /// </summary>
        private void AddLabelCell(string cellValue, iTextSharp.text.Font cellFont, int cellColSpan, PdfPTable table, int horizontalAlignment)
        {
            var headerLabelCell = new PdfPCell(_phraseFactory.Create(cellValue, cellFont));
            headerLabelCell.Border = Rectangle.NO_BORDER;
            headerLabelCell.HorizontalAlignment = horizontalAlignment;
            headerLabelCell.PaddingBottom = 2f;
            headerLabelCell.Colspan = cellColSpan;
            // The ascender is used only for left-to-right text, so cell heights in right-to-left
            // layouts are left as they are.
            if (_rightToLeftText.TextLeftToRight)
            {
                headerLabelCell.UseAscender = true;
            }
            table.AddCell(headerLabelCell);
        }

        protected override void GenerateContents(Document document, PdfWriter writer)
        {
            var arialBase = _arialFontFactory.Get();

            var headerFont = new iTextSharp.text.Font(arialBase, 16);

            var tableFont = new iTextSharp.text.Font(arialBase, 12, iTextSharp.text.Font.BOLD);

            var materialFont = new iTextSharp.text.Font(arialBase, 10, iTextSharp.text.Font.BOLD);

            var barcodeBase = _threeOfNineFontFactory.Get();
            var barcodeFont = new iTextSharp.text.Font(barcodeBase, 48);

            IUniqueOptimizedSheets uniqueOptimizedSheets = _processedJobResultsHolder.UniqueOptimizedSheets;

            // With no sheets, only the no-data table is added. The loops below then do nothing, so
            // no labels or extra pages follow.
            if (!uniqueOptimizedSheets.Any())
            {
                document.Add(_noDataTableBuilder.Build());
            }

            // sheetNumber counts every physical copy across all unique sheets, so a sheet with
            // Occurances of 3 takes three consecutive numbers. panelNumber restarts at 1 on each
            // copy.
            var sheetNumber = 0;
            // total is worked out before any label is written, so the last label can be recognized
            // and no blank page is added after it.
            var total = 0;
            var progressed = 0;
            foreach (var panelJob in uniqueOptimizedSheets)
            {
                // Adds the sheet's panel count once per copy, that is, panels × Occurances. A
                // sheet with Occurances of 0 adds nothing.
                for (var i = 0; i < panelJob.Occurances; i+=1)
                {
                    total += panelJob.LayoutPanels.Count();
                }
            }

            foreach (var panelJob in uniqueOptimizedSheets)
            {
                for (var i = 0; i < panelJob.Occurances; i += 1)
                {
                    sheetNumber += 1;
                    var panelNumber = 0;
                    foreach (var panel in panelJob.LayoutPanels)
                    {
                        panelNumber += 1;
                        progressed += 1;
                        // The sheet total is the sum of all Occurances, worked out again for every
                        // label, and panelCount is the panel count of the current unique sheet.
                        // For example, sheet A has Occurances 2 and 3 panels, and sheet B has
                        // Occurances 1 and 2 panels. The labels then read "Sheet 1 of 3" to "Sheet
                        // 3 of 3", with total 8.
                        document.Add(CreateTable(headerFont, tableFont, materialFont, panel, sheetNumber, uniqueOptimizedSheets.Sum(x => x.Occurances), panelNumber, panelJob.LayoutPanels.Count(), barcodeFont));
                        // A new page is started after every label except the last. In the example
                        // above, this happens after labels 1 through 7.
                        if (progressed != total)
                        {
                            document.NewPage();
                        }

                    }
                }
            }
        }
    }
}
