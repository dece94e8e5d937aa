/*
 * Builds a PDF cutting-list report with iTextSharp: a bordered info block, then one ten-column
 * table for each material in the processed job results. For each material, placed panels that
 * match on display name, edging materials, finished size, notes, grooving and holes are merged
 * into one line whose quantity counts them. The lines are sorted by code and size, then grouped
 * under heading rows that describe the holes on each side. Each line shows the code, sizes before
 * and after edging with quantities, an edging summary, a grooving summary and notes. The
 * constructor fixes page size, margins and orientation, and GenerateContents drives the rest.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using iTextSharp.text;
using iTextSharp.text.pdf;
using LorlaLia.Domain.Job.Interfaces;
using LorlaLia.Domain.Materials.Interfaces;
using LorlaLia.Domain.Optimizer;
using LorlaLia.Domain.Optimizer.Interfaces;
using LorlaLia.Languages.Properties;
using LorlaLia.Measurements.Interfaces;
using LorlaLia.Optimize;
using LorlaLia.Optimize.Interfaces;
using LorlaLia.Report;
using LorlaLia.Report.Interfaces;
using LorlaLia.Report.Interfaces.FontFactories;
using LorlaLia.Settings.Interfaces;

namespace LorlaLia.Reports.CuttingListHolesGroovingReport
{
    /// <summary>
    /// Page settings are written once in the constructor, so every document this report produces is
    /// A4 portrait with the same margins.
    /// </summary>
    public class CuttingListHolesGrooving : global::LorlaLia.Report.Report
    {
        /// <summary>
        /// Used only when the info block header is built in BuildMainTable.
        /// </summary>
        private readonly IJob _job;
        private readonly IPageSizeFactory _pageSizeFactory;
        private readonly IRightToLeftText _rightToLeftText;
        private readonly IArialFontFactory _arialFontFactory;
        private readonly IPhraseFactory _phraseFactory;
        private readonly IPdfCellFactory _pdfCellFactory;
        private readonly IPdfTableFactory _pdfTableFactory;
        /// <summary>
        /// Supplies both the used sheet and edging materials, which are looked up by UID, and the
        /// per-material optimization results that GenerateContents iterates.
        /// </summary>
        private readonly IProcessedJobResultsHolder _processedJobResultsHolder;
        private readonly InfoBlockBuilder _infoBlockBuilder;
        private readonly IPdfCellExtensions _pdfCellExtensions;
        private readonly IConvertMeasurementToText _convertMeasurementToText;
        private readonly ISettingsLocalization _settingsLocalization;
        /// <summary>
        /// Used only to build the merge key in GetConcatenatedPanels; the holes text printed in the
        /// table comes from GetHolesDescription in this class.
        /// </summary>
        private readonly HolesDescriptionGenerator _holesDescriptionGenerator;
        /// <summary>
        /// Used only for the merge key; the printed grooving text comes from GetGroovingDescription
        /// in this class.
        /// </summary>
        private readonly GroovingDescriptionGenerator _groovingDescriptionGenerator;

        public CuttingListHolesGrooving(IJob job,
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
                                        IConvertMeasurementToText convertMeasurementToText,
                                        ISettingsLocalization settingsLocalization,
                                        IPdfCellExtensions pdfCellExtensions) :
            base(pageMarginFactory, pageSizeFactory, reportSectionHeaderBuilder, reportSectionFooterBuilder)
        {
            _pdfCellExtensions = pdfCellExtensions;
            _job = job;
            _pageSizeFactory = pageSizeFactory;
            _rightToLeftText = rightToLeftText;
            _arialFontFactory = arialFontFactory;
            _phraseFactory = phraseFactory;
            _pdfCellFactory = pdfCellFactory;
            _pdfTableFactory = pdfTableFactory;
            _processedJobResultsHolder = processedJobResultsHolder;
            _convertMeasurementToText = convertMeasurementToText;
            _settingsLocalization = settingsLocalization;
            // Runs after the factory fields are assigned, because SetPageSizeToA4 reads
            // _pageSizeFactory and would find it null if called earlier.
            SetPageSizeToA4();
            // Top, left and right margins become 40 and the bottom margin 60.
            SetPageMargin(40f, 60f);
            SetPageOrientation();
            _holesDescriptionGenerator = new HolesDescriptionGenerator();
            _groovingDescriptionGenerator = new GroovingDescriptionGenerator();
            Settings.StartOnNewPage = true;
            // Built last so that every field it receives already holds its injected value.
            _infoBlockBuilder = new InfoBlockBuilder(_pdfTableFactory, _rightToLeftText, _pdfCellFactory, _phraseFactory, _convertMeasurementToText, pdfCellExtensions);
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
        /// Builds one material's table in this order: spacer rows, header rows, then merged panels
        /// grouped by holes description with a heading row before each group. The table stays ten
        /// columns wide throughout, and every row written below adds cells whose colspans sum to
        /// ten.
        /// </summary>
        private PdfPTable DrawCuttingList(Font normalFont, Font subHeaderFont, IEnumerable<IOptimizedPanel> jobOptimizedInputItems, string  materialUid)
        {
            const int numberOfColumns = 10;

            // Relative widths, in order: code, two cutting-size columns, quantity, edging,
            // grooving, two finished-size columns, quantity, notes.
            var columnWidths = new[] {15f, 8f, 8f, 4f, 18f, 15f, 8f, 8f, 4f, 8f};
            var footerSpacerCell = FooterSpacerCell(numberOfColumns);
            var pdfPTable = _pdfTableFactory.Create(numberOfColumns, DefaultCell1(), _rightToLeftText.TextLeftToRight, columnWidths);
            pdfPTable.DefaultCell.NoWrap = false;
            pdfPTable.WidthPercentage = 100f;
            pdfPTable.HeaderRows = numberOfColumns;
            pdfPTable.DefaultCell.HorizontalAlignment = Element.ALIGN_LEFT;
            // Each footer spacer spans all ten columns, so these four calls add four empty
            // full-width rows before the material header.
            pdfPTable.AddCell(footerSpacerCell);
            pdfPTable.AddCell(footerSpacerCell);
            pdfPTable.AddCell(footerSpacerCell);
            pdfPTable.AddCell(footerSpacerCell);
            // iTextSharp counts footer rows inside HeaderRows, so with both set to one the first
            // spacer row becomes the footer repeated at each page break, and no row repeats as a
            // header.
            pdfPTable.HeaderRows = 1;
            pdfPTable.FooterRows = 1;
            
            AddHeaderRows(subHeaderFont, materialUid, numberOfColumns, pdfPTable);
            // Merging happens before grouping, so each printed quantity is the number of identical
            // placed panels found for this material.
            var concatenatedJobItems = GetConcatenatedPanels(jobOptimizedInputItems);
            var groupJobitems = concatenatedJobItems.Values.GroupBy(i => i.LinkedOptimizationInputPiece);
            // Groups are ordered by code name, and within one name longer pieces come first, then
            // wider ones.
            var ordereditems = groupJobitems.OrderBy(i => i.Key.Name).ThenByDescending(i => i.Key.Length).ThenByDescending(i => i.Key.Width);
            
            // The holes text is computed once from the first panel of each group and stored with
            // the group, so the next sort can order groups by it.
            var holesDescriptions = new Dictionary<IGrouping<IOptimizationInputPiece, IOptimizedPanel>, String>();
            foreach (var jobItem in ordereditems)
            {
                var holesDescription = GetHolesDescription(jobItem.FirstOrDefault());
                holesDescriptions.Add(jobItem, holesDescription);
            }
            // LINQ OrderBy is stable, so groups that share a holes description keep the name,
            // length and width order set above.
            var orderedByHolesDescriptions = holesDescriptions.OrderBy(i => i.Value);

            var prev = "";
            foreach (var orderedByHolesDescription in orderedByHolesDescriptions)
            {
                // A heading row is written only when the description differs from the previous
                // one, so consecutive groups with identical holes share one heading.
                if(prev != orderedByHolesDescription.Value)
                {
                    // This recomputes the holes text from the same first panel that produced the
                    // stored Value.
                    prev = GetHolesDescription(orderedByHolesDescription.Key.FirstOrDefault());
                    AddHolesLineItem(prev, subHeaderFont, pdfPTable);
                }

                AddLineItem(orderedByHolesDescription.Key.FirstOrDefault(), normalFont, pdfPTable);
            }

            // Closing full-width row after the last line item.
            var spacerCell = SpacerCell(numberOfColumns);
            pdfPTable.AddCell(spacerCell);
            return pdfPTable;
        }

        /// <summary>
        /// Merges panels that share a text key into one entry and counts them in the entry's
        /// quantity. For example, three placed panels with equal keys are stored with quantity 1,
        /// then replaced with quantity 2, then with quantity 3, leaving one entry with quantity 3.
        /// </summary>
        private Dictionary<string, IOptimizedPanel> GetConcatenatedPanels(IEnumerable<IOptimizedPanel> jobOptimizedInputItems)
        {
            var concatenatedJobItems = new Dictionary<string, IOptimizedPanel>();
            foreach (var opt in jobOptimizedInputItems)
            {
                // The key joins the display name, the four edging material UIDs, the finished
                // width and length, the notes, and the generator descriptions of grooving and
                // holes; panels that differ in any of these become separate lines.
                var identifier = "Name"
                                 + opt.DisplayName
                                 + "EdgL1"
                                 + opt.Edging.Length1MaterialUID
                                 + "EdgL2"
                                 + opt.Edging.Length2MaterialUID
                                 + "EdgW1"
                                 + opt.Edging.Width1MaterialUID
                                 + "EdgW2"
                                 + opt.Edging.Width2MaterialUID
                                 + "Width"
                                 + opt.LinkedOptimizationInputPiece.Width
                                 + "Length"
                                 + opt.LinkedOptimizationInputPiece.Length
                                 + "Notes"
                                 + opt.LinkedOptimizationInputPiece.Notes
                                 +"Groove"
                                 +_groovingDescriptionGenerator.GetGroovingDescription(opt.Grooving)
                                 +"Holes"
                                 +_holesDescriptionGenerator.GetHolesDescription(opt.Holes);
                var linkedPiece = opt.LinkedOptimizationInputPiece;
                if (!concatenatedJobItems.ContainsKey(identifier))
                {
                    var newItem = GenerateNewItemOffExistingItem(linkedPiece, 1, opt);
                    concatenatedJobItems.Add(identifier, newItem);
                }
                else
                {
                    // The new quantity is the stored entry's quantity plus one. The replacement is
                    // built from the current panel, so its position and other panel data come from
                    // the latest duplicate.
                    var quantity = concatenatedJobItems.First(x => x.Key == identifier).Value.LinkedOptimizationInputPiece.Quantity + 1;
                    var newItem = GenerateNewItemOffExistingItem(linkedPiece, quantity, opt);
                    // The entry is removed before the add because Dictionary.Add throws when the
                    // key already exists.
                    concatenatedJobItems.Remove(identifier);
                    concatenatedJobItems.Add(identifier, newItem);
                }
            }
            return concatenatedJobItems;
        }

        /// <summary>
        /// Creates a new input piece that copies every value of linkedPiece except the quantity.
        /// The edging UIDs are taken from the linked piece's own edging, while the merge key uses
        /// the panel's Edging.
        /// </summary>
        private OptimizedPanel GenerateNewItemOffExistingItem(IOptimizationInputPiece linkedPiece, int quantity, IOptimizedPanel item)
        {
            var newpiece = new OptimizationInputPiece(linkedPiece.MaterialUid, linkedPiece.Length, linkedPiece.Width, linkedPiece.LengthBeforeEdging, linkedPiece.WidthBeforeEdging, quantity, linkedPiece.Priority, linkedPiece.OverrideMaterialGrainRotation, linkedPiece.Name, linkedPiece.Edging.Length1MaterialUid, linkedPiece.Edging.Length2MaterialUid, linkedPiece.Edging.Width1MaterialUid, linkedPiece.Edging.Width2MaterialUid, linkedPiece.SymbolIndex, linkedPiece.MaterialUid, linkedPiece.InputItemUID, linkedPiece.Notes, linkedPiece.HolesWidth1, linkedPiece.HolesWidth2, linkedPiece.HolesLength1, linkedPiece.HolesLength2, linkedPiece.Grooving.GroovingWidth1, linkedPiece.Grooving.GroovingWidth2, linkedPiece.Grooving.GroovingLength1, linkedPiece.Grooving.GroovingLength2, linkedPiece.RootParentUID);
            // Wraps the new piece with the source panel's position, edging, grooving, holes and
            // display name.
            var newItem = new OptimizedPanel(newpiece, item.Position, item.Edging, item.Grooving, item.Holes, _settingsLocalization, _convertMeasurementToText, item.DisplayName, null);
            return newItem;
        }

        /// <summary>
        /// Adds three header rows. The first holds the material name across all ten columns. The
        /// second has "actual size" over the first six columns and "cutting size" over the last
        /// four. The third has one label for each column.
        /// </summary>
        private void AddHeaderRows(Font subHeaderFont, string materialUid, int numberOfColumns, PdfPTable pdfPTable)
        {
            var materialSheet = _processedJobResultsHolder.UsedMaterials.UsedSheetMaterials.FirstOrDefault(m => m.UID == materialUid);
            // A material UID that is not among the used sheet materials leaves the name cell empty
            // instead of failing.
            var materialName = materialSheet != null ? materialSheet.Name : "";

            var headerCell = new PdfPCell(_phraseFactory.Create(materialName, subHeaderFont))
                                 {
                                     Colspan = numberOfColumns,
                                     HorizontalAlignment = Element.ALIGN_LEFT,
                                     NoWrap = false
                                 };
            _pdfCellExtensions.SetBorderWidth(headerCell, 0f, 0f, 0f, 0f);
            var actualSize = new PdfPCell(_phraseFactory.Create(Resources.ActualSize, subHeaderFont))
                                 {
                                     Colspan = 6,
                                     HorizontalAlignment = Element.ALIGN_CENTER,
                                     NoWrap = false
                                 };
            _pdfCellExtensions.SetPadding(actualSize, 5f, 0.0f, 3f, 3f);
            _pdfCellExtensions.SetBorderWidth(actualSize, 0.5f, 0f, 0.5f, 0f);
            var cuttingSize = new PdfPCell(_phraseFactory.Create(Resources.CuttingSize, subHeaderFont))
                                  {
                                      Colspan = 4,
                                      HorizontalAlignment = Element.ALIGN_CENTER,
                                      NoWrap = false
                                  };
            _pdfCellExtensions.SetPadding(cuttingSize, 0.0f, 0.0f, 3f, 3f);
            _pdfCellExtensions.SetBorderWidth(cuttingSize, 0f, 0.5f, 0.5f, 0f);
            pdfPTable.AddCell(headerCell);
            pdfPTable.AddCell(actualSize);
            pdfPTable.AddCell(cuttingSize);

            var code = new PdfPCell(_phraseFactory.Create(Resources.Code, subHeaderFont))
                           {
                               Colspan = 1,
                               HorizontalAlignment = Element.ALIGN_LEFT,
                               NoWrap = false
                           };
            _pdfCellExtensions.SetPadding(code, 5f, 0.0f, 3f, 0f);
            _pdfCellExtensions.SetBorderWidth(code, 0.5f, 0f, 0.5f, 0f);
            pdfPTable.AddCell(code);
            // These labels go through the same length-first check as the values in AddLineItem, so
            // each header stays above its value.
            AddLengthAndWidth(subHeaderFont, pdfPTable, Resources.Length, Resources.Width);
            pdfPTable.AddCell(_phraseFactory.Create(Resources.Qty, subHeaderFont));
            pdfPTable.AddCell(_phraseFactory.Create(Resources.EdgingLLWW, subHeaderFont));
            pdfPTable.AddCell(_phraseFactory.Create(Resources.GroovingLLWW, subHeaderFont));

            AddLengthAndWidth(subHeaderFont, pdfPTable, Resources.Length, Resources.Width);
            pdfPTable.AddCell(_phraseFactory.Create(Resources.Qty, subHeaderFont));

            var notes = new PdfPCell(_phraseFactory.Create(Resources.Notes, subHeaderFont))
                            {
                                Colspan = 1,
                                HorizontalAlignment = Element.ALIGN_LEFT,
                                NoWrap = false
                            };
            _pdfCellExtensions.SetPadding(notes, 0.0f, 0.0f, 3f, 0f);
            _pdfCellExtensions.SetBorderWidth(notes, 0, 0.5f, 0.5f, 0f);
            pdfPTable.AddCell(notes);
        }

        /// <summary>
        /// Writes two cells: length then width when DimensionsDisplayLengthFirst is set, otherwise
        /// width then length. Both header labels and line values use it.
        /// </summary>
        private void AddLengthAndWidth(Font subHeaderFont, PdfPTable pdfPTable, string length, string width)
        {
            if (_settingsLocalization.DimensionsDisplayLengthFirst)
            {
                pdfPTable.AddCell(_phraseFactory.Create(length, subHeaderFont));
                pdfPTable.AddCell(_phraseFactory.Create(width, subHeaderFont));
            }
            else
            {
                pdfPTable.AddCell(_phraseFactory.Create(width, subHeaderFont));
                pdfPTable.AddCell(_phraseFactory.Create(length, subHeaderFont));
            }
        }

        /// <summary>
        /// Writes one full-width row: a one-column label cell followed by a nine-column description
        /// cell, which makes 1 + 9 = 10 columns.
        /// </summary>
        private void AddHolesLineItem(string holesDescription, Font defaultFont, PdfPTable pdfPTable)
        {
            var holesDescriptionCell = new PdfPCell(_phraseFactory.Create(holesDescription, defaultFont))
                                           {
                                               Colspan = 9,
                                               BorderWidthRight = 1f,
                                               BorderWidthTop = 1f,
                                               BorderWidthBottom = 1f,
                                               BorderWidthLeft = 0,
                                               HorizontalAlignment = 0,
                                               NoWrap = false
                                           };

            var holeDescriptionLabelCell = new PdfPCell(_phraseFactory.Create(Resources.HolesLLWW, defaultFont))
                                               {
                                                   Colspan = 1,
                                                   BorderWidthRight = 0,
                                                   BorderWidthTop = 1f,
                                                   BorderWidthBottom = 1f,
                                                   BorderWidthLeft = 1f,
                                                   HorizontalAlignment = 0,
                                                   NoWrap = false
                                               };
            pdfPTable.AddCell(holeDescriptionLabelCell);
            pdfPTable.AddCell(holesDescriptionCell);

        }

        /// <summary>
        /// Writes the ten cells of one merged panel in this order: code, sizes before edging
        /// (LengthBeforeEdging and WidthBeforeEdging), quantity, edging, grooving, finished Length
        /// and Width, quantity again, and notes.
        /// </summary>
        private void AddLineItem(IOptimizedPanel panel, Font defaultFont, PdfPTable pdfPTable)
        {

            var code = new PdfPCell(_phraseFactory.Create(panel.LinkedOptimizationInputPiece.Name, defaultFont))
                               {
                                   Colspan = 1,
                                   HorizontalAlignment = Element.ALIGN_LEFT,
                                   NoWrap = false
                               };
            _pdfCellExtensions.SetPadding(code, 5f, 0.0f, 3f, 0f);
            _pdfCellExtensions.SetBorderWidth(code, 0.5f, 0f, 0.5f, 0f);
            var actualLength = _convertMeasurementToText.ConvertBaseMeasureToString(panel.LinkedOptimizationInputPiece.Length);
            var actualWidth = _convertMeasurementToText.ConvertBaseMeasureToString(panel.LinkedOptimizationInputPiece.Width);
            var cuttingLength = _convertMeasurementToText.ConvertBaseMeasureToString(panel.LinkedOptimizationInputPiece.LengthBeforeEdging);
            var cuttingWidth = _convertMeasurementToText.ConvertBaseMeasureToString(panel.LinkedOptimizationInputPiece.WidthBeforeEdging);
            var edging = GetEdgingDescription(panel);
            var edgingCell = new PdfPCell(_phraseFactory.Create(edging, defaultFont))
                {
                    Colspan = 1,
                    HorizontalAlignment = Element.ALIGN_LEFT,
                    NoWrap = false
                };
            var grooving = new PdfPCell(_phraseFactory.Create(GetGroovingDescription(panel), defaultFont))
                               {
                                   Colspan = 1,
                                   HorizontalAlignment = Element.ALIGN_LEFT,
                                   NoWrap = false
                               };
            _pdfCellExtensions.SetBorderWidth(edgingCell, 0, 0f, 0.5f, 0f);
            _pdfCellExtensions.SetBorderWidth(grooving, 0, 0f, 0.5f, 0f);
            // The last cell shows the input piece's notes.
            var holes = new PdfPCell(_phraseFactory.Create(panel.LinkedOptimizationInputPiece.Notes, defaultFont))
                               {
                                   Colspan = 1,
                                   HorizontalAlignment = Element.ALIGN_LEFT,
                                   NoWrap = false
                               };
            _pdfCellExtensions.SetPadding(holes, 0.0f, 0.0f, 3f, 0f);
            _pdfCellExtensions.SetBorderWidth(holes, 0, 0.5f, 0.5f, 0f);

            pdfPTable.AddCell(code);

            AddLengthAndWidth(defaultFont, pdfPTable, cuttingLength, cuttingWidth);
            // The invariant culture keeps the quantity as plain digits whatever the current
            // culture is.
            pdfPTable.AddCell(_phraseFactory.Create(panel.LinkedOptimizationInputPiece.Quantity.ToString(CultureInfo.InvariantCulture), defaultFont));
            pdfPTable.AddCell(edgingCell);
            pdfPTable.AddCell(grooving);

            AddLengthAndWidth(defaultFont, pdfPTable, actualLength, actualWidth);
            pdfPTable.AddCell(_phraseFactory.Create(panel.LinkedOptimizationInputPiece.Quantity.ToString(CultureInfo.InvariantCulture), defaultFont));
            pdfPTable.AddCell(holes);
        }
                
        /// <summary>
        /// Joins every hole as its X and Y converted to text, with commas both inside each pair and
        /// between pairs. If the converter returned plain numbers, holes at (10,20) and (30,40)
        /// would give "10,20,30,40". An empty sequence returns an empty string.
        /// </summary>
        private string GetHolesDimensionString(IEnumerable<LorlaLia.Domain.Holes.Interfaces.IHole> groovingDimensions)
        {
            var holesDimensions = "";
            foreach (var dimension in groovingDimensions)
            {
                // Any() on a string is true once a character has been appended, so a comma goes
                // only between holes and never before the first one.
                if (holesDimensions.Any())
                    holesDimensions += ",";
                var holeSizeX = _convertMeasurementToText.ConvertBaseMeasureToString(dimension.X);
                holeSizeX += "," +  _convertMeasurementToText.ConvertBaseMeasureToString(dimension.Y);
                // Each pair is cleaned as a whole, so unit letters are stripped from both
                // coordinates in one pass.
                holeSizeX = RemoveRegionMeasurementIndicators(holeSizeX);
                holesDimensions += holeSizeX;
            }
            return holesDimensions;
        }

        /// <summary>
        /// Describes the holes on sides L1, L2, W1 and W2 in that order, joined by the localized
        /// dash resource.
        /// </summary>
        private string GetHolesDescription(IOptimizedPanel panel)
        {
            var holesSizesL1 = GetHolesDimensionString(panel.Holes.Length1Holes);
            var holesSizesL2 = GetHolesDimensionString(panel.Holes.Length2Holes);
            var holesSizesW1 = GetHolesDimensionString(panel.Holes.Width1Holes);;
            var holesSizesW2 = GetHolesDimensionString(panel.Holes.Width2Holes);;
            // A side with no holes adds an empty segment, because the loop never runs and no 0 is
            // substituted at this level.
            return string.Format("{1}{0}{2}{0}{3}{0}{4}", Resources.Dash, holesSizesL1, holesSizesL2, holesSizesW1, holesSizesW2);
        }

        /// <summary>
        /// Returns "0" for null or empty input and the value unchanged otherwise, so a cleaned
        /// measurement never prints as nothing.
        /// </summary>
        static string TransformEmptyString(string value)
        {
            string result = "";
            if (string.IsNullOrEmpty(value))
            {
                result = "0";
            }
            else
            {
                result = value;
            }
            return result;
        }

        /// <summary>
        /// Removes every letter m and c anywhere in the text, not only in a trailing unit, then
        /// trims trailing whitespace. For example, "12 mm" becomes "12 " and then "12", and "2 cm"
        /// becomes "2". Text left empty becomes "0".
        /// </summary>
        string RemoveRegionMeasurementIndicators(String value)
        {
            var retValue = value;
            retValue = retValue.Replace("m", "");
            retValue = retValue.Replace("c", "");
            retValue = retValue.TrimEnd();
            retValue = TransformEmptyString(retValue);
            return retValue;
        }

        /// <summary>
        /// Joins only the Offset of each grooving with commas, cleaned like hole sizes. With
        /// plain-number output, offsets 5 and 20 give "5,20", and no groovings give an empty
        /// string.
        /// </summary>
        private string GetGroovingDimensionString(IEnumerable<LorlaLia.Domain.Grooving.Interfaces.IGrooving> groovingDimensions)
        {
            var groovingDimensions1 = "";
            foreach (var dimension in groovingDimensions)
            {
                if (groovingDimensions1.Any())
                    groovingDimensions1 += ",";
                var groovingSize = _convertMeasurementToText.ConvertBaseMeasureToString(dimension.Offset);
                groovingSize = RemoveRegionMeasurementIndicators(groovingSize);
                groovingDimensions1 += groovingSize;
            }
            return groovingDimensions1;
        }

        /// <summary>
        /// Uses the same layout as the holes description: L1, L2, W1, W2 joined by the localized
        /// dash, with empty segments for sides that have no grooving.
        /// </summary>
        private string GetGroovingDescription(IOptimizedPanel panel)
        {
            var groovingDescription = "";
            var groovingDimensionsL1 = GetGroovingDimensionString(panel.Grooving.Length1Groovings);
            var groovingDimensionsL2 = GetGroovingDimensionString(panel.Grooving.Length2Groovings);
            var groovingDimensionsW1 = GetGroovingDimensionString(panel.Grooving.Width1Groovings);
            var groovingDimensionsW2 = GetGroovingDimensionString(panel.Grooving.Width2Groovings);
            groovingDescription = string.Format("{1}{0}{2}{0}{3}{0}{4}", Resources.Dash, groovingDimensionsL1, groovingDimensionsL2, groovingDimensionsW1, groovingDimensionsW2);
            return groovingDescription;
        }

        /// <summary>
        /// Looks up each side's edging UID among the used edging materials. A side with no match
        /// shows "0"; otherwise it shows the short name, or the full name when the short name is
        /// empty. For example, L1 matched with short name "E1", L2 matched with an empty short name
        /// and name "Oak", and W1 and W2 unmatched give "E1-Oak-0-0". The sides are joined with a
        /// literal hyphen rather than the dash resource.
        /// </summary>
        private string GetEdgingDescription(IOptimizedPanel panel)
        {
            var edgingLength1 = _processedJobResultsHolder.UsedMaterials.UsedEdgingMaterials.FirstOrDefault(m => m.UID == panel.LinkedOptimizationInputPiece.Edging.Length1MaterialUid);
            var edgingLength2 = _processedJobResultsHolder.UsedMaterials.UsedEdgingMaterials.FirstOrDefault(m => m.UID == panel.LinkedOptimizationInputPiece.Edging.Length2MaterialUid);
            var edgingWidth1 = _processedJobResultsHolder.UsedMaterials.UsedEdgingMaterials.FirstOrDefault(m => m.UID == panel.LinkedOptimizationInputPiece.Edging.Width1MaterialUid);
            var edgingWidth2 = _processedJobResultsHolder.UsedMaterials.UsedEdgingMaterials.FirstOrDefault(m => m.UID == panel.LinkedOptimizationInputPiece.Edging.Width2MaterialUid);
            var edgingLength1Desc = edgingLength1 == null ? "0" : (string.IsNullOrEmpty(edgingLength1.ShortName) ? edgingLength1.Name : edgingLength1.ShortName);
            var edgingLength2Desc = edgingLength2 == null ? "0" : (string.IsNullOrEmpty(edgingLength2.ShortName) ? edgingLength2.Name : edgingLength2.ShortName);
            var edgingWidth1Desc = edgingWidth1 == null ? "0" : (string.IsNullOrEmpty(edgingWidth1.ShortName) ? edgingWidth1.Name : edgingWidth1.ShortName);
            var edgingWidth2Desc = edgingWidth2 == null ? "0" : (string.IsNullOrEmpty(edgingWidth2.ShortName) ? edgingWidth2.Name : edgingWidth2.ShortName);

            var edgingdescription = edgingLength1Desc + @"-" + edgingLength2Desc + @"-" + edgingWidth1Desc + @"-" + edgingWidth2Desc;
            return edgingdescription;
        }

        /// <summary>
        /// Wraps the info block from InfoBlockBuilder in a single full-width cell with a 0.5 border
        /// on all four sides. HeaderRows is 0, so nothing repeats across pages.
        /// </summary>
        private PdfPTable BuildMainTable(Font normalFont, Font boldFont)
        {
            var pdfTable = _pdfTableFactory.Create(1, _pdfCellFactory.CreateDefaultCell2(), _rightToLeftText.TextLeftToRight, new List<float> { 100 });
            pdfTable.WidthPercentage = 100;
            pdfTable.HeaderRows = 0;
            pdfTable.SpacingAfter = 0f;
            var infoblock = new PdfPCell(_infoBlockBuilder.BuildInfoBlockHeader(_job, _processedJobResultsHolder, normalFont, boldFont)) { Colspan = 0, HorizontalAlignment = Element.ALIGN_CENTER };
            _pdfCellExtensions.SetPadding(infoblock, 0f, 0f, 10f, 0f);
            _pdfCellExtensions.SetBorderWidth(infoblock, 0.5f, 0.5f, 0.5f, 0.5f); 
            pdfTable.AddCell(infoblock);
            return pdfTable;
        }

        /// <summary>
        /// Empty cell spanning columnSpan columns with thin border and padding settings;
        /// DrawCuttingList uses it as the table's closing row.
        /// </summary>
        private PdfPCell SpacerCell(int columnSpan)
        {
            var spaceCell = new PdfPCell(_phraseFactory.Create(String.Empty));
            _pdfCellExtensions.SetPadding(spaceCell, 0.0f, 0.0f, 3f, 0f);
            _pdfCellExtensions.SetBorderWidth(spaceCell, 0, 0f, 0.5f, 0);
            spaceCell.Colspan = columnSpan;
            spaceCell.NoWrap = false;
            return spaceCell;
        }

        /// <summary>
        /// Borderless empty cell spanning columnSpan columns; with ten columns it fills a whole
        /// row.
        /// </summary>
        private PdfPCell FooterSpacerCell(int columnSpan)
        {
            var spaceCell = _pdfCellFactory.Create("");
            spaceCell.Colspan = columnSpan;
            spaceCell.Border = 0;
            spaceCell.NoWrap = false;
            return spaceCell;
        }

        /// <summary>
        /// Cell template passed to the table factory: a 0.5 top line and no other border, 3 padding
        /// above and below, none at the sides, centred content and a black border colour.
        /// </summary>
        private PdfPCell DefaultCell1()
        {
            var cell = new PdfPCell
                           {
                               BorderWidth = 0f,
                               PaddingTop = 3f,
                               PaddingBottom = 3f,
                               BorderWidthBottom = 0f,
                               BorderWidthTop = 0.5f,
                               HorizontalAlignment = Element.ALIGN_CENTER,
                               PaddingLeft = 0f,
                               PaddingRight = 0f,
                               BorderColor = new BaseColor(0, 0, 0),
                               NoWrap = false
                           };
            return cell;
        }

        /// <summary>
        /// Derives three fonts from the Arial base font: normal at size 10, title at size 14 and
        /// subheader at size 10, where style 1 means bold in iTextSharp. The info block is added
        /// first, then one cutting-list table for each material result, in the order the holder
        /// returns them.
        /// </summary>
        protected override void GenerateContents(Document document, PdfWriter writer)
        {
            var baseFont = _arialFontFactory.Get();
            var normalFont = new Font(baseFont, 10);
            var titleFont = new Font(baseFont, 14, 1);
            var subHeaderFont = new Font(baseFont, 10, 1);

            document.Add(BuildMainTable(normalFont, titleFont));

            foreach (var pageOfOptimisedPieces in _processedJobResultsHolder.OptimizationsPerMaterial)
            {
                var items = pageOfOptimisedPieces.PlacedPieces;
                document.Add(DrawCuttingList(normalFont, subHeaderFont, items, pageOfOptimisedPieces.MaterialUid));
            }

        }
    }
}
