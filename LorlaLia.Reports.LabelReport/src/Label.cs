/*
 * Builds the label PDF by turning every placed part of every cut sheet into its own centered
 * five-column table, one table per page. GenerateContents walks the processed job's unique sheets,
 * repeating each as many times as its Count, and numbers parts, sheets and positions on the sheet
 * as it goes. PanelPdfPTable fills one table from several sources: the part itself, its sheet and
 * edging materials looked up in the processed results, and the job header and customer. Text cells
 * pass through FitTextToWidth before AddCellContent applies the shared borderless cell style. Page
 * size, margins and landscape orientation are fixed once in the constructor.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using iTextSharp.text;
using iTextSharp.text.pdf;
using LorlaLia.Domain.Job.Interfaces;
using LorlaLia.Domain.Materials.Interfaces;
using LorlaLia.Domain.Optimizer.Interfaces;
using LorlaLia.Infrastructure.Interfaces;
using LorlaLia.Infrastructure.OptimizationRenderSettings;
using LorlaLia.Infrastructure.OptimizationRenderSettings.Interfaces;
using LorlaLia.Core.Interfaces;
using LorlaLia.Languages.Properties;
using LorlaLia.OptimizationRender;
using LorlaLia.Optimize.Interfaces;
using LorlaLia.Report;
using LorlaLia.Report.Interfaces;
using LorlaLia.Report.Interfaces.FontFactories;

namespace LorlaLia.Reports.LabelReport {
    public class Label : Report.Report {
        private readonly IJob _job;
        private readonly IPageSizeFactory _pageSizeFactory;
        private readonly IRightToLeftText _rightToLeftText;
        private readonly IArialFontFactory _arialFontFactory;
        private readonly IPhraseFactory _phraseFactory;
        private readonly IPdfTableFactory _pdfTableFactory;
        /// <summary>
        /// Source of the sheet and edging material lists and of the unique optimized sheets that
        /// drive the label loop.
        /// </summary>
        private readonly IProcessedJobResultsHolder _processedJobResultsHolder;
        /// <summary>
        /// Built once in the constructor from the factory; only its PieceSymbolOption setting is
        /// read here.
        /// </summary>
        private readonly IOptimizationRenderSettingsGeneral _optimizationRenderSettingsGeneral;
        private readonly ILorlaLiaEnvironment _lorlaLiaEnvironment;
        private readonly INoDataTableBuilder _noDataTableBuilder;
        private readonly IThreeOfNineFontFactory _threeOfNineFontFactory;
        private readonly IPdfCellFactory _pdfCellFactory;

        public Label(IJob job, IPageSizeFactory pageSizeFactory, IPageMarginFactory pageMarginFactory, IReportSectionHeaderBuilder reportSectionHeaderBuilder, IReportSectionFooterBuilder reportSectionFooterBuilder, IRightToLeftText rightToLeftText, IArialFontFactory arialFontFactory, IPhraseFactory phraseFactory, IPdfTableFactory pdfTableFactory, IProcessedJobResultsHolder processedJobResultsHolder, OptimizationRenderSettingsGeneralFactory optimizationRenderSettingsGeneralFactory, ILorlaLiaEnvironment lorlaLiaEnvironment, INoDataTableBuilder noDataTableBuilder, IThreeOfNineFontFactory threeOfNineFontFactory, IPdfCellFactory pdfCellFactory)
            : base(pageMarginFactory, pageSizeFactory, reportSectionHeaderBuilder, reportSectionFooterBuilder)
        {
            _pdfCellFactory = pdfCellFactory;
            _threeOfNineFontFactory = threeOfNineFontFactory;
            _noDataTableBuilder = noDataTableBuilder;
            _job = job;
            _pageSizeFactory = pageSizeFactory;
            _rightToLeftText = rightToLeftText;
            _arialFontFactory = arialFontFactory;
            _phraseFactory = phraseFactory;
            _pdfTableFactory = pdfTableFactory;
            _processedJobResultsHolder = processedJobResultsHolder;
            _lorlaLiaEnvironment = lorlaLiaEnvironment;

            // Runs after the field assignments above because it reads _pageSizeFactory; the page
            // then gets margins of 9 on bottom, left and right and 5 on top.
            SetupDocumentForLandscape();
            SetDefaultMargins(9f, 5f);
            SetPageOrientation();
            Settings.ShowHeaderOnFirstPage = true;
            Settings.ShowFooter = true;

            _optimizationRenderSettingsGeneral = optimizationRenderSettingsGeneralFactory.CreatePrintSettings();
        }

        private void SetPageOrientation() {
            Settings.Orientation = PageOrientation.Landscape;
        }

        private void SetDefaultMargins(float margin, float topMargin) {
            Settings.Margin.Top = topMargin;
            Settings.Margin.Bottom = margin;
            Settings.Margin.Left = margin;
            Settings.Margin.Right = margin;
        }

        private void SetupDocumentForLandscape() {
            Settings.PageSize = _pageSizeFactory.CreateA4();
        }

        /// <summary>
        /// Matches by the material's UID and returns the first match, or null when no sheet
        /// material has that UID.
        /// </summary>
        private ISheetMaterial GetSheetMaterial(string sheetName) {
            return _processedJobResultsHolder.UsedMaterials.UsedSheetMaterials.FirstOrDefault(x => x.UID == sheetName);
        }

        /// <summary>
        /// Builds four lines in the order left, right, top, bottom, joined by the NewLine constant.
        /// Each line holds the matched edging material's ShortName, or its Name when ShortName is
        /// empty, or the Empty constant when no material has that side's UID. With a left short name
        /// "E1", a right edging with empty short name and name "Oak", and no top or bottom match,
        /// the text reads E1, Oak, then two empty lines.
        /// </summary>
        private string GetEdgingCodes(IOptimizedPanel panel) {
            var text = LorlaLiaTextConstants.Space;
            // When the job has no edging materials at all, only the Space constant is returned.
            if (_processedJobResultsHolder.UsedMaterials.UsedEdgingMaterials.Any()) {
                var leftEdging = _processedJobResultsHolder.UsedMaterials.UsedEdgingMaterials.FirstOrDefault(x => x.UID == panel.Edging.Length1MaterialUID);
                var rightEdging = _processedJobResultsHolder.UsedMaterials.UsedEdgingMaterials.FirstOrDefault(x => x.UID == panel.Edging.Length2MaterialUID);
                var topEdging = _processedJobResultsHolder.UsedMaterials.UsedEdgingMaterials.FirstOrDefault(x => x.UID == panel.Edging.Width1MaterialUID);
                var bottomEdging = _processedJobResultsHolder.UsedMaterials.UsedEdgingMaterials.FirstOrDefault(x => x.UID == panel.Edging.Width2MaterialUID);

                string leftId = leftEdging == null
                                    ? LorlaLiaTextConstants.Empty
                                    : leftEdging.ShortName != "" ? leftEdging.ShortName : leftEdging.Name;
                string rightId = rightEdging == null
                                     ? LorlaLiaTextConstants.Empty
                                     : rightEdging.ShortName != "" ? rightEdging.ShortName : rightEdging.Name;
                string topId = topEdging == null
                                   ? LorlaLiaTextConstants.Empty
                                   : topEdging.ShortName != "" ? topEdging.ShortName : topEdging.Name;
                string bottomId = bottomEdging == null
                                      ? LorlaLiaTextConstants.Empty
                                      : bottomEdging.ShortName != "" ? bottomEdging.ShortName : bottomEdging.Name;
                var combinedIdsOfEdgings = new[] { leftId, LorlaLiaTextConstants.NewLine, rightId, LorlaLiaTextConstants.NewLine,
                                                   topId, LorlaLiaTextConstants.NewLine, bottomId };
                text = string.Concat(combinedIdsOfEdgings);
            }
            return text;
        }

        private PdfPTable PanelPdfPTable(Font font, IOptimizedPanel panel, int sheetNumber, int sheetCount, int panelNumberOnSheet, int panelCountOnSheet, int panelNumber, int panelCount, Font optimizedPanelBarcodeFont) {
            int tableColumns = 5;

            // The relative widths 200, 15, 180, 15 and 60 sum to 470. Every row's colspans add up
            // to five, so no row is left incomplete. A 3-column span covers 395 of 470, about 84%
            // of the width.
            var tableFocused = _pdfTableFactory.Create(tableColumns, _pdfCellFactory.CreateDefaultCell(), _rightToLeftText.TextLeftToRight, new List<float>
            {
                200,
                15,
                180,
                15,
                60,
            });
            // Full width, centered (1 is the iTextSharp center value), with 20 points after the
            // table.
            tableFocused.WidthPercentage = 100;
            tableFocused.HorizontalAlignment = 1;
            tableFocused.SpacingAfter = 20;

            // A fifth of the page width, so columnWidth * tableColumns is the full width. With an
            // 800-point page, columnWidth is 160, full-width rows are fitted to 790 and the
            // customer row to 470.
            var columnWidth = Settings.PageSize.Size.Width / tableColumns;
            var tablePanelIds = _pdfTableFactory.Create(1, _pdfCellFactory.CreateDefaultCell(), _rightToLeftText.TextLeftToRight, new List<float>
            {
                100,
            });

            // Single-column table stacking the optimization date above the barcode, both centered.
            var tableDate = _pdfTableFactory.Create(1, _pdfCellFactory.CreateDefaultCell(), _rightToLeftText.TextLeftToRight, new List<float>
            {
                100,
            });
            tablePanelIds.WidthPercentage = 100;
            tablePanelIds.HorizontalAlignment = 1;
            tablePanelIds.SpacingAfter = 0;

            var panelIndex = panel.SymbolIndex;
            var panelIndexText = panelIndex.ToString();
            if (_optimizationRenderSettingsGeneral.PieceSymbolOption == DrawingPieceSymbolOption.Alphabetical)
                panelIndexText = PanelLabelTextDeterminer.NumberToLetters(panel.SymbolIndex);

            var panelText = string.Concat(panel.Name, LorlaLiaTextConstants.NewLine, panel.NameWithRootParentGroup);
            AddCellContent(FitTextToWidth(ref panelText, columnWidth * tableColumns - 10), font, tableColumns, tableFocused, 0, true);

            // Looks up the sheet by the part's material UID and prints that material's name.
            var materialDescription = GetSheetMaterial(panel.LinkedOptimizationInputPiece.MaterialUid).Name;
            AddCellContent(FitTextToWidth(ref materialDescription, columnWidth * tableColumns - 10), font, tableColumns, tableFocused, 0, true);

            var edgingCodes = GetEdgingCodes(panel);
            AddCellContent(FitTextToWidth(ref edgingCodes, columnWidth * tableColumns - 10), font, tableColumns, tableFocused, 0, true);

            var jobText = string.Concat(_job.Details.Code, LorlaLiaTextConstants.NewLine, _job.Details.Reference);
            AddCellContent(FitTextToWidth(ref jobText, columnWidth * tableColumns - 10), font, tableColumns, tableFocused, 0, true);

            var customerName = _job.Client.Name;
            // Fitted to three columns' worth of width because it shares its row with the notes
            // cell spanning the other two.
            AddCellContent(FitTextToWidth(ref customerName, columnWidth * 3 - 10), font, 3, tableFocused, 0, true);

            // Notes go in as-is, without width fitting, spanning the last two columns to complete
            // the row.
            AddCellContent(panel.LinkedOptimizationInputPiece.Notes, font, 2, tableFocused, 0, true);

            var dateWhenOptimized = _job.Details.DateRequired;
            // ToShortDateString formats with the current culture's short date pattern.
            AddCellContent(dateWhenOptimized.ToShortDateString(), font, 1, tableDate, 1, true);

            var textWithoutBarcode = Resources.OnlyAvailableInPro;
            // The job number is wrapped in BarcodeDelimiter on both sides. It is drawn in the
            // 28-point three-of-nine font only when the business edition is active; otherwise
            // the cell shows the only-in-Pro text in the normal font.
            var barcodeText = string.Concat(LorlaLiaTextConstants.BarcodeDelimiter, _job.Details.Code, LorlaLiaTextConstants.BarcodeDelimiter);
            if (_lorlaLiaEnvironment.IsBusinessEditionActive) {
                AddCellContent(barcodeText, optimizedPanelBarcodeFont, 1, tableDate, 1, true);
            } else {
                AddCellContent(textWithoutBarcode, font, 1, tableDate, 1, true);
            }

            // Three right-aligned counters (2 is the iTextSharp right value), each formatted as
            // label, Separator, number, Separator, the Of text, Separator, total. The panel index
            // text follows them.
            AddCellContent(string.Concat(Resources.Panel, LorlaLiaTextConstants.Separator, panelNumber, LorlaLiaTextConstants.Separator, Resources.of, LorlaLiaTextConstants.Separator, panelCount), font, 1, tablePanelIds, 2, true);
            AddCellContent(string.Concat(Resources.Sheet, LorlaLiaTextConstants.Separator, sheetNumber, LorlaLiaTextConstants.Separator, Resources.of, LorlaLiaTextConstants.Separator, sheetCount), font, 1, tablePanelIds, 2, true);
            AddCellContent(string.Concat(Resources.SymbolPosition, LorlaLiaTextConstants.Separator, panelNumberOnSheet, LorlaLiaTextConstants.Separator, Resources.of, LorlaLiaTextConstants.Separator, panelCountOnSheet), font, 1, tablePanelIds, 2, true);
            AddCellContent(panelIndexText, font, 1, tablePanelIds, 2, true);

            // The nested tables are wrapped in borderless, zero-padded cells so only their inner
            // cells' 2-point padding sets the spacing. The date cell spans 3 columns and the
            // counters 2, completing the last row at five.
            var cellPanelIds = new PdfPCell(tablePanelIds);
            cellPanelIds.Border = 0;
            cellPanelIds.HorizontalAlignment = 0;
            cellPanelIds.Padding = 0;
            cellPanelIds.Colspan = 2;

            var cellDate = new PdfPCell(tableDate);
            cellDate.Border = 0;
            cellDate.HorizontalAlignment = 0;
            cellDate.Padding = 0;
            cellDate.Colspan = 3;

            // Date goes first so in left-to-right layout it takes the three left columns and the
            // counters the two right ones.
            tableFocused.AddCell(cellDate);
            tableFocused.AddCell(cellPanelIds);

            return tableFocused;
        }

        /// <summary>
        /// Passes the text and width to the base class's TrimTextToFit with the Arial font
        /// at 10 points, the size GenerateContents gives the label font, and returns its result.
        /// The ref parameter lets that helper change the caller's variable too.
        /// </summary>
        private string FitTextToWidth(ref string text, float width) {
            return TrimTextToFit(ref text, _arialFontFactory.Get(), 10f, width, true);
        }

        /// <summary>
        /// Every label cell shares this style: no border, 2-point padding, and the given alignment
        /// (0 left, 1 center, 2 right) and colspan. NoWrap is only set for left-to-right text;
        /// right-to-left cells keep iTextSharp's default wrapping.
        /// </summary>
        private void AddCellContent(string text, Font font, int colspan, PdfPTable table, int horizontalAlignment, bool noWrapWhenRightToLeftText = true) {
            PdfPCell c = new PdfPCell(_phraseFactory.Create(text, font));
            c.Border = 0;
            c.HorizontalAlignment = horizontalAlignment;
            c.Padding = 2;
            c.Colspan = colspan;

            var pdfCell = c;
            if (_rightToLeftText.TextLeftToRight) {
                pdfCell.NoWrap = noWrapWhenRightToLeftText;
            }
            table.AddCell(pdfCell);
        }

        /// <summary>
        /// Fonts are created once per document and shared by all labels: Arial at 10 points for
        /// text, three-of-nine at 28 for the barcode.
        /// </summary>
        protected override void GenerateContents(Document document, PdfWriter writer) {
            var arialFont = _arialFontFactory.Get();
            var threeOfNineFont = _threeOfNineFontFactory.Get();

            var optimizedPanelBarcodeFont = new Font(threeOfNineFont, 28f);
            var font = new Font(arialFont, 10f);
            var panelCountForDefaultCase = 0;
            var panelNumber = 0;
            var uniqueOptimizedSheets = _processedJobResultsHolder.UniqueOptimizedSheets;

            // With no unique sheets the no-data table is the only content, since the loops below
            // then add nothing.
            if (uniqueOptimizedSheets.Any() == false) {
                document.Add(_noDataTableBuilder.Build());
            }

            int sheetNumber = 0;
            // Counts every label in advance: each unique sheet stands for Count identical cut
            // sheets, so it adds Count times its panel count. Two unique sheets, one with Count 3
            // and 4 panels and one with Count 1 and 2 panels, give 3 × 4 + 1 × 2 = 14 labels.
            foreach (var uniqueOptimizedSheet in uniqueOptimizedSheets) {
                for (int panelCountInUniqueOptimizedSheet = 0; panelCountInUniqueOptimizedSheet < uniqueOptimizedSheet.Occurances; panelCountInUniqueOptimizedSheet += 1) {
                    panelCountForDefaultCase +=uniqueOptimizedSheet.LayoutPanels.Count();
                }
            }

            // sheetNumber runs across every repetition. In that example, sheets run 1 to 4 against
            // a total of 3 + 1 = 4 from the Sum, panelNumber runs 1 to 14, and panelNumberOnSheet
            // restarts at 1 on each sheet.
            foreach (var uniqueOptimizedSheet in uniqueOptimizedSheets) {
                for (int panelListPerSheetCount = 0; panelListPerSheetCount < uniqueOptimizedSheet.Occurances; panelListPerSheetCount += 1) {
                    sheetNumber += 1;
                    var panelNumberOnSheet = 0;
                    foreach (var optimizedPanel in uniqueOptimizedSheet.LayoutPanels) {
                        panelNumberOnSheet += 1;
                        panelNumber += 1;
                        document.Add(PanelPdfPTable(font, optimizedPanel, sheetNumber, uniqueOptimizedSheets.Sum(x => x.Occurances), panelNumberOnSheet, uniqueOptimizedSheet.LayoutPanels.Count(), panelNumber, panelCountForDefaultCase, optimizedPanelBarcodeFont));

                        // A page break follows every label except the last, so each label sits on
                        // its own page and the document does not end on an empty one.
                        if ((panelNumber == panelCountForDefaultCase) == false) {
                            document.NewPage();
                        }
                    }
                }
            }
        }
    }
}
