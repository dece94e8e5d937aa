/*
 * Builds a landscape A4 PDF report that shows each optimized sheet layout as an info table
 * followed by a scaled drawing of the sheet and an edging and grain key. GenerateContents drives
 * the work: for each unique sheet it repeats once per occurrence, adds the table from
 * BuildLayoutGroupInformation, then calls SetOptimizationRenderSettings, which draws the sheet and
 * then places the edging key, edging image and grain text in that order. The table pairs the job
 * info block with a list of the sheet's panels grouped by size. Widths, paddings, borders,
 * alignments and offsets are read from EmbeddedLayoutData at fixed offsets. The constructor fixes
 * page size, margins, orientation and the start-on-new-page flag before any content is generated.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using App.Holders;
using iTextSharp.text;
using iTextSharp.text.pdf;
using LorlaLia.Domain.Job.Interfaces;
using LorlaLia.Domain.Materials.Interfaces;
using LorlaLia.Infrastructure.Interfaces;
using LorlaLia.Infrastructure.OptimizationRenderSettings;
using LorlaLia.Infrastructure.OptimizationRenderSettings.Interfaces;
using LorlaLia.Interfaces;
using LorlaLia.Languages.Properties;
using LorlaLia.Measurements.Interfaces;
using LorlaLia.OptimizationRender;
using LorlaLia.OptimizationRender.BaseRenderers.Pdf;
using LorlaLia.OptimizationRender.General;
using LorlaLia.OptimizationRender.Interfaces;
using LorlaLia.Optimize.Interfaces;
using LorlaLia.Report;
using LorlaLia.Report.Interfaces;
using LorlaLia.Report.Interfaces.FontFactories;
using LorlaLia.Settings.Interfaces;
using LorlaLia.Domain.Optimizer.Interfaces;
using Font = iTextSharp.text.Font;
using Image = iTextSharp.text.Image;

namespace LorlaLia.Reports.LayoutNGReport
{
    /// <summary>
    /// Report subclass whose GenerateContents override is the entry point; every other method here
    /// is a helper reached from it or from the constructor.
    /// </summary>
    public class JobNoGroupingLayout : Report.Report
    {
        private readonly IJob _job;
        private readonly IPageSizeFactory _pageSizeFactory;
        private readonly IRightToLeftText _rightToLeftText;
        private readonly IArialFontFactory _arialFontFactory;
        private readonly IPhraseFactory _phraseFactory;
        private readonly IPdfCellFactory _pdfCellFactory;
        private readonly IPdfTableFactory _pdfTableFactory;
        private readonly IOptimizationRenderSettingsGeneral _optimizationRenderSettingsGeneral;
        private readonly IProcessedJobResultsHolder _processedJobResultsHolder;
        /// <summary>
        /// Not readonly because SetOptimizationRenderSettings replaces it on every sheet drawn,
        /// binding it to that call's renderer; no other method here reads it.
        /// </summary>
        private IOptimizationRender _optimizationRender;
        private readonly IOptimizationRenderSettings _optimizationRenderSettings;
        private readonly IEdgingDashPatterns _edgingDashPatterns;
        /// <summary>
        /// Built in the constructor with this report and the shared factories; only
        /// BuildLayoutGroupInformation uses it, to make the left info block.
        /// </summary>
        private readonly InfoBlockBuilder _infoBlockBuilder;
        private readonly IConvertMeasurementToText _convertMeasurementToText;
        private readonly SheetPanelsFactory _sheetPanelsFactory;
        private readonly RenderRectFactory _renderRectFactory;
        private readonly PanelLabelTextDeterminer _panelLabelTextDeterminer;
        private readonly ISettingsLocalization _settingsLocalization;
        /// <summary>
        /// Created here rather than injected, and handed to each PdfBaseRenderer made for a sheet.
        /// </summary>
        private readonly INormalizeRect _normalizeRect;
        private readonly INoDataTableBuilder _noDataTableBuilder;
        private readonly ILorlaLiaEnvironment _lorlaLiaEnvironment;
        private readonly IPdfCellExtensions _pdfCellExtensions;
        private readonly IBaseFontFactory _baseFontFactory;

        public JobNoGroupingLayout(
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
            IProcessedJobResultsHolder processedJobResultsHolder,
            OptimizationRenderSettingsGeneralFactory optimizationRenderSettingsGeneralFactory,
            IOptimizationRenderSettings optimizationRenderSettings,
            IEdgingDashPatterns edgingDashPatterns,
            IConvertMeasurementToText convertMeasurementToText,
            IUniqueLayoutDisplayGenerator uniqueLayoutDisplayGenerator,
            SheetPanelsFactory sheetPanelsFactory,
            RenderRectFactory renderRectFactory,
            PanelLabelTextDeterminer panelLabelTextDeterminer,
            ISettingsLocalization settingsLocalization,
            INoDataTableBuilder noDataTableBuilder,
            ILorlaLiaEnvironment lorlaLiaEnvironment,
            IPdfCellExtensions pdfCellExtensions,
            IBaseFontFactory baseFontFactory
            )
            : base(pageMarginFactory, pageSizeFactory, reportSectionHeaderBuilder, reportSectionFooterBuilder)
        {
            _baseFontFactory = baseFontFactory;
            _lorlaLiaEnvironment = lorlaLiaEnvironment;
            _job = job;
            _pageSizeFactory = pageSizeFactory;
            _rightToLeftText = rightToLeftText;
            _arialFontFactory = arialFontFactory;
            _phraseFactory = phraseFactory;
            _pdfCellFactory = pdfCellFactory;
            _pdfTableFactory = pdfTableFactory;
            _processedJobResultsHolder = processedJobResultsHolder;
            _optimizationRenderSettings = optimizationRenderSettings;
            _edgingDashPatterns = edgingDashPatterns;
            _convertMeasurementToText = convertMeasurementToText;
            _sheetPanelsFactory = sheetPanelsFactory;
            _renderRectFactory = renderRectFactory;
            _panelLabelTextDeterminer = panelLabelTextDeterminer;
            _settingsLocalization = settingsLocalization;
            _noDataTableBuilder = noDataTableBuilder;
            // Page size, margins and orientation must all be in Settings before GenerateContents
            // runs, because it reads Settings.Margin to size the materials cell and the drawing
            // area.
            SetPageSize();
            // The two stored values are the top and bottom margins; the top value is reused for
            // left and right by the method below.
            SetPageSizeMarginIteratorsAccordingToRightToLeftTextSetting(EmbeddedLayoutData.ReadSingle(860), EmbeddedLayoutData.ReadSingle(864));
            SetPageToBeLandscapeAccordingToRightToLeftTextSetting();
            // Any non-zero stored value turns StartOnNewPage on; zero leaves it off.
            Settings.StartOnNewPage = EmbeddedLayoutData.ReadInt32(868) != 0;
            // This assignment must stay above the InfoBlockBuilder construction, which receives
            // this field; placed below it, the builder would get null.
            _pdfCellExtensions = pdfCellExtensions;
            _infoBlockBuilder = new InfoBlockBuilder(this, _pdfTableFactory, _rightToLeftText, _pdfCellFactory, _phraseFactory, _processedJobResultsHolder, uniqueLayoutDisplayGenerator,
                convertMeasurementToText, _pdfCellExtensions);
            // Print settings are created once here and shared by every MaterialRow label choice
            // and every Draw call.
            _optimizationRenderSettingsGeneral = optimizationRenderSettingsGeneralFactory.CreatePrintSettings();
            _normalizeRect = new NormalizeRect();

        }

        private string GetTextLeftToRightBasedOnSetting(string regular, string opposite)
        {
            // When dimensions show the length first this returns the first argument, otherwise the
            // second. Its partner below does the reverse, so a pair of calls puts two values in
            // swapped columns.
            return _settingsLocalization.DimensionsDisplayLengthFirst ? regular : opposite;
        }

        /// <summary>
        /// Example: with length first, GetTextLeftToRightBasedOnSetting("L", "W") gives "L" and
        /// this method gives "W"; with the setting off they give "W" and "L".
        /// </summary>
        private string GetTextRightToLeftBasedOnSetting(string regular, string opposite)
        {
            return _settingsLocalization.DimensionsDisplayLengthFirst ? opposite : regular;
        }

        /// <summary>
        /// Despite the name, the orientation is always landscape and no setting is consulted.
        /// </summary>
        private void SetPageToBeLandscapeAccordingToRightToLeftTextSetting()
        {
            Settings.Orientation = PageOrientation.Landscape;
        }

        /// <summary>
        /// Only top and bottom are taken as arguments; left and right copy top, so a call with 20
        /// and 30 gives 20 at top, left and right and 30 at the bottom.
        /// </summary>
        private void SetPageSizeMarginIteratorsAccordingToRightToLeftTextSetting(float top, float bottom)
        {
            Settings.Margin.Bottom = bottom;
            Settings.Margin.Top = top;
            Settings.Margin.Left = top;
            Settings.Margin.Right = top;
        }

        private void SetPageSize()
        {
            Settings.PageSize = _pageSizeFactory.CreateA4();
        }

        private PdfPTable BuildMaterialsExckudedSimplePdfTable(Font titleFont, Font subTitleFont, Dictionary<string, OptimizedPanelSlot> materialDictionary, string materialCode)
        {
            // Four columns are requested, with the header cell as the template for heading cells.
            // The four widths are passed through to the factory as given.
            var simplePdfTable = _pdfTableFactory.Create(4, HeaderCell(), _rightToLeftText.TextLeftToRight, new List<float>() { 630, 0, 30, 0 });
            simplePdfTable.TotalWidth = EmbeddedLayoutData.ReadSingle(436);
            // Three caption rows (material name, thickness, panels caption) each span a stored
            // column count; then four heading cells and one MaterialRow per size group fill the
            // four columns. SheetMaterial is looked up once for each of the first two rows.
            PhraseRow(subTitleFont, EmbeddedLayoutData.ReadInt32(440), simplePdfTable, SheetMaterial(materialCode).Name);
            PhraseRow(subTitleFont, EmbeddedLayoutData.ReadInt32(444), simplePdfTable, Resources.Thickness + Resources.Separator + SheetMaterial(materialCode).Thickness);
            PhraseRow(subTitleFont, EmbeddedLayoutData.ReadInt32(448), simplePdfTable, Resources.Panels);
            SimpleRow(Resources.Panel, titleFont, simplePdfTable);
            SimpleRow(GetTextLeftToRightBasedOnSetting(Resources.Length, Resources.Width), titleFont, simplePdfTable);
            SimpleRow(GetTextRightToLeftBasedOnSetting(Resources.Length, Resources.Width), titleFont, simplePdfTable);
            SimpleRow(Resources.Qty, titleFont, simplePdfTable);
            // Rows follow the dictionary's enumeration order; each row's quantity is the group
            // count held in Index.
            foreach (var item in materialDictionary)
            {
                MaterialRow(item.Value, titleFont, simplePdfTable);
            }
            return simplePdfTable;
        }

        /// <summary>
        /// Adds one caption cell spanning 'column' columns; border widths, padding and alignment
        /// come from fixed stored offsets, so every caption row is styled alike.
        /// </summary>
        private void PhraseRow(Font subTitleFont, int column, PdfPTable table, string text)
        {
            var cell = new PdfPCell(_phraseFactory.Create(text,
                subTitleFont));
            cell.Colspan = column;
            _pdfCellExtensions.SetBorderWidth(cell, EmbeddedLayoutData.ReadSingle(452), EmbeddedLayoutData.ReadSingle(456), EmbeddedLayoutData.ReadSingle(460), EmbeddedLayoutData.ReadSingle(464));
            _pdfCellExtensions.SetPadding(cell, EmbeddedLayoutData.ReadSingle(468), EmbeddedLayoutData.ReadSingle(472), EmbeddedLayoutData.ReadSingle(476), EmbeddedLayoutData.ReadSingle(480));
            cell.HorizontalAlignment = EmbeddedLayoutData.ReadInt32(484);
            table.AddCell(cell);
        }

        /// <summary>
        /// Adds one single-column heading cell with its own stored border, padding and alignment,
        /// separate from the caption style in PhraseRow.
        /// </summary>
        private void SimpleRow(string text, Font font, PdfPTable table)
        {
            var simpleCell = new PdfPCell(_phraseFactory.Create(text, font));
            _pdfCellExtensions.SetBorderWidth(simpleCell, EmbeddedLayoutData.ReadSingle(488), EmbeddedLayoutData.ReadSingle(492), EmbeddedLayoutData.ReadSingle(496), EmbeddedLayoutData.ReadSingle(500));
            _pdfCellExtensions.SetPadding(simpleCell, EmbeddedLayoutData.ReadSingle(504), EmbeddedLayoutData.ReadSingle(508), EmbeddedLayoutData.ReadSingle(512), EmbeddedLayoutData.ReadSingle(516));
            simpleCell.HorizontalAlignment = EmbeddedLayoutData.ReadInt32(520);
            table.AddCell(simpleCell);
        }

        private void MaterialRow(OptimizedPanelSlot slot, Font titleFont, PdfPTable table)
        {
            string label, width, height;
            // The label defaults to the decimal symbol index; only when the piece symbol option
            // equals the stored value is it replaced by the letter form from NumberToLetters.
            int panelNumber = slot.Panel.SymbolIndex;
            label = panelNumber.ToString();
            if ((int)_optimizationRenderSettingsGeneral.PieceSymbolOption == EmbeddedLayoutData.ReadInt32(524))
            {
                label = PanelLabelTextDeterminer.NumberToLetters(slot.Panel.SymbolIndex);
            }
            table.AddCell(_phraseFactory.Create(label, titleFont));
            // Width and length of the linked input piece are formatted by the measurement
            // converter, then sent through the paired setting helpers so their column order
            // follows DimensionsDisplayLengthFirst.
            width = _convertMeasurementToText.ConvertBaseMeasureToString(slot.Panel.LinkedOptimizationInputPiece.Width);
            height = _convertMeasurementToText.ConvertBaseMeasureToString(slot.Panel.LinkedOptimizationInputPiece.Length);
            table.AddCell(_phraseFactory.Create(GetTextLeftToRightBasedOnSetting(width, height), titleFont));
            table.AddCell(_phraseFactory.Create(GetTextRightToLeftBasedOnSetting(width, height), titleFont));
            // The fourth column is the quantity: Index holds how many panels GroupMaterials
            // counted for this size, not a position.
            table.AddCell(_phraseFactory.Create(slot.Index.ToString(), titleFont));
        }

        private LorlaLia.Domain.Materials.Interfaces.ISheetMaterial SheetMaterial(string materialName)
        {
            // UIDs are compared by ordinal, case-sensitive equality. FirstOrDefault gives null
            // when no used material matches, and the callers then read Name and Thickness from
            // the result, so the sheet's material UID must match a used material.
            return _processedJobResultsHolder.UsedMaterials.UsedSheetMaterials.FirstOrDefault(c => string.Equals(c.UID, materialName));
        }

        /// <summary>
        /// Builds the two-column block shown for each sheet occurrence: the job info block and the
        /// materials table side by side.
        /// </summary>
        private PdfPTable BuildLayoutGroupInformation(Document document, Font titleFont, Font informationFont, Font subTitleFont, IUniqueOptimizedSheet optimizedSheet, int layoutUniqueId)
        {
            // Widths 630 and 250 go to the factory as given; the materials cell is added first
            // below, so it takes the first slot.
            var table = _pdfTableFactory.Create(2, _pdfCellFactory.CreateDefaultCell2(), _rightToLeftText.TextLeftToRight, new List<float>() { 630, 250 });
            table.TotalWidth = EmbeddedLayoutData.ReadSingle(540);
            table.HorizontalAlignment = EmbeddedLayoutData.ReadInt32(544);
            table.SpacingAfter = EmbeddedLayoutData.ReadSingle(548);
            var leftCell = new PdfPCell(_infoBlockBuilder.BuildInfoBlockHeader(_job, titleFont, subTitleFont, optimizedSheet, layoutUniqueId));
            leftCell.Colspan = EmbeddedLayoutData.ReadInt32(552);
            leftCell.HorizontalAlignment = EmbeddedLayoutData.ReadInt32(556);
            _pdfCellExtensions.SetBorderWidth(leftCell, EmbeddedLayoutData.ReadSingle(560), EmbeddedLayoutData.ReadSingle(564), EmbeddedLayoutData.ReadSingle(568), EmbeddedLayoutData.ReadSingle(572));
            // The sheet's panels are grouped by size, and the sheet's material UID picks the
            // material whose name and thickness head the materials table.
            var materialDictionary = GroupMaterials(optimizedSheet.LayoutPanels);
            var materialCode = optimizedSheet.Material.MaterialUid;
            var rightCell = new PdfPCell(BuildMaterialsExckudedSimplePdfTable(titleFont, informationFont, materialDictionary, materialCode));
            rightCell.Colspan = EmbeddedLayoutData.ReadInt32(576);
            // The materials cell is fixed to the height between the top and bottom margins; for
            // example a page height of 595 with margins of 20 and 20 gives 555.
            rightCell.FixedHeight = document.PageSize.Height - Settings.Margin.Top - Settings.Margin.Bottom;
            rightCell.HorizontalAlignment = EmbeddedLayoutData.ReadInt32(580);
            _pdfCellExtensions.SetBorderWidth(rightCell, EmbeddedLayoutData.ReadSingle(584), EmbeddedLayoutData.ReadSingle(588), EmbeddedLayoutData.ReadSingle(592), EmbeddedLayoutData.ReadSingle(596));


            // The materials cell is added before the info cell, so it comes first in cell order;
            // swapping these two lines swaps the blocks.
            table.AddCell(rightCell);
            table.AddCell(leftCell);
            return table;
        }

        /// <summary>
        /// Groups panels by their width x length text, so panels of equal size share one row
        /// whatever their number. The first panel seen for a size is kept as the row's
        /// representative, and Index counts how many share that size. For example, three 600x400
        /// panels and one 300x200 panel give two entries with counts 3 and 1. An empty sequence
        /// gives an empty dictionary, so the table gets headings and no rows.
        /// </summary>
        private static Dictionary<string, OptimizedPanelSlot> GroupMaterials(IEnumerable<IOptimizedPanel> optimizedPanels)
        {
            var materialDictionary = new Dictionary<string, OptimizedPanelSlot>();
            foreach (var optimizedPanel in optimizedPanels)
            {
                var key = string.Concat(optimizedPanel.LinkedOptimizationInputPiece.Width.ToString(), "x", optimizedPanel.LinkedOptimizationInputPiece.Length.ToString());



                if (materialDictionary.ContainsKey(key))
                {
                    materialDictionary[key].Index += 1;
                }
                else
                {
                    materialDictionary.Add(key, new OptimizedPanelSlot(optimizedPanel, 1));
                }
            }
            return materialDictionary;
        }

        private PdfPCell HeaderCell()
        {
            var headerCell = new PdfPCell();
            headerCell.MinimumHeight = EmbeddedLayoutData.ReadSingle(608);
            headerCell.HorizontalAlignment = EmbeddedLayoutData.ReadInt32(612);
            headerCell.PaddingLeft = EmbeddedLayoutData.ReadSingle(616);
            headerCell.PaddingRight = EmbeddedLayoutData.ReadSingle(620);
            headerCell.PaddingTop = EmbeddedLayoutData.ReadSingle(624);
            headerCell.PaddingBottom = EmbeddedLayoutData.ReadSingle(628);
            headerCell.BorderWidth = EmbeddedLayoutData.ReadSingle(632);
            headerCell.ExtraParagraphSpace = EmbeddedLayoutData.ReadSingle(636);
            headerCell.BackgroundColor = new BaseColor(EmbeddedLayoutData.ReadInt32(640), EmbeddedLayoutData.ReadInt32(644), EmbeddedLayoutData.ReadInt32(648));
            headerCell.NoWrap = _rightToLeftText.TextLeftToRight;
            return headerCell;
        }

        protected override void GenerateContents(Document document, PdfWriter writer)
        {
            // All three fonts share one Arial base font: 9-point normal for subtitles and
            // information, 14-point for titles and the panel table cells.
            BaseFont baseFont = _arialFontFactory.Get();
            var subTitleFont = new Font(baseFont, 9, Font.NORMAL);

            var informationFont = new Font(baseFont, 9, Font.NORMAL);
            var titleFont = new Font(baseFont, 14);
            // layoutUniqueId starts from a stored value and grows by 2 before each printed
            // occurrence, so a start of n gives n+2, n+4 and so on across all sheets.
            int layoutUniqueId = EmbeddedLayoutData.ReadInt32(672);

            // An empty sheet collection adds the no-data table in place of any layout.
            if (_processedJobResultsHolder.UniqueOptimizedSheets.Any() ? false : true)
            {
                document.Add(_noDataTableBuilder.Build());
            }
            foreach (IUniqueOptimizedSheet optimizedSheet in _processedJobResultsHolder.UniqueOptimizedSheets.SortedOptimizedSheets)
            {
                // A sheet used several times is printed once per occurrence, each copy getting its
                // own info table, drawing and id.
                for (int i = 0; i < optimizedSheet.Occurances; i++)
                {
                    layoutUniqueId += 2;
                    var addOptimizedSheet =
                        document.Add(BuildLayoutGroupInformation(document, titleFont, informationFont, subTitleFont, optimizedSheet, layoutUniqueId));
                    SetOptimizationRenderSettings(writer, document, optimizedSheet);
                    // A new page is forced only after occurrences of the sheet that is
                    // reference-equal to the last element of UniqueOptimizedSheets, while the loop
                    // itself walks SortedOptimizedSheets; other sheets get no explicit break here.
                    if (optimizedSheet == _processedJobResultsHolder.UniqueOptimizedSheets.Last())
                    {
                        var addOrderEnder = document.NewPage();
                    }
                }
            }
        }

        /// <summary>
        /// Fits the sheet drawing into the area inside the page margins plus stored extras, draws
        /// it, then draws the key. Called once per printed occurrence.
        /// </summary>
        private void SetOptimizationRenderSettings(PdfWriter writer, Document document, IUniqueOptimizedSheet optimizedSheet)
        {
            float leftMargin = Settings.Margin.Left + EmbeddedLayoutData.ReadSingle(696);
            float topMargin = Settings.Margin.Top + EmbeddedLayoutData.ReadSingle(700);
            float rightMargin = Settings.Margin.Right + EmbeddedLayoutData.ReadSingle(704);
            float bottomMargin = Settings.Margin.Bottom + EmbeddedLayoutData.ReadSingle(708);

            // When the run direction equals the stored value, the left and right extras are
            // replaced by a second pair of stored offsets; top and bottom keep theirs.
            if (_rightToLeftText.RunDirection == EmbeddedLayoutData.ReadInt32(712))
            {
                leftMargin = Settings.Margin.Left + EmbeddedLayoutData.ReadSingle(716);
                rightMargin = Settings.Margin.Right + EmbeddedLayoutData.ReadSingle(720);
            }

            float usablePageHeight = document.PageSize.Height - topMargin - bottomMargin;
            float usablePageWidth = document.PageSize.Width - leftMargin - rightMargin;

            // The smaller ratio is used so the whole sheet fits both ways; e.g. an 800 by 500
            // usable area and a 2440 by 1220 sheet give 0.328 wide and 0.410 high, so 0.328 is
            // used and width is the limit.
            double heightRatio = usablePageHeight / optimizedSheet.Position.Height;
            double widthRatio = usablePageWidth / optimizedSheet.Position.Width;

            double renderRatio = Math.Min(heightRatio, widthRatio);
            writer.RunDirection = _rightToLeftText.RunDirection;
            PdfContentByte linePdfContentByte = writer.DirectContent;
            // A new renderer and OptimizationRender are built per call because margins and ratio
            // are fixed in them; Draw labels each panel by its Name.
            var pdfBaseRenderer = new PdfBaseRenderer(linePdfContentByte, topMargin, leftMargin, renderRatio,
                document.PageSize.Height, optimizedSheet.Size.Length, optimizedSheet.Size.Width, _normalizeRect, _baseFontFactory);
            _optimizationRender = new LorlaLia.OptimizationRender.OptimizationRender(pdfBaseRenderer, _convertMeasurementToText, _sheetPanelsFactory , _renderRectFactory,_panelLabelTextDeterminer,_lorlaLiaEnvironment, _optimizationRenderSettings);
            _optimizationRender.Draw(optimizedSheet, _optimizationRenderSettingsGeneral, _edgingDashPatterns, panel => panel.Name);
            
            // The key text uses Times Roman with CP1252 encoding, not the Arial font of the
            // tables.
            BaseFont bf1 = BaseFont.CreateFont(BaseFont.TIMES_ROMAN, BaseFont.CP1252, true);
            // Both start at zero and are overwritten by DrawEdgingKey through out before they are
            // read.
            float labelGroupingHeight = 0, labelGroupingWidth = 0;

            var edgingKeyRenderer = new EdgingKeyRenderer(_rightToLeftText, _edgingDashPatterns, Footer, _processedJobResultsHolder, _phraseFactory);
            edgingKeyRenderer.DrawEdgingKey(linePdfContentByte, bf1, document, out labelGroupingHeight, out labelGroupingWidth);
            // Order matters here. The edging key fills the two grouping values through out. The
            // image and its label are then placed from them, and the returned height is written
            // back into the same variable. The grain text that follows therefore sits above the
            // edging image.
            InlineImageFor(document, labelGroupingHeight, labelGroupingWidth, linePdfContentByte, bf1, optimizedSheet, out labelGroupingHeight);
            KeyTextFor(linePdfContentByte, bf1, labelGroupingHeight, labelGroupingWidth, optimizedSheet);
        }

        /// <summary>
        /// Draws the grain caption, a stroked line and the grain-direction text at points offset
        /// from the grouping position and lifted by Footer.Height so they clear the footer.
        /// </summary>
        private void KeyTextFor(PdfContentByte linePdfContentByte, BaseFont bf1, float labelGroupingHeight, float labelGroupingWidth,
            IUniqueOptimizedSheet optimizedSheet)
        {
            linePdfContentByte.BeginText();
            linePdfContentByte.SetFontAndSize(bf1, EmbeddedLayoutData.ReadSingle(728));
            linePdfContentByte.ShowTextAlignedKerned(EmbeddedLayoutData.ReadInt32(732), Resources.Grain, labelGroupingWidth + EmbeddedLayoutData.ReadSingle(736),
                EmbeddedLayoutData.ReadSingle(740) + labelGroupingHeight + Footer.Height, EmbeddedLayoutData.ReadSingle(744));
            linePdfContentByte.EndText();
            linePdfContentByte.SetLineWidth(EmbeddedLayoutData.ReadSingle(748));
            linePdfContentByte.MoveTo(labelGroupingWidth, EmbeddedLayoutData.ReadSingle(752) + labelGroupingHeight + EmbeddedLayoutData.ReadSingle(756) + Footer.Height);
            linePdfContentByte.LineTo(labelGroupingWidth + EmbeddedLayoutData.ReadSingle(760), EmbeddedLayoutData.ReadSingle(764) + labelGroupingHeight + EmbeddedLayoutData.ReadSingle(768) + Footer.Height);
            linePdfContentByte.Stroke();

            // labelGroupingHeight is a local copy, so this only moves the grain-direction text
            // below the caption; the caller's value is unchanged.
            labelGroupingHeight -= EmbeddedLayoutData.ReadSingle(772);

            linePdfContentByte.BeginText();
            linePdfContentByte.SetFontAndSize(bf1, EmbeddedLayoutData.ReadSingle(776));
            // The direction text is the localized caption joined to a stored string.
            linePdfContentByte.ShowTextAlignedKerned(EmbeddedLayoutData.ReadInt32(780), string.Concat(Resources.GrainDirection, EmbeddedLayoutStrings.ReadString(52)), labelGroupingWidth + EmbeddedLayoutData.ReadSingle(784),
                EmbeddedLayoutData.ReadSingle(788) + labelGroupingHeight + Footer.Height, EmbeddedLayoutData.ReadSingle(792));
            linePdfContentByte.EndText();
        }

        /// <summary>
        /// Places the edging image, its caption and a stroked line at the grouping position, then
        /// returns the height raised by a stored step so the next key item goes above it.
        /// </summary>
        private void InlineImageFor(Document document, float labelGroupingHeight, float labelGroupingWidth, PdfContentByte linePdfContentByte, BaseFont bf1,
            IUniqueOptimizedSheet optimizedSheet, out float nextLabelGroupingHeight)
        {
            
            // ApplicationPath is joined to the file name with no separator, so it must already
            // end with one for the resource path to resolve. Sheets with grain use the top-edging
            // image.
            var url = optimizedSheet.Material.HasGrain ? new Uri(string.Concat(_lorlaLiaEnvironment.ApplicationPath, "Resources\\GROUP_EDGING_TOP.jpg")) : new Uri(string.Concat(_lorlaLiaEnvironment.ApplicationPath, "Resources\\GROUP_EDGING.jpg"));
            
            
            var instance = Image.GetInstance(url);
            // The image is scaled by stored horizontal and vertical percentages and positioned
            // absolutely, so document.Add puts it at that point rather than in the text flow.
            instance.ScalePercent(EmbeddedLayoutData.ReadSingle(796), EmbeddedLayoutData.ReadSingle(800));
            instance.SetAbsolutePosition(labelGroupingWidth + EmbeddedLayoutData.ReadSingle(804), EmbeddedLayoutData.ReadSingle(808) + labelGroupingHeight + Footer.Height);
            document.Add(instance);

            linePdfContentByte.BeginText();
            linePdfContentByte.SetFontAndSize(bf1, EmbeddedLayoutData.ReadSingle(812));
            linePdfContentByte.ShowTextAlignedKerned(EmbeddedLayoutData.ReadInt32(816), Resources.Edging, labelGroupingWidth + EmbeddedLayoutData.ReadSingle(820),
                EmbeddedLayoutData.ReadSingle(824) + labelGroupingHeight + Footer.Height, EmbeddedLayoutData.ReadSingle(828));

            linePdfContentByte.EndText();
            linePdfContentByte.SetLineWidth(EmbeddedLayoutData.ReadSingle(832));
            linePdfContentByte.MoveTo(labelGroupingWidth, EmbeddedLayoutData.ReadSingle(836) + labelGroupingHeight + EmbeddedLayoutData.ReadSingle(840) + Footer.Height);
            linePdfContentByte.LineTo(labelGroupingWidth + EmbeddedLayoutData.ReadSingle(844), EmbeddedLayoutData.ReadSingle(848) + labelGroupingHeight + EmbeddedLayoutData.ReadSingle(852) + Footer.Height);
            linePdfContentByte.Stroke();

            // The incoming height plus the stored step is handed back through the out parameter;
            // since labelGroupingHeight is a copy, only the out value reaches the caller.
            labelGroupingHeight += EmbeddedLayoutData.ReadSingle(856);
            nextLabelGroupingHeight = labelGroupingHeight;
        }
    }

}
