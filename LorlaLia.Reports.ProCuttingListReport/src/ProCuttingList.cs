/*
 * Builds a portrait A4 PDF cutting list from processed optimization results: a boxed info block,
 * then one table per material listing each distinct piece with its sizes, quantity, edge
 * descriptors and notes. The constructor fixes page size, margins and orientation and creates an
 * InfoBlockBuilder from the injected factories. GenerateContents makes the fonts, adds the info
 * block and then walks processedJobResultsHolder.OptimizationsPerMaterial. For each material,
 * placed pieces are merged into one entry per matching key with a counted quantity, sorted, and
 * written as rows. Header and part rows both place their size cells through AddSizesHeaderCell, so
 * the size columns follow the DimensionsDisplayLengthFirst setting in both.
 */
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using iTextSharp.text;
using iTextSharp.text.pdf;
using LorlaLia.Domain.Job.Interfaces;
using LorlaLia.Domain.Optimizer.Interfaces;
using LorlaLia.Infrastructure.Interfaces;
using LorlaLia.Languages.Properties;
using LorlaLia.Measurements.Interfaces;
using LorlaLia.Optimize;
using LorlaLia.Optimize.Interfaces;
using LorlaLia.Report;
using LorlaLia.Report.Interfaces;
using LorlaLia.Report.Interfaces.FontFactories;
using LorlaLia.Settings.Interfaces;

namespace LorlaLia.Reports.ProCuttingListReport
{
    /// <summary>
    /// Only GenerateContents is an override here; every other member is a private helper reached
    /// from it or from the constructor.
    /// </summary>
    public class ProCuttingList : Report.Report
    {
        private readonly IJob job;
        private readonly IPageSizeFactory pageSizeFactory;
        private readonly IRightToLeftText rightToLeftText;
        private readonly IArialFontFactory arialFontFactory;
        private readonly IPhraseFactory phraseFactory;
        private readonly IPdfCellFactory pdfCellFactory;
        private readonly IPdfTableFactory pdfTableFactory;
        /// <summary>
        /// Supplies the used sheet and edging materials for name lookups and the placed pieces for
        /// each material.
        /// </summary>
        private readonly IProcessedJobResultsHolder processedJobResultsHolder;
        /// <summary>
        /// Created in the constructor from the injected dependencies rather than injected itself.
        /// </summary>
        private readonly InfoBlockBuilder infoBlockBuilder;
        private readonly IPdfCellExtensions pdfCellExtensions;
        private readonly IConvertMeasurementToText convertMeasurementToText;
        private readonly ISettingsLocalization settingsLocalization;
        private readonly IThreeOfNineFontFactory threeOfNineFontFactory;

        /// <summary>
        /// Page settings are fixed here, so every instance uses A4 portrait with 40-point top, left
        /// and right margins, a 60-point bottom margin and StartOnNewPage set.
        /// </summary>
        public ProCuttingList(IJob job,
            IPageSizeFactory pageSizeFactory, IPageMarginFactory pageMarginFactory,
            IReportSectionHeaderBuilder reportSectionHeaderBuilder,
            IReportSectionFooterBuilder reportSectionFooterBuilder,
            IRightToLeftText rightToLeftText,
            IArialFontFactory arialFontFactory,
            IPhraseFactory phraseFactory,
            IPdfCellFactory pdfCellFactory,
            IPdfTableFactory pdfTableFactory,
            IProcessedJobResultsHolder processedJobResultsHolder,
            IConvertMeasurementToText convertMeasurementToText,
            ISettingsLocalization settingsLocalization,
            IPdfCellExtensions pdfCellExtensions,
            IThreeOfNineFontFactory threeOfNineFontFactory,
            bool isAvailable)
            : base(pageMarginFactory, pageSizeFactory, reportSectionHeaderBuilder, reportSectionFooterBuilder)
        {
            IsAvailable = isAvailable;
            this.threeOfNineFontFactory = threeOfNineFontFactory;
            this.pdfCellExtensions = pdfCellExtensions;
            this.job = job;
            this.pageSizeFactory = pageSizeFactory;
            this.rightToLeftText = rightToLeftText;
            this.arialFontFactory = arialFontFactory;
            this.phraseFactory = phraseFactory;
            this.pdfCellFactory = pdfCellFactory;
            this.pdfTableFactory = pdfTableFactory;
            this.processedJobResultsHolder = processedJobResultsHolder;
            this.convertMeasurementToText = convertMeasurementToText;
            this.settingsLocalization = settingsLocalization;
            SetPageSizes();
            SetPageMargins(40, 60);
            SetPageOrientation();
            Settings.StartOnNewPage = true;
            // Built last, after every dependency it is given has been assigned.
            infoBlockBuilder = new InfoBlockBuilder(pdfTableFactory, rightToLeftText, pdfCellFactory,
             phraseFactory, convertMeasurementToText, pdfCellExtensions);
        }
        private void SetPageOrientation()
        {
            Settings.Orientation = PageOrientation.Portrait;
        }

        

        /// <summary>
        /// The first argument goes to top, left and right and the second to bottom, so the
        /// constructor's call with (40, 60) leaves a taller bottom margin.
        /// </summary>
        private void SetPageMargins(float pageMargins, float bottomMargin)
        {
            Settings.Margin.Bottom = bottomMargin;
            Settings.Margin.Top = pageMargins;
            Settings.Margin.Left = pageMargins;
            Settings.Margin.Right = pageMargins;
        }

        private void SetPageSizes()
        {
            Settings.PageSize = pageSizeFactory.CreateA4();
        }

        /// <summary>
        /// Collapses placed pieces into one entry per key, and each entry's
        /// LinkedOptimizationInputPiece.Quantity holds how many panels matched. For example, three
        /// panels sharing a key give quantities 1, 2 and then 3 as they are met, and the stored
        /// value is rebuilt from whichever of them came last. Empty input returns an empty
        /// dictionary.
        /// </summary>
        private Dictionary<string, IOptimizedPanel> SeparateCopiesFromOriginals(IEnumerable<IOptimizedPanel> placedPieces)
        {
            var set = new Dictionary<string, IOptimizedPanel>();

            foreach (var panel in placedPieces)
            {
                // Panels share a key only when display name, all four edge material UIDs, both
                // dimensions of the linked input piece and its notes all match. String
                // concatenation turns null into an empty string, so a null note and an empty note
                // give the same key.
                var uniquePanelPerDimensionKey =
                    " Display name: " + panel.DisplayName +
                    " Edging UID1: " + panel.Edging.Length1MaterialUID +
                    " Edging UID2: " + panel.Edging.Length2MaterialUID +
                    " Edging UID3: " + panel.Edging.Width1MaterialUID +
                    " Edging UID4: " + panel.Edging.Width2MaterialUID +
                    " Length: " + panel.LinkedOptimizationInputPiece.Width +
                    " Width: " + panel.LinkedOptimizationInputPiece.Length +
                    " Notes: " + panel.LinkedOptimizationInputPiece.Notes;

                var originalPanelData = panel.LinkedOptimizationInputPiece;

                if (!set.ContainsKey(uniquePanelPerDimensionKey))
                {
                    // The first panel seen for a key starts the count at 1, whatever quantity its
                    // input piece carried.
                    const int firstInstanceQty = 1;
                    var newValue = CreateNewOptimizedPanelWithCopies(originalPanelData, firstInstanceQty, panel);
                    set.Add(uniquePanelPerDimensionKey, newValue);
                }
                else
                {
                    // Finds the stored entry for this key, which the ContainsKey test above has
                    // shown to exist.
                    var existingKvpWithMatch = set.First(kvp => kvp.Key == uniquePanelPerDimensionKey);

                    var oldValue = existingKvpWithMatch.Value;
                    
                    // The quantity read here is the running count held by the rebuilt piece from
                    // earlier rounds, not the input piece's own quantity.
                    var newQuantity = oldValue.LinkedOptimizationInputPiece.Quantity + 1;

                    var newValue = CreateNewOptimizedPanelWithCopies(originalPanelData, newQuantity, panel);
                    // Removing and re-adding replaces the value under the same key, so the
                    // dictionary keeps exactly one entry per key.
                    set.Remove(uniquePanelPerDimensionKey);
                    set.Add(uniquePanelPerDimensionKey, newValue);
                }
            }

            return set;
        }

        /// <summary>
        /// Copies every field of the original input piece except the quantity, which is replaced by
        /// newQuantity. The copy is then wrapped in a new OptimizedPanel that takes position,
        /// edging, grooving, holes and display name from the placed panel and has no linked root
        /// parent group.
        /// </summary>
        private OptimizedPanel CreateNewOptimizedPanelWithCopies(
            IOptimizationInputPiece originalPanelData, int newQuantity, IOptimizedPanel panel)
        {
            var modifiedPiece = new OptimizationInputPiece(
                originalPanelData.MaterialUid,
                originalPanelData.Length,
                originalPanelData.Width,
                originalPanelData.LengthBeforeEdging,
                originalPanelData.WidthBeforeEdging,
                newQuantity,
                originalPanelData.Priority,
                originalPanelData.OverrideMaterialGrainRotation,
                originalPanelData.Name,
                originalPanelData.Edging.Length1MaterialUid,
                originalPanelData.Edging.Length2MaterialUid,
                originalPanelData.Edging.Width1MaterialUid,
                originalPanelData.Edging.Width2MaterialUid,
                originalPanelData.SymbolIndex,
                originalPanelData.MaterialUid,
                originalPanelData.InputItemUID,
                originalPanelData.Notes,
                originalPanelData.HolesWidth1,
                originalPanelData.HolesWidth2,
                originalPanelData.HolesLength1,
                originalPanelData.HolesLength2,
                originalPanelData.Grooving.GroovingWidth1,
                originalPanelData.Grooving.GroovingWidth2,
                originalPanelData.Grooving.GroovingLength1,
                originalPanelData.Grooving.GroovingLength2,
                originalPanelData.RootParentUID);

            var newValue = new OptimizedPanel(
                modifiedPiece,
                panel.Position,
                panel.Edging,
                panel.Grooving,
                panel.Holes,
                settingsLocalization,
                convertMeasurementToText,
                panel.DisplayName,linkedRootParentGroup: null);
            return newValue;
        }

        /// <summary>
        /// Builds one material's section: a nine-column table with a material title row, group
        /// headings, column titles, one row per distinct piece and a closing blank row. The header
        /// rows use the bodyFont argument and the piece rows use normalTableFont.
        /// </summary>
        private PdfPTable CreatePdfPTableWithSectionPieces(Font normalTableFont,
            Font bodyFont, IEnumerable<IOptimizedPanel> optimizationsForMaterial, string materialName)
        {
            // Relative widths for the nine columns, in the cell order used by both the header and
            // the part rows: code, two sizes, quantity, edging, two sizes, quantity, notes.
            var columns = new[] { 15, 8, 8, 5, 28f, 8, 8, 5, 15 };
            // Create the empty row
            var cell = CreateDefaultPdfPCell(9);

            // The table is created from the bordered template cell made by the parameterless
            // CreateDefaultPdfPCell.
            var pdfPTable = pdfTableFactory.Create(
                9, CreateDefaultPdfPCell(), rightToLeftText.TextLeftToRight, columns);

            pdfPTable.DefaultCell.NoWrap = false;

            pdfPTable.WidthPercentage = 100;
            pdfPTable.HeaderRows = 9;
            pdfPTable.DefaultCell.HorizontalAlignment = Element.ALIGN_LEFT;

            // Each spacer spans all nine columns, so these four calls add four borderless blank
            // rows ahead of the header.
            pdfPTable.AddCell(cell);
            pdfPTable.AddCell(cell);
            pdfPTable.AddCell(cell);
            pdfPTable.AddCell(cell);

            pdfPTable.HeaderRows = 1;
            pdfPTable.FooterRows = 1;

            // materialName carries the material UID from GenerateContents; AddHeaderTableRow looks
            // it up to get the printed sheet name.
            AddHeaderTableRow(bodyFont, materialName, 9, pdfPTable);

            var kvpSeparatedOriginalCopies = SeparateCopiesFromOriginals(optimizationsForMaterial);

            // Groups are ordered by piece name ascending, then by length and width descending. For
            // example, two pieces both named "A" with lengths 800 and 600 print the 800 row first.
            var placedPiecesGroupedByMaterial = from panel in kvpSeparatedOriginalCopies.Values
                                                group panel by panel.LinkedOptimizationInputPiece
                                                    into groupedPlacedPiece
                                                    orderby groupedPlacedPiece.Key.Name , groupedPlacedPiece.Key.Length descending, groupedPlacedPiece.Key.Width descending
                                                    select groupedPlacedPiece;

            // Only the first panel of each group is written, and its quantity is the merged count
            // from SeparateCopiesFromOriginals.
            foreach (var placedPieceGroup in placedPiecesGroupedByMaterial)
            {
                AddPartTableRow(placedPieceGroup.FirstOrDefault(), normalTableFont, pdfPTable);
            }

            // A closing row spanning all nine columns, with a 0.5 border on one side, ends the
            // section.
            var blankRow = CreateEmptyCell(9);
            pdfPTable.AddCell(blankRow);

            return pdfPTable;
        }
        /// <summary>
        /// Adds three header rows. First comes the sheet name across spanNumber columns. Next is a
        /// heading over the first five columns and another over the last four, so the two spans add
        /// up to nine. Last come nine column titles. If the UID matches no used sheet material, the
        /// title row is blank rather than failing.
        /// </summary>
        private void AddHeaderTableRow(Font normalTableFont, string materialUid, int spanNumber,
            PdfPTable pdfPTable)
        {
            var sheetMaterial = processedJobResultsHolder.UsedMaterials.UsedSheetMaterials.FirstOrDefault(a => a.UID == materialUid);
            var sheetName = sheetMaterial?.Name ?? string.Empty;

            var materialNamePdfCell =
                new PdfPCell(phraseFactory.Create(sheetName,
                normalTableFont)) { Colspan = spanNumber, HorizontalAlignment = Element.ALIGN_LEFT, NoWrap = false };
            // All borders are zero, so the material title stands unboxed above the grid.
            pdfCellExtensions.SetBorderWidth(materialNamePdfCell, 0, 0, 0, 0);

            var dimensionsNamePdfCell =
                new PdfPCell(phraseFactory.Create(Resources.ActualSize, normalTableFont))
                {
                    Colspan = 5,
                    HorizontalAlignment = Element.ALIGN_CENTER,
                    NoWrap = false
                };
            pdfCellExtensions.SetPadding(dimensionsNamePdfCell,5,0,3,3);
            pdfCellExtensions.SetBorderWidth(dimensionsNamePdfCell, 0.5f, 0, 0.5f, 0);
            var cuttingNamePdfCell =
                new PdfPCell(phraseFactory.Create(Resources.CuttingSize, normalTableFont))
                {
                    Colspan = 4,
                    HorizontalAlignment = Element.ALIGN_CENTER,
                    NoWrap = false
                };
            pdfCellExtensions.SetPadding(cuttingNamePdfCell,0,0,3,3);
            pdfCellExtensions.SetBorderWidth(cuttingNamePdfCell, 0, 0.5f, 0.5f, 0);
            pdfPTable.AddCell(materialNamePdfCell);
            pdfPTable.AddCell(dimensionsNamePdfCell);
            pdfPTable.AddCell(cuttingNamePdfCell);
            var idCell =
                new PdfPCell(phraseFactory.Create(Resources.Code, normalTableFont))
                {
                    Colspan = 1,
                    HorizontalAlignment = Element.ALIGN_LEFT,
                    NoWrap = false
                };
            pdfCellExtensions.SetPadding(idCell,5,0,3,0);
            pdfCellExtensions.SetBorderWidth(idCell, 0.5f, 0, 0.5f, 0);
            pdfPTable.AddCell(idCell);

            // Uses the same helper as the part rows, so the size titles swap together with the
            // size values.
            AddSizesHeaderCell(normalTableFont, pdfPTable, Resources.Length, Resources.Width);

            // Plain phrases added this way take the table's DefaultCell style, which is set to
            // left alignment above.
            pdfPTable.AddCell(phraseFactory.Create(Resources.Qty, normalTableFont));
            pdfPTable.AddCell(phraseFactory.Create(Resources.EdgingLLWW, normalTableFont));

            AddSizesHeaderCell(normalTableFont, pdfPTable, Resources.Length, Resources.Width);

            pdfPTable.AddCell(phraseFactory.Create(Resources.Qty, normalTableFont));
            var notesCell =
                new PdfPCell(phraseFactory.Create(Resources.Notes, normalTableFont))
                {
                    Colspan = 1,
                    HorizontalAlignment = Element.ALIGN_LEFT,
                    NoWrap = false
                };
            pdfCellExtensions.SetPadding(notesCell,0,0,3,0);
            pdfCellExtensions.SetBorderWidth(notesCell, 0, 0.5f, 0.5f, 0);
            pdfPTable.AddCell(notesCell);
        }

        /// <summary>
        /// Adds two cells: firstNumber then secondNumber when DimensionsDisplayLengthFirst is set,
        /// otherwise the reverse. It is used for both header titles and row values. With the
        /// setting off, a row with length 800 and width 400 shows 400 and then 800.
        /// </summary>
        private void AddSizesHeaderCell(Font normalTableFont, PdfPTable pdfPTable, string firstNumber, string secondNumber)
        {
            if(settingsLocalization.DimensionsDisplayLengthFirst)
            {
                pdfPTable.AddCell(phraseFactory.Create(firstNumber, normalTableFont));
                pdfPTable.AddCell(phraseFactory.Create(secondNumber, normalTableFont));
            }
            else
            {
                pdfPTable.AddCell(phraseFactory.Create(secondNumber, normalTableFont));
                pdfPTable.AddCell(phraseFactory.Create(firstNumber, normalTableFont));
            }
        }

        /// <summary>
        /// Writes one piece as nine cells in the table's column order. The first size pair is the
        /// size before edging, the second pair is the finished length and width, and the merged
        /// quantity appears in both quantity columns.
        /// </summary>
        private void AddPartTableRow(IOptimizedPanel optimizedPanel, Font bodyFont, PdfPTable pdfPTable)
        {
            var codeCell =
                new PdfPCell(phraseFactory.Create(optimizedPanel.LinkedOptimizationInputPiece.Name, bodyFont))
                {
                    Colspan = 1,
                    HorizontalAlignment = Element.ALIGN_LEFT,
                    NoWrap = false
                };
            pdfCellExtensions.SetPadding(codeCell,5,0,3,0);
            pdfCellExtensions.SetBorderWidth(codeCell, 0.5f, 0, 0.5f, 0);
            // Sizes are turned into text through convertMeasurementToText, so their units and
            // format come from that converter.
            var length = convertMeasurementToText.ConvertBaseMeasureToString(optimizedPanel.LinkedOptimizationInputPiece.Length);
            var width = convertMeasurementToText.ConvertBaseMeasureToString(optimizedPanel.LinkedOptimizationInputPiece.Width);
            var lengthBeforeEdging = convertMeasurementToText.ConvertBaseMeasureToString(optimizedPanel.LinkedOptimizationInputPiece.LengthBeforeEdging);
            var widthBeforeEdging = convertMeasurementToText.ConvertBaseMeasureToString(optimizedPanel.LinkedOptimizationInputPiece.WidthBeforeEdging);

            var edgingDescriptor = GetEdgingDescriptorSting(optimizedPanel);

            var edgingDescriptorCell =
                new PdfPCell(phraseFactory.Create(edgingDescriptor, bodyFont))
                {
                    Colspan = 1,
                    HorizontalAlignment = Element.ALIGN_LEFT,
                    NoWrap = false
                };
            pdfCellExtensions.SetBorderWidth(edgingDescriptorCell, 0, 0, 0.5f, 0);
            var lastCell =
                new PdfPCell(phraseFactory.Create(optimizedPanel.LinkedOptimizationInputPiece.Notes, bodyFont))
                {
                    Colspan = 1,
                    HorizontalAlignment = Element.ALIGN_LEFT,
                    NoWrap = false
                };
            pdfCellExtensions.SetPadding(lastCell,0,0,3,0);
            pdfCellExtensions.SetBorderWidth(lastCell, 0, 0.5f, 0.5f, 0);

            pdfPTable.AddCell(codeCell);
            AddSizesHeaderCell(bodyFont, pdfPTable, lengthBeforeEdging, widthBeforeEdging);
            // The invariant culture keeps the integer's digits the same whatever the current
            // culture is.
            pdfPTable.AddCell(phraseFactory.Create(optimizedPanel.LinkedOptimizationInputPiece.Quantity.ToString(CultureInfo.InvariantCulture), bodyFont));
            pdfPTable.AddCell(edgingDescriptorCell);
            AddSizesHeaderCell(bodyFont, pdfPTable, length, width);
            pdfPTable.AddCell(phraseFactory.Create(optimizedPanel.LinkedOptimizationInputPiece.Quantity.ToString(CultureInfo.InvariantCulture), bodyFont));
            pdfPTable.AddCell(lastCell);
        }

        /// <summary>
        /// Builds a space-separated descriptor of the four edges in the order Length1, Length2,
        /// Width1, Width2. Each token is the edging material's short name, or its name when the
        /// short name is null or empty, or an en dash when the UID matches no used edging material.
        /// For example, L1 with short name "W", L2 missing, W1 named "Oak" with no short name and
        /// W2 missing give "W – Oak –".
        /// </summary>
        private string GetEdgingDescriptorSting(IOptimizedPanel optimizedPanel)
        {

            var edging1 =
                processedJobResultsHolder.UsedMaterials.UsedEdgingMaterials.FirstOrDefault(
                    a => a.UID == optimizedPanel.LinkedOptimizationInputPiece.Edging.Length1MaterialUid);

            var edging2 =
                processedJobResultsHolder.UsedMaterials.UsedEdgingMaterials.FirstOrDefault(
                    a => a.UID == optimizedPanel.LinkedOptimizationInputPiece.Edging.Length2MaterialUid);

            var edging3 =
                processedJobResultsHolder.UsedMaterials.UsedEdgingMaterials.FirstOrDefault(
                    a => a.UID == optimizedPanel.LinkedOptimizationInputPiece.Edging.Width1MaterialUid);

            var edging4 =
                processedJobResultsHolder.UsedMaterials.UsedEdgingMaterials.FirstOrDefault(
                    a => a.UID == optimizedPanel.LinkedOptimizationInputPiece.Edging.Width2MaterialUid);

            var sheet1Name = edging1 == null ? "–" : string.IsNullOrEmpty(edging1.ShortName) ? edging1.Name : edging1.ShortName;
            var sheet2Name = edging2 == null ? "–" : string.IsNullOrEmpty(edging2.ShortName) ? edging2.Name : edging2.ShortName;
            var sheet3Name = edging3 == null ? "–" : string.IsNullOrEmpty(edging3.ShortName) ? edging3.Name : edging3.ShortName;
            var sheet4Name = edging4 == null ? "–" : string.IsNullOrEmpty(edging4.ShortName) ? edging4.Name : edging4.ShortName;
            var edgingDescriptor = sheet1Name + " " + sheet2Name + " " + sheet3Name + " " + sheet4Name;
            return edgingDescriptor;
        }

        /// <summary>
        /// Wraps the info block from InfoBlockBuilder in a single full-width cell boxed on all four
        /// sides with 0.5 borders. GenerateContents passes its 20-point title font as headerFont2.
        /// </summary>
        private PdfPTable CreateTableWithInfoBlockHeader(Font defaultFont, Font headerFont, Font headerFont2)
        {
            var defaultPdfTable = pdfTableFactory.Create(1, pdfCellFactory.CreateDefaultCell2(), rightToLeftText.TextLeftToRight, new List<float> { 100 });
            var pdfTable = defaultPdfTable;
            pdfTable.WidthPercentage = 100;
            pdfTable.HeaderRows = 0;
            pdfTable.SpacingAfter = 0f;
            var defaultCell = new PdfPCell(infoBlockBuilder.BuildInfoBlockHeader(job, processedJobResultsHolder, defaultFont, headerFont, headerFont2))
            {
                Colspan = 0,
                HorizontalAlignment = Element.ALIGN_CENTER
            };
            pdfCellExtensions.SetPadding(defaultCell,0,0,10,0);
            pdfCellExtensions.SetBorderWidth(defaultCell, 0.5f, 0.5f, 0.5f, 0.5f);
            pdfTable.AddCell(defaultCell);

            return pdfTable;
        }

        /// <summary>
        /// A blank cell spanning span columns, with a 0.5 border on one side only, used to close a
        /// section.
        /// </summary>
        private PdfPCell CreateEmptyCell(int span)
        {
            var pdfCell = new PdfPCell(phraseFactory.Create(string.Empty));
            pdfCellExtensions.SetPadding(pdfCell,0,0,3,0);
            pdfCellExtensions.SetBorderWidth(pdfCell, 0, 0, 0.5f, 0);
            pdfCell.Colspan = span;
            pdfCell.NoWrap = false;
            return pdfCell;
        }

        /// <summary>
        /// A borderless empty cell spanning span columns, used for the spacer rows at the top of
        /// each section.
        /// </summary>
        private PdfPCell CreateDefaultPdfPCell(int span)
        {
            var cell = pdfCellFactory.Create(string.Empty);
            cell.Colspan = span;
            cell.Border = Rectangle.NO_BORDER;
            cell.NoWrap = false;
            return cell;
        }
        /// <summary>
        /// The template cell handed to the table factory: centered, with 3-point top and bottom
        /// padding and a black 0.5 top border.
        /// </summary>
        private PdfPCell CreateDefaultPdfPCell()
        {
            var cell = new PdfPCell
            {
                PaddingBottom = 3,
                HorizontalAlignment = Element.ALIGN_CENTER,
                BorderWidth = 0,
                PaddingTop = 3,
                BorderWidthBottom = 0,
                BorderWidthTop = 0.5f,
                PaddingLeft = 0,
                PaddingRight = 0,
                BorderColor = new BaseColor(0, 0, 0),
                NoWrap = false
            };
            return cell;
        }


        /// <summary>
        /// Arial supplies the 10-point, bold 14-point and bold 10-point fonts, and the
        /// three-of-nine base font supplies a 20-point font that goes only to the info block. The
        /// info block is added first, then one table per material in the holder's order.
        /// </summary>
        protected override void GenerateContents(Document document, PdfWriter writer)
        {
            var arialBaseFont = arialFontFactory.Get();
            var normalTableFont = new Font(arialBaseFont, 10);
            var headerTableFont = new Font(arialBaseFont, 14, Font.BOLD);
            var headerTableFont2 = new Font(arialBaseFont, 10, Font.BOLD);

            var threeOfNineBaseFont = threeOfNineFontFactory.Get();
            
            var titleFont = new Font(threeOfNineBaseFont, 20);

            document.Add(CreateTableWithInfoBlockHeader(normalTableFont, headerTableFont, titleFont));

            foreach (var optimizationsForMaterial in processedJobResultsHolder.OptimizationsPerMaterial)
            {
                var piecesForMaterial = optimizationsForMaterial.PlacedPieces;
                // headerTableFont2 fills the section method's bodyFont parameter and so styles the
                // header rows, while normalTableFont styles the piece rows.
                document.Add(CreatePdfPTableWithSectionPieces(normalTableFont, headerTableFont2, piecesForMaterial, optimizationsForMaterial.MaterialUid));
            }
        }
    }
}
