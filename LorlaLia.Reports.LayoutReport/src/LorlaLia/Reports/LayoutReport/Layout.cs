/*
 * Builds a PDF report page for one optimized sheet layout. The constructor sets an A4 page, the
 * margins, the orientation and the start-on-new-page flag in the base report's Settings.
 * GenerateContents then either adds a no-data table, or adds a flowing table and draws the layout
 * diagram straight onto the writer's direct content. The flowing table pairs a per-size panel
 * summary with a job info block. The diagram step scales the sheet into the area inside the
 * margins, then passes positions from the edging key to the grain note, and from the note to the
 * sample-view key and the sheet quantity. Most sizes, paddings, colours, alignments and offsets
 * come from EmbeddedData reads at fixed offsets.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using App.Landmarks;
using iTextSharp.text;
using iTextSharp.text.pdf;
using LorlaLia.Domain.Job.Interfaces;
using LorlaLia.Domain.Materials.Interfaces;
using LorlaLia.Domain.Optimizer.Interfaces;
using LorlaLia.Infrastructure.Interfaces;
using LorlaLia.Infrastructure.OptimizationRenderSettings;
using LorlaLia.Infrastructure.OptimizationRenderSettings.Interfaces;
using LorlaLia.Interfaces;
using LorlaLia.Measurements.Interfaces;
using LorlaLia.OptimizationRender;
using LorlaLia.OptimizationRender.BaseRenderers.Pdf;
using LorlaLia.OptimizationRender.Interfaces;
using LorlaLia.Optimize.Interfaces;
using LorlaLia.Report;
using LorlaLia.Report.Interfaces;
using LorlaLia.Report.Interfaces.FontFactories;
using LorlaLia.Settings.Interfaces;

namespace LorlaLia.Reports.LayoutReport
{
    /// <summary>
    /// Report page for the single sheet held in currentLayout. The base Report class drives page
    /// setup and calls GenerateContents with the open document and writer.
    /// </summary>
    public class Layout : Report.Report
    {
         private readonly IJob currentJob;
         private readonly IPageSizeFactory pageSizeFactory;
         private readonly IRightToLeftText _rightToLeftText;
         private readonly IArialFontFactory _arialBoldRegularFactory;
         private readonly IPhraseFactory phraseHolder;

         private readonly IOptimizationRenderSettingsGeneral optimizationRenderSettingsGeneral;

         private readonly IPdfCellFactory pdfCellHolder;
         private readonly IPdfTableFactory pdfTableFactory;
         private readonly IProcessedJobResultsHolder processedJobsResultsHolder;

         /// <summary>
         /// This renderer is not readonly: drawOptimization builds a new one on every call, because
         /// each one is bound to the content byte and the scale worked out for that page.
         /// </summary>
         private IOptimizationRender optimizedPanelsInfoRenderer;
         private readonly IOptimizationRenderSettings optimizationRenderSettings;
         private readonly IEdgingDashPatterns edgingDashPatterns;
         /// <summary>
         /// Built in the constructor with this report passed in. It supplies the job info block
         /// that sits beside the summary table.
         /// </summary>
         private readonly InfoBlockBuilder infoBlockBuilder;
         private readonly IConvertMeasurementToText _converter;
         /// <summary>
         /// When this is null, GenerateContents writes only the no-data table, and none of the
         /// layout drawing methods run.
         /// </summary>
         private readonly IUniqueOptimizedSheet currentLayout;
         private readonly PanelLabelTextDeterminer panelLabelTextDeterminer;
         private readonly ISettingsLocalization settingsLocalization;
         private readonly SheetPanelsFactory sheetPanelsFactory;
         private readonly RenderRectFactory renderRectFactory;
         private readonly INoDataTableBuilder noDataTableBuilder;
         private readonly ILorlaLiaEnvironment lorlaLiaEnvironment;
        private readonly IBaseFontFactory baseFontFactory;
        private readonly INormalizeRect _normalizeRect;
        private readonly IPdfCellExtensions _pdfCellExtensions;

        public Layout( IJob job,
                       IPageSizeFactory pageSizeFactory,
                       IPageMarginFactory pageMarginFactory,
                       IReportSectionHeaderBuilder reportSectionHeaderBuilder,
                       IReportSectionFooterBuilder reportSectionFooterBuilder,
                       IRightToLeftText rightToLeftText,
                       LorlaLia.Report.Interfaces.FontFactories.IArialFontFactory arialFontFactory,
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
                       IUniqueOptimizedSheet currentLayout,
                       PanelLabelTextDeterminer panelLabelTextDeterminer,
                       ISettingsLocalization settingsLocalization,
                       INoDataTableBuilder noDataTableBuilder,
                       ILorlaLiaEnvironment lorlaLiaEnvironment,
                       IPdfCellExtensions pdfCellExtensions,
                       IBaseFontFactory baseFontFactory)
            : base ( pageMarginFactory, pageSizeFactory, reportSectionHeaderBuilder, reportSectionFooterBuilder )
        {
            this.baseFontFactory = baseFontFactory;
            currentJob = job;
            this.pageSizeFactory = pageSizeFactory;
            this._rightToLeftText = rightToLeftText;
            _arialBoldRegularFactory = arialFontFactory;
            phraseHolder = phraseFactory;
            pdfCellHolder = pdfCellFactory;
            this.pdfTableFactory = pdfTableFactory;
            processedJobsResultsHolder = processedJobResultsHolder;
            this.optimizationRenderSettings = optimizationRenderSettings;
            this.edgingDashPatterns = edgingDashPatterns;
            _converter = convertMeasurementToText;
            this.sheetPanelsFactory = sheetPanelsFactory;
            this.renderRectFactory = renderRectFactory;
            this.currentLayout = currentLayout;
            this.panelLabelTextDeterminer = panelLabelTextDeterminer;
            this.settingsLocalization = settingsLocalization;
            this.noDataTableBuilder = noDataTableBuilder;
            // These Settings calls run before anything is drawn. createMaterialListTable and
            // drawOptimization later read Settings.PageSize and Settings.Margin, so the page size
            // and margins must be in place at that point.
            setPageHeight();
            // The first value becomes the left, right and bottom margin, and the second becomes
            // the top margin. See setPageMargins.
            setPageMargins( EmbeddedData.ReadSingle( 820 ), EmbeddedData.ReadSingle( 824 ) );
            setOrientation();
            Settings.StartOnNewPage = EmbeddedData.ReadInt32( 828 ) != 0;

            // This is assigned before infoBlockBuilder is constructed, because that builder
            // receives the field. Moving this line below that call would hand the builder a null
            // reference.
            _pdfCellExtensions = pdfCellExtensions;
            infoBlockBuilder = new InfoBlockBuilder( _arialBoldRegularFactory, this.pdfTableFactory, _rightToLeftText,
                pdfCellHolder, phraseHolder, processedJobsResultsHolder,
                uniqueLayoutDisplayGenerator, currentLayout, convertMeasurementToText, _pdfCellExtensions, this );

            // The print variant of the general render settings. It is used both for the symbol
            // style in the summary rows and for the diagram drawing.
            optimizationRenderSettingsGeneral = optimizationRenderSettingsGeneralFactory.CreatePrintSettings();

            // A NormalizeRect is created here directly rather than injected. It is passed only to
            // the PDF base renderer.
            _normalizeRect = new LorlaLia.OptimizationRender.General.NormalizeRect();
            this.lorlaLiaEnvironment = lorlaLiaEnvironment;
        } // end Layout

        private void setOrientation()
        {
            // The stored integer is cast straight to PageOrientation. No range check is done, so
            // it must match one of the enum's values.
            Settings.Orientation = (PageOrientation)EmbeddedData.ReadInt32( 412 );
        }

        private void setPageMargins( float margin, float topMargin )
        {
            // The top margin is set on its own, and the other three sides share one value.
            Settings.Margin.Top = topMargin;
            Settings.Margin.Left = margin;
            Settings.Margin.Right = margin;
            Settings.Margin.Bottom = margin;
        }

        private void setPageHeight()
        {
            Settings.PageSize = pageSizeFactory.CreateA4();
        }

        private PdfPTable createLayoutSummaryTable( iTextSharp.text.Font arial12RegularFont,
                                                    iTextSharp.text.Font arial12BoldFont,
                                                    Dictionary<string, PanelBinding> materials,
                                                    string materialName )
        {
            // The column count, the header cell and four width percentages set the table's layout.
            // addPanelRow fills one cell for each of these four width entries per panel.
            PdfPTable materialListTable =
                    pdfTableFactory.Create( EmbeddedData.ReadInt32( 416 ), createHeaderCell(),
                                                 runLeftToRight: _rightToLeftText.TextLeftToRight,
                                                 columnWidthPercentages: new List<float>
                                                         {
                                                                 EmbeddedData.ReadSingle( 420 ),
                                                                 EmbeddedData.ReadSingle( 424 ),
                                                                 EmbeddedData.ReadSingle( 428 ),
                                                                 EmbeddedData.ReadSingle( 432 )
                                                         } );
            materialListTable.WidthPercentage = EmbeddedData.ReadSingle( 436 );

            // The three spanned cells above the header row show the material's name, its thickness
            // and an empty filler. getMaterial runs a lookup for each call, so the first two cells
            // each search the used materials separately.
            addTableCell( arial12BoldFont, EmbeddedData.ReadInt32( 440 ), materialListTable,
                          getMaterial( materialName ).Name );
            addTableCell( arial12BoldFont, EmbeddedData.ReadInt32( 444 ), materialListTable,
                          string.Concat( "Thickness", ": ", getMaterial( materialName ).ThicknessString ) );
            addTableCell( arial12BoldFont, EmbeddedData.ReadInt32( 448 ), materialListTable, string.Empty );

            addHeaderCell( "Panel", arial12RegularFont, materialListTable );
            // The two dimension headers use the same swap as the data cells in addPanelRow, so
            // each header stays above its values. With DimensionsDisplayLengthFirst true, the
            // headers read Length then Width; with it false, they read Width then Length.
            addHeaderCell( determineSheetFight( "Length", "Width" ), arial12RegularFont, materialListTable );
            addHeaderCell( determineSheetFightEdging( "Length", "Width" ), arial12RegularFont, materialListTable );
            addHeaderCell( "Qty", arial12RegularFont, materialListTable );

            // The rows come out in the dictionary's enumeration order, with one row for each
            // distinct length-by-width size.
            foreach ( KeyValuePair<string, PanelBinding> material in materials )
            {
                addPanelRow( material.Value, arial12RegularFont, materialListTable );
            }
            return materialListTable;
        }

        /// <summary>
        /// Body cell that can span several columns. Its padding, border widths and alignment come
        /// from the EmbeddedData block beginning at 452.
        /// </summary>
        private void addTableCell( Font font, int colspan, PdfPTable table, String text )
        {
            PdfPCell cell = new PdfPCell( phraseHolder.Create( text, font ) );
            cell.Colspan = colspan;
            _pdfCellExtensions.SetPadding( cell, EmbeddedData.ReadSingle( 452 ), EmbeddedData.ReadSingle( 456 ),
                                           EmbeddedData.ReadSingle( 460 ), EmbeddedData.ReadSingle( 464 ) );
            _pdfCellExtensions.SetBorderWidth( cell, EmbeddedData.ReadSingle( 468 ), EmbeddedData.ReadSingle( 472 ),
                                                EmbeddedData.ReadSingle( 476 ), EmbeddedData.ReadSingle( 480 ) );
            cell.HorizontalAlignment = EmbeddedData.ReadInt32( 484 );
            table.AddCell( cell );
        }

        /// <summary>
        /// Same as addTableCell but with no column span, and it reads its padding, borders and
        /// alignment from the block beginning at 488.
        /// </summary>
        private void addHeaderCell( String text, Font font, PdfPTable table )
        {
            PdfPCell cell = new PdfPCell( phraseHolder.Create( text, font ) );
            _pdfCellExtensions.SetPadding( cell, EmbeddedData.ReadSingle( 488 ), EmbeddedData.ReadSingle( 492 ),
                                           EmbeddedData.ReadSingle( 496 ), EmbeddedData.ReadSingle( 500 ) );
            _pdfCellExtensions.SetBorderWidth( cell, EmbeddedData.ReadSingle( 504 ), EmbeddedData.ReadSingle( 508 ),
                                                EmbeddedData.ReadSingle( 512 ), EmbeddedData.ReadSingle( 516 ) );
            cell.HorizontalAlignment = EmbeddedData.ReadInt32( 520 );
            table.AddCell( cell );
        }

        /// <summary>
        /// Writes four plain cells (label, two dimensions, count), so the table's default cell
        /// formatting applies to them.
        /// </summary>
        private void addPanelRow( PanelBinding panelBinding, Font font, PdfPTable table )
        {
            string label, length, width;
            int panelNumber = panelBinding.Panel.SymbolIndex;
            label = panelNumber.ToString();
            // By default the label is the panel's symbol number. When the piece symbol option
            // equals the embedded value, the same index goes through SheetPanelSymbolConverter to
            // become a letter instead.
            if ( (int)optimizationRenderSettingsGeneral.PieceSymbolOption == EmbeddedData.ReadInt32( 524 ) )
            {
                label = SheetPanelSymbolConverter.ConvertNumberToLetter( panelBinding.Panel.SymbolIndex );
            }
            table.AddCell( phraseHolder.Create( label, font ) );

            // Length and width are converted through the measurement converter, so they show in
            // the user's display units rather than the raw base values.
            length = _converter.ConvertBaseMeasureToString( panelBinding.Panel.LinkedOptimizationInputPiece.Length );
            width = _converter.ConvertBaseMeasureToString( panelBinding.Panel.LinkedOptimizationInputPiece.Width );
            table.AddCell( phraseHolder.Create( determineSheetFight( length, width ), font ) );
            table.AddCell( phraseHolder.Create( determineSheetFightEdging( length, width ), font ) );
            // Index is the panel count built up in createMaterialsUsed, so this is the Qty column.
            table.AddCell( phraseHolder.Create( panelBinding.Index.ToString(), font ) );
        }

        private PdfPCell createHeaderCell()
        {
            PdfPCell headerCell = new PdfPCell();
            headerCell.FixedHeight = EmbeddedData.ReadSingle( 592 );
            headerCell.HorizontalAlignment = EmbeddedData.ReadInt32( 596 );
            headerCell.PaddingBottom = EmbeddedData.ReadSingle( 600 );
            headerCell.PaddingLeft = EmbeddedData.ReadSingle( 604 );
            headerCell.PaddingRight = EmbeddedData.ReadSingle( 608 );
            headerCell.PaddingTop = EmbeddedData.ReadSingle( 612 );
            headerCell.BorderWidth = EmbeddedData.ReadSingle( 616 );
            headerCell.MinimumHeight = EmbeddedData.ReadSingle( 620 );
            headerCell.BackgroundColor = new BaseColor( EmbeddedData.ReadInt32( 624 ), EmbeddedData.ReadInt32( 628 ),
                                                        EmbeddedData.ReadInt32( 632 ) );
            // Ascender use on the header cell follows the text direction flag, not a fixed
            // setting.
            headerCell.UseAscender = _rightToLeftText.TextLeftToRight;
            return headerCell;
        }


        /// <summary>
        /// Chooses the argument shown first. Example: called with length "600" and width "400", it
        /// returns "600" when DimensionsDisplayLengthFirst is set and "400" when it is not.
        /// </summary>
        private string determineSheetFight( string left, string right )
        {
            return settingsLocalization.DimensionsDisplayLengthFirst ? left : right;
        }

        /// <summary>
        /// The mirror of determineSheetFight: it returns whichever argument that method did not, so
        /// the two columns always hold both values.
        /// </summary>
        private string determineSheetFightEdging( string left, string right )
        {
            return settingsLocalization.DimensionsDisplayLengthFirst ? right : left;
        }

        private ISheetMaterial getMaterial(string materialName)
        {
            // Matches on the exact material UID and gives null when no used material has it. The
            // summary table reads members from it straight away.
            return processedJobsResultsHolder.UsedMaterials.UsedSheetMaterials
                    .FirstOrDefault( m => m.UID == materialName );
        }

        private PdfPTable createMaterialListTable( iTextSharp.text.Font arial12RegularFont,
                                                    iTextSharp.text.Font arial12BoldFont,
                                                    iTextSharp.text.Font arial16BoldFont )
        {
            // Two-column outer table. Its default cell comes from CreateDefaultCell2, and its
            // width, alignment and spacing after it are read from embedded data.
            PdfPTable materialListTable =
                    pdfTableFactory.Create( EmbeddedData.ReadInt32( 528 ), pdfCellHolder.CreateDefaultCell2(),
                                                 runLeftToRight: _rightToLeftText.TextLeftToRight,
                                                 columnWidthPercentages: new List<float>
                                                         {
                                                                 EmbeddedData.ReadSingle( 532 ),
                                                                 EmbeddedData.ReadSingle( 536 )
                                                         } );
            materialListTable.WidthPercentage = EmbeddedData.ReadSingle( 540 );
            materialListTable.HorizontalAlignment = EmbeddedData.ReadInt32( 544 );
            materialListTable.SpacingAfter = EmbeddedData.ReadSingle( 548 );

            // The info block is built first, but it is added to the table after the summary cell.
            // The AddCell order, not the build order, decides where each one appears.
            PdfPCell firstCellOnTable = new PdfPCell(
                    infoBlockBuilder.createInfoBlockTable( currentJob, arial12RegularFont, arial16BoldFont ) );
            firstCellOnTable.Colspan = EmbeddedData.ReadInt32( 552 );
            firstCellOnTable.HorizontalAlignment = EmbeddedData.ReadInt32( 556 );
            _pdfCellExtensions.SetPadding( firstCellOnTable, EmbeddedData.ReadSingle( 560 ), EmbeddedData.ReadSingle( 564 ),
                                           EmbeddedData.ReadSingle( 568 ), EmbeddedData.ReadSingle( 572 ) );

            IEnumerable<IOptimizedPanel> allPanelsInOptimizedLayout = currentLayout.LayoutPanels;
            // Panels are grouped by size before the summary table is built, so each distinct size
            // becomes a single row with a count.
            Dictionary<string, PanelBinding> materialsUsed =
                    createMaterialsUsed( allPanelsInOptimizedLayout );

            // The layout's material UID is the key that getMaterial matches against the used sheet
            // materials.
            string materialName = currentLayout.Material.MaterialUid;

            PdfPCell layoutSummaryTable = new PdfPCell(
                    createLayoutSummaryTable( arial12RegularFont, arial12BoldFont, materialsUsed, materialName ) );
            layoutSummaryTable.Colspan = EmbeddedData.ReadInt32( 576 );
            // This cell's Right is set to the usable page width, meaning the page width minus the
            // left and right margins. That is why the constructor must set the page size and
            // margins first.
            layoutSummaryTable.Right = Settings.PageSize.Size.Width - Settings.Margin.Left - Settings.Margin.Right;
            layoutSummaryTable.HorizontalAlignment = EmbeddedData.ReadInt32( 580 );

            materialListTable.AddCell( layoutSummaryTable );
            materialListTable.AddCell( firstCellOnTable );

            return materialListTable;
        }

        /// <summary>
        /// Groups panels by their input piece size. The key is the length and width in invariant
        /// culture joined by "x"; for example, length 600.5 and width 400 give "600.5x400". Using
        /// invariant culture keeps the decimal point the same on every locale, so equal sizes
        /// always produce the same key.
        /// </summary>
        private static Dictionary<string, PanelBinding> createMaterialsUsed(
                IEnumerable<IOptimizedPanel> optimizedPanelsAcrossOptimizedSheet )
        {
            Dictionary<string, PanelBinding> materialsUsed = new Dictionary<string, PanelBinding>();

            foreach ( IOptimizedPanel optimizedPanel in optimizedPanelsAcrossOptimizedSheet )
            {
                string derivedMaterialName;
                double h = optimizedPanel.LinkedOptimizationInputPiece.Length;
                string nameAmalgamation = h.ToString( CultureInfo.InvariantCulture );

                h = optimizedPanel.LinkedOptimizationInputPiece.Width;
                derivedMaterialName = string.Concat( nameAmalgamation, "x", h.ToString( CultureInfo.InvariantCulture ) );

                if ( materialsUsed.ContainsKey( derivedMaterialName ) )
                {
                    // A repeated size adds the embedded step to the existing binding's Index and
                    // does not store the new panel. The row therefore keeps the first panel seen
                    // for its label and dimensions.
                    materialsUsed[ derivedMaterialName ].Index += EmbeddedData.ReadInt32( 584 );
                } // end if
                else
                {
                    // The first panel of a size starts a binding whose Index is the embedded
                    // starting count.
                    materialsUsed.Add( derivedMaterialName,
                                       new PanelBinding( optimizedPanel, EmbeddedData.ReadInt32( 588 ) ) );
                }
            }
            return materialsUsed;
        }

        protected override void GenerateContents(iTextSharp.text.Document document, PdfWriter writer)
        {
               // A single base font is the source for all three Font objects below, which differ
               // only in the size and style read from embedded data.
               iTextSharp.text.pdf.BaseFont arial12BoldFont = _arialBoldRegularFactory.Get();
               iTextSharp.text.Font arial16BoldFont = new iTextSharp.text.Font( arial12BoldFont, EmbeddedData.ReadSingle( 636 ), EmbeddedData.ReadInt32( 640 ) );
               iTextSharp.text.Font arial10BoldFont = new iTextSharp.text.Font( arial12BoldFont, EmbeddedData.ReadSingle( 644 ), EmbeddedData.ReadInt32( 648 ) );
               iTextSharp.text.Font arial10RegularFont = new iTextSharp.text.Font( arial12BoldFont, EmbeddedData.ReadSingle( 652 ) );

               if ( currentLayout == null )
               {
                   document.Add( noDataTableBuilder.Build() );
               } // end if
               else
               {
                   // The summary table flows with the document. The diagram, key and notes are
                   // drawn on the direct content at absolute positions worked out from the margins
                   // and Footer.Height, so they do not move with the table's height.
                   var materialsListTable = createMaterialListTable(arial10RegularFont, arial10BoldFont, arial16BoldFont);
                   document.Add(materialsListTable);
                   drawOptimization(writer, document);
               } // end else
        }

        /// <summary>
        /// Works out a render area inside the margins, scales the sheet to fit it, and draws the
        /// layout. It then draws the edging key, the grain note and the sample-view key, each
        /// placed from positions handed on by the block before it.
        /// </summary>
        private void drawOptimization(PdfWriter writer, iTextSharp.text.Document document)
        {
            var m = currentLayout;
            float optimizedPanelsRenderArea_Top = Settings.Margin.Top + EmbeddedData.ReadSingle( 656 );
            float optimizedPanelsRenderArea_Left = Settings.Margin.Left + EmbeddedData.ReadSingle( 660 );
            float optimizedPanelsRenderArea_Bottom = Settings.Margin.Bottom + EmbeddedData.ReadSingle( 664 );
            float optimizedPanelsRenderArea_Right = Settings.Margin.Right + EmbeddedData.ReadSingle( 668 );

            // When the run direction equals the embedded value, only the top and bottom offsets
            // are replaced. The left and right offsets stay the same.
            if ( _rightToLeftText.RunDirection == EmbeddedData.ReadInt32( 672 ) )
            {
                optimizedPanelsRenderArea_Top = Settings.Margin.Top + EmbeddedData.ReadSingle( 676 );
                optimizedPanelsRenderArea_Bottom = Settings.Margin.Bottom + EmbeddedData.ReadSingle( 680 );
            }

            float actualWidth = document.PageSize.Width - optimizedPanelsRenderArea_Left - optimizedPanelsRenderArea_Right;
            float actualHeight = document.PageSize.Height - optimizedPanelsRenderArea_Top - optimizedPanelsRenderArea_Bottom;

            // Taking the smaller of the two ratios keeps the whole sheet inside both limits.
            // Example: width 500 over sheet width 2500 gives 0.2, and height 700 over sheet height
            // 1250 gives 0.56, so the scale is 0.2 and the width fills the area while the height
            // leaves room to spare.
            double scaleForWidth = actualWidth / m.Position.Width;
            double scaleForHeight = actualHeight / m.Position.Height;
            double unitScale = Math.Min( scaleForWidth, scaleForHeight );

            // The writer's run direction is set before any drawing, so the text drawn by the
            // renderer and the keys follows the same direction as the tables.
            writer.RunDirection = _rightToLeftText.RunDirection;

            var contentByte = writer.DirectContent;
            // The renderer gets the area's top-left corner, the scale, the page height and the
            // sheet's own size. It draws from these alone, not from the document's flow.
            PdfBaseRenderer pdfBaseRenderer =
                    new PdfBaseRenderer( contentByte,
                            optimizedPanelsRenderArea_Top,
                            optimizedPanelsRenderArea_Left,
                            unitScale, document.PageSize.Height, m.Size.Length,
                            m.Size.Width, _normalizeRect, baseFontFactory );
            optimizedPanelsInfoRenderer =
                    new LorlaLia.OptimizationRender.OptimizationRender( pdfBaseRenderer, _converter, sheetPanelsFactory, renderRectFactory,
                                              panelLabelTextDeterminer, this.lorlaLiaEnvironment, optimizationRenderSettings );

            // The last argument is passed as null. The sheet, the print settings and the dash
            // patterns are what shape the drawing.
            optimizedPanelsInfoRenderer.Draw( m, optimizationRenderSettingsGeneral, edgingDashPatterns, null );

            // This font is used for the key and the note text. Its name and encoding come from the
            // string pool, and its embedding flag comes from embedded data.
            var printBoldHelv10 = BaseFont.CreateFont( StringPool.ReadInternedString( 20 ),
                                                       StringPool.ReadInternedString( 39 ),
                                                       EmbeddedData.ReadInt32( 684 ) != 0 );
            float startNote = 0;
            float endNote = 0;

            // The edging key renderer gets the report's Footer, because positions on this page are
            // measured from above the footer.
            var edgingKeyRenderer = new EdgingKeyRenderer(_rightToLeftText, edgingDashPatterns, Footer,
                    processedJobsResultsHolder, phraseHolder);

            // The edging key leaves in startNote and endNote where the next block goes. startNote is used as the vertical position and endNote as
            // the horizontal one.
            edgingKeyRenderer.DrawEdgingKey( contentByte, printBoldHelv10, document, out startNote, out endNote );

            // The note takes the key's startNote as its top and endNote as its left edge. It then
            // writes its new top back into startNote, which the sample-view key below uses.
            drawRightToLeftNoteText(document, startNote, endNote, contentByte, printBoldHelv10, out startNote);

            drawRightToLeftKey(contentByte, printBoldHelv10, startNote, endNote);
        }

        /// <summary>
        /// Positions here are in PDF space, where y grows upward from the bottom of the page.
        /// Adding Footer.Height to each y keeps the key above the footer.
        /// </summary>
        private void drawRightToLeftKey(PdfContentByte contentByte, BaseFont printBoldHelv10, float diagramRightToLeftKeyTop,
                                        float keyLeft)
        {
            contentByte.BeginText();
            contentByte.SetFontAndSize( printBoldHelv10, EmbeddedData.ReadSingle( 688 ) );
            contentByte.ShowTextAligned( EmbeddedData.ReadInt32( 692 ), "Sample View", keyLeft + EmbeddedData.ReadSingle( 696 ),
                                         EmbeddedData.ReadSingle( 700 ) + diagramRightToLeftKeyTop + Footer.Height,
                                         EmbeddedData.ReadSingle( 704 ) );
            contentByte.EndText();

            // A stroked line under the "Sample View" label. The line starts at keyLeft, and its
            // length comes from embedded data.
            contentByte.SetLineWidth( EmbeddedData.ReadSingle( 708 ) );
            contentByte.MoveTo( keyLeft, EmbeddedData.ReadSingle( 712 ) + diagramRightToLeftKeyTop + EmbeddedData.ReadSingle( 716 ) + Footer.Height );
            contentByte.LineTo( keyLeft + EmbeddedData.ReadSingle( 720 ),
                                EmbeddedData.ReadSingle( 724 ) + diagramRightToLeftKeyTop + EmbeddedData.ReadSingle( 728 ) + Footer.Height );
            contentByte.Stroke();

            // Lowering the top moves the quantity text below the label and line.
            diagramRightToLeftKeyTop -= EmbeddedData.ReadSingle( 732 );

            contentByte.BeginText();
            contentByte.SetFontAndSize( printBoldHelv10, EmbeddedData.ReadSingle( 736 ) );
            // Occurances is the number of times this sheet layout is used, and it is printed after
            // the "Quantity" label.
            int sheetQuantity = currentLayout.Occurances;
            contentByte.ShowTextAligned( EmbeddedData.ReadInt32( 740 ),
                                         string.Concat( "Quantity", StringPool.ReadInternedString( 1 ), sheetQuantity.ToString() ),
                                         keyLeft + EmbeddedData.ReadSingle( 744 ),
                                         EmbeddedData.ReadSingle( 748 ) + diagramRightToLeftKeyTop + Footer.Height,
                                         EmbeddedData.ReadSingle( 752 ) );
            contentByte.EndText();
        }

        private void drawRightToLeftNoteText(iTextSharp.text.Document document, float noteTop, float noteLeft, PdfContentByte contentByte,
                                             BaseFont printBoldHelv10, out float diagramRightToLeftKeyTop)
        {
            // Picks one of two pooled image names depending on whether the material has grain, and
            // joins it to the application image path. The joined string must be an absolute URI,
            // or the Uri constructor throws.
            Uri imageUri = currentLayout.Material.HasGrain
                    ? new Uri( string.Concat( lorlaLiaEnvironment.ApplicationImagePath, StringPool.ReadInternedString( 109 ) ) )
                    : new Uri( string.Concat( lorlaLiaEnvironment.ApplicationImagePath, StringPool.ReadInternedString( 52 ) ) );
            // The image is scaled to a fixed size and given an absolute position. Because of this,
            // document.Add places it at those coordinates instead of in the flow of the page.
            Image grainImage = Image.GetInstance( imageUri );
            grainImage.ScaleAbsolute( EmbeddedData.ReadSingle( 756 ), EmbeddedData.ReadSingle( 760 ) );
            grainImage.SetAbsolutePosition( noteLeft + EmbeddedData.ReadSingle( 764 ),
                                            EmbeddedData.ReadSingle( 768 ) + noteTop + Footer.Height );
            document.Add( grainImage );

            contentByte.BeginText();
            contentByte.SetFontAndSize( printBoldHelv10, EmbeddedData.ReadSingle( 772 ) );
            // The note text goes on the direct content at the same noteLeft and footer-relative
            // top as the image, with embedded offsets keeping the two apart.
            contentByte.ShowTextAligned( EmbeddedData.ReadInt32( 776 ), "Edging images are inverted",
                                         noteLeft + EmbeddedData.ReadSingle( 780 ),
                                         EmbeddedData.ReadSingle( 784 ) + noteTop + Footer.Height,
                                         EmbeddedData.ReadSingle( 788 ) );
            contentByte.EndText();

            contentByte.SetLineWidth( EmbeddedData.ReadSingle( 792 ) );
            contentByte.MoveTo( noteLeft, EmbeddedData.ReadSingle( 796 ) + noteTop + EmbeddedData.ReadSingle( 800 ) + Footer.Height );
            contentByte.LineTo( noteLeft + EmbeddedData.ReadSingle( 804 ),
                                EmbeddedData.ReadSingle( 808 ) + noteTop + EmbeddedData.ReadSingle( 812 ) + Footer.Height );
            contentByte.Stroke();

            // Moves the top by a fixed amount and hands it back through the out parameter, so the
            // sample-view key is placed relative to the note.
            noteTop += EmbeddedData.ReadSingle( 816 );
            diagramRightToLeftKeyTop = noteTop;
        }
    }
}
