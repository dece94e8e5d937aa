/*
 * Builds the job-summary PDF section from a job, its optimized sheets and the optimizer's results.
 * The constructor only stores those inputs and sets the page to A4 with 40-point margins; all the
 * work happens in Initialize. Initialize totals the cut length, groups the optimized sheets by
 * sheet material name and fetches the edging totals, then adds the single table that
 * BuildNoteTable returns. That table nests the summary grid, one small table per sheet material
 * and one per edging material, so the aggregation must finish before any of them is built. Pages
 * get a centred footer and no header table.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Media;
using System.Windows.Media.Animation;
using System.Windows.Shapes;
using LorlaLiaDL;
using LorlaLiaDL.Interfaces;
using LorlaLiaCommon.Measurements;
using LorlaLia.Properties;
using LorlaLiaControls.Popups;

using Optimize;
using iTextSharp.text;
using iTextSharp.text.pdf;
using Rectangle = iTextSharp.text.Rectangle;
using System.Collections.ObjectModel;

namespace LorlaLia.Reporting.Reports
{
    /// <summary>
    /// JobSummary report.
    /// </summary>
    public class JobSummary : ReportBase
    {
        #region Private

        /// <summary>
        /// Job whose client details, dates, piece totals and edging total fill the summary grid.
        /// </summary>
        private IJob m_Job;
        /// <summary>
        /// One entry per distinct layout; a layout used several times appears once and carries its
        /// repeat count in Occurances.
        /// </summary>
        private List<OptimizedSheet> m_OptimizedSheets;
        /// <summary>
        /// Supplies the job-wide wastage fraction and the unique layout and material counts, and is
        /// passed on when fetching the edging totals.
        /// </summary>
        private IOptimizeController m_OptimizeController;
        /// <summary>
        /// Sum of CutLength over every entry in m_OptimizedSheets, filled by Initialize and shown
        /// as the job cut length; each layout's length is added once, whatever its Occurances.
        /// </summary>
        private double m_JobUtilizationLength = 0.0;
        /// <summary>
        /// One entry per distinct sheet material name, in the order each name is first met in
        /// m_OptimizedSheets.
        /// </summary>
        private ObservableCollection<MaterialInfo> m_MaterialsInfo = new ObservableCollection<MaterialInfo>();

        /// <summary>
        /// Total required length for each edging material, keyed by the key used to look the
        /// material up in EdgingMaterials.Current; the decimal values are cast to double before
        /// formatting.
        /// </summary>
        private Dictionary<string, decimal> m_EdgingForMaterials = new Dictionary<string, decimal>();

        /// <summary>
        /// Body text: 8 points in the undefined (default) font family.
        /// </summary>
        private Font m_Text = new Font(Font.UNDEFINED, 8);

        /// <summary>
        /// 8-point bold, used for section titles in the sub-tables and for the footer; no underline
        /// style is set.
        /// </summary>
        private Font m_BoldUnderlineText = new Font(Font.UNDEFINED, 8, Font.BOLD);

        /// <summary>
        /// 16-point bold, used for the report title and the two section headings.
        /// </summary>
        private Font m_BigText = new Font(Font.UNDEFINED, 16, Font.BOLD);

        #endregion // Private

        #region JobSummary

        /// <summary>
        /// Nothing is computed here, so the fields that Initialize fills stay empty until it runs.
        /// </summary>
        public JobSummary(IJob job, List<OptimizedSheet> optimizedSheets, IOptimizeController optimizeController)
            : base()
        {
            this.PageSize = iTextSharp.text.PageSize.A4;
            this.MarginBottom = 40f;
            this.MarginTop = 40f;
            this.MarginLeft = 40f;
            this.MarginRight = 40f;
            m_Job = job;
            m_OptimizedSheets = optimizedSheets;
            m_OptimizeController = optimizeController;
            this.StartOnNewPage = true;
        }

        #endregion //JobSummary

        #region Initialize

        internal override void Initialize(Document document, PdfWriter writer)
        {
            // Edging totals are fetched before the sheets are grouped; BuildNoteTable reads both
            // collections at the end of this method.
            m_EdgingForMaterials = OptimizeResultsSummary.GetEdgingTotalLengths(m_Job, m_OptimizeController);

            // The totals are added onto fields that are never reset, so a second call would add
            // onto the first results.
            foreach (OptimizedSheet sheet in m_OptimizedSheets)
            {
                m_JobUtilizationLength += sheet.CutLength;
                bool Found = false;
                foreach (MaterialInfo inf in m_MaterialsInfo)
                {
                    // Sheets are grouped by the material's display name, looked up through
                    // ExternalSheetID, so two materials that share a name merge into one entry.
                    if (inf.MaterialName == SheetMaterials.Current[sheet.LinkedInputSheet.ExternalSheetID].Name)
                    {
                        Found = true;
                        // Worked example: two layouts of one material. The first has 4 pieces,
                        // Occurances 3 and UtilizationUnused 0.2; the second has 6 pieces,
                        // Occurances 1 and UtilizationUnused 0.1. The entry ends with PiecesCount
                        // 12 + 6 = 18, NoOfSheets 4, UniqueSheetCount 2 and MaterialWasteage 0.3.
                        inf.MaterialCutLength += sheet.CutLength;
                        inf.MaterialWasteage += sheet.UtilizationUnused;
                        inf.PiecesCount += sheet.Pieces.Count * sheet.Occurances;
                        inf.NoOfSheets += sheet.Occurances;
                        // Counts layouts, not physical sheets; BuildMaterialsTable divides the
                        // summed unused fraction by this count to get an average per layout.
                        inf.UniqueSheetCount += 1;
                        break;
                    }
                }
                if (!Found)
                {
                    MaterialInfo data = new MaterialInfo();
                    // Grain, thickness and sheet size come from the first layout seen for this
                    // material; later layouts with the same name never change them.
                    data.HasGrain = sheet.HasGrain;
                    data.MaterialName = SheetMaterials.Current[sheet.LinkedInputSheet.ExternalSheetID].Name;
                    data.Thicknes = SheetMaterials.Current[sheet.LinkedInputSheet.ExternalSheetID].ThicknessString;
                    data.SheetHeight = sheet.LinkedInputSheet.Height;
                    data.SheetWidth = sheet.LinkedInputSheet.Width;
                    data.MaterialCutLength = sheet.CutLength;
                    data.MaterialWasteage = sheet.UtilizationUnused;
                    data.UniqueSheetCount = 1;
                    // When Occurances is 1 or less, the entry gets the bare piece count and
                    // exactly one sheet.
                    if (sheet.Occurances > 1)
                    {
                        data.PiecesCount = sheet.Pieces.Count * sheet.Occurances;
                        data.NoOfSheets = sheet.Occurances;
                    }
                    else
                    {
                        data.PiecesCount = sheet.Pieces.Count;
                        data.NoOfSheets = 1;
                    }
                    m_MaterialsInfo.Add(data);
                }
            }
            // The whole report body goes into the document as this one table, built after both
            // collections are complete.
            document.Add(BuildNoteTable(writer.DirectContent, document));
        }

        #endregion //Initialize

        #region GetPageHeader

        internal override PdfPTable GetPageHeader(Document document, PdfWriter writer)
        {
              // Pages of this report carry no header table.
              return null;
        }

        #endregion //GetPageHeader

        #region GetPageFooter

        internal override PdfPTable GetPageFooter(Document document, PdfWriter writer)
        {
            // The inner one-column table holds the bordered text cell, so the 0.5-point box
            // surrounds only the text and not the full-width outer row.
            PdfPTable innerTable = new PdfPTable(1);
            PdfPCell statusCell = new PdfPCell(new Phrase(Resources.GeneratedUsingLorlaLia, m_BoldUnderlineText));
            statusCell.Colspan = 3;
            statusCell.HorizontalAlignment = 1; //0=Left, 1=Centre, 2=Right
            statusCell.BorderWidthLeft = 0.5f;
            statusCell.BorderWidthRight = 0.5f;
            statusCell.BorderWidthTop = 0.5f;
            statusCell.BorderWidthBottom = 0.5f;
            statusCell.PaddingTop = 0f;
            statusCell.NoWrap = true;
            innerTable.AddCell(statusCell);

            PdfPTable table = new PdfPTable(1);
            //Table with a width of the full body width
            table.TotalWidth = document.PageSize.Width - document.LeftMargin - document.RightMargin;
            table.HeaderRows = 0;
            table.DefaultCell.HorizontalAlignment = 2; //0=Left, 1=Centre, 2=Right

            // Wrapping the bordered inner table in a borderless cell of the outer table stretches
            // the footer to the full body width without drawing a second frame.
            PdfPCell HeaderCell = new PdfPCell(innerTable);
            HeaderCell.Border = PdfPCell.NO_BORDER;
            table.AddCell(HeaderCell);
            return table;
        }

        #endregion //GetPageFooter

        #region BuildMaterialsTable

        public PdfPTable BuildMaterialsTable(MaterialInfo mat, PdfContentByte cb, Document document)
        {
            // One column, so every AddCell below becomes its own line, stacked in the order added.
            int noCols = 1;
            PdfPTable table = new PdfPTable(noCols);
            float[] relative_widths;
            table.SetWidths(relative_widths = new float[] { 100 });
            table.WidthPercentage = 100;
            table.HeaderRows = 0;
            table.DefaultCell.Padding = 0;
            table.DefaultCell.HorizontalAlignment = 0; //0=Left, 1=Centre, 2=Right
            table.DefaultCell.VerticalAlignment = 4;
            table.DefaultCell.BorderWidth = 0f;
            table.DefaultCell.BorderWidthBottom = 0f;
            table.DefaultCell.BorderColor = new iTextSharp.text.Color(0, 0, 0, 255);
            table.DefaultCell.PaddingBottom = 5;
            table.DefaultCell.NoWrap = true;
            // Empty, borderless spacer cell; the two added at the end put vertical space before
            // the next material's block.
            PdfPCell acceptanceHeaderCell = new PdfPCell(new Phrase(""));
            acceptanceHeaderCell.Border = PdfPCell.NO_BORDER;
            acceptanceHeaderCell.BorderWidth = 0f;
            table.AddCell(new Phrase(Resources.Material + Resources.Whitespace + mat.MaterialName, m_BoldUnderlineText));
            // The grain flag is printed through bool's string form, as True or False.
            table.AddCell(new Phrase(Resources.HasGrain + Resources.Whitespace + mat.HasGrain, m_Text));
            table.AddCell(new Phrase(Resources.Thickness + Resources.Whitespace + mat.Thicknes, m_Text));
            table.AddCell(new Phrase(Resources.MaterialPieces + Resources.Whitespace + mat.PiecesCount, m_Text));
            table.AddCell(new Phrase(Resources.Sheets + Resources.Whitespace + mat.NoOfSheets, m_Text));
            // Sheet size and cut length are stored in base units and are converted to the user's
            // display units when formatted.
            table.AddCell(new Phrase(Resources.SheetLength + Resources.Whitespace + UnitMeasure.ConvertBaseMeasureToString(mat.SheetHeight), m_Text));
            table.AddCell(new Phrase(Resources.SheetWidth + Resources.Whitespace + UnitMeasure.ConvertBaseMeasureToString(mat.SheetWidth), m_Text));
            table.AddCell(new Phrase(Resources.MaterialCutLength + Resources.Whitespace + UnitMeasure.ConvertBaseMeasureToString(mat.MaterialCutLength), m_Text));
            // Shows the mean unused fraction per layout as a percentage rounded to 2 places; with
            // the earlier example, 0.3 / 2 × 100 gives 15. The mean is not weighted by Occurances,
            // and a UniqueSheetCount of 0 cannot occur because each entry starts at 1.
            table.AddCell(new Phrase(Resources.MaterialWastage + Resources.Whitespace + Math.Round((mat.MaterialWasteage / mat.UniqueSheetCount) * 100, 2) + Resources.Percentage, m_Text));

            table.AddCell(acceptanceHeaderCell);

            table.AddCell(acceptanceHeaderCell);
            return table;
        }

        #endregion //BuildMaterialsTable

        #region BuildEdgingTable

        /// <summary>
        /// EdgingLength is the job's required total for this material, passed in separately; roll
        /// length and thickness come from the material record.
        /// </summary>
        public PdfPTable BuildEdgingTable(IEdgingMaterial mat, double EdgingLength, PdfContentByte cb, Document document)
        {
            int noCols = 1;
            PdfPTable table = new PdfPTable(noCols);
            float[] relative_widths;
            table.SetWidths(relative_widths = new float[] { 100 });
            table.WidthPercentage = 100;
            table.HeaderRows = 0;
            table.DefaultCell.Padding = 0;
            table.DefaultCell.HorizontalAlignment = 0; //0=Left, 1=Centre, 2=Right
            table.DefaultCell.VerticalAlignment = 4;
            table.DefaultCell.BorderWidth = 0f;
            table.DefaultCell.BorderWidthBottom = 0f;
            table.DefaultCell.BorderColor = new iTextSharp.text.Color(0, 0, 0, 255);
            table.DefaultCell.PaddingBottom = 5;
            table.DefaultCell.NoWrap = true;
            // Two trailing spacer cells separate consecutive edging blocks, as in the materials
            // table.
            PdfPCell acceptanceHeaderCell = new PdfPCell(new Phrase(""));
            acceptanceHeaderCell.Border = PdfPCell.NO_BORDER;
            acceptanceHeaderCell.BorderWidth = 0f;
            table.AddCell(new Phrase(Resources.Edging + Resources.Whitespace + mat.Name, m_BoldUnderlineText));
            table.AddCell(new Phrase(Resources.Thickness + Resources.Whitespace + mat.ThicknessString, m_Text));
            // Both lengths are in base units and are converted to display units here.
            table.AddCell(new Phrase(Resources.Length + Resources.Whitespace + UnitMeasure.ConvertBaseMeasureToString(EdgingLength), m_Text));
            table.AddCell(new Phrase(Resources.RollLength + Resources.Whitespace + UnitMeasure.ConvertBaseMeasureToString(mat.RollLength), m_Text));

            table.AddCell(acceptanceHeaderCell);

            table.AddCell(acceptanceHeaderCell);
            return table;
        }

        #endregion //BuildEdgingTable

        #region BuildSummaryTable

        public PdfPTable BuildSummaryTable(PdfContentByte cb, Document document)
        {
            // Seven columns: text sits in the second (width 26) and sixth (width 28) columns,
            // client details on the left and job figures on the right; the narrow columns and the
            // fourth column stay empty as gutters.
            int noCols = 7;
            PdfPTable table = new PdfPTable(noCols);
            float[] relative_widths = new float[] { 5, 26, 5, 26, 5, 28, 5 };
            table.SetWidths(relative_widths);
            table.WidthPercentage = 100;
            table.HeaderRows = 0;
            table.DefaultCell.Padding = 0;
            table.DefaultCell.HorizontalAlignment = 0; //0=Left, 1=Centre, 2=Right
            table.DefaultCell.BorderWidth = 0f;
            table.DefaultCell.BorderWidthBottom = 0f;
            table.DefaultCell.PaddingBottom = 10f;
            table.DefaultCell.BorderColor = new iTextSharp.text.Color(0, 0, 0, 255);
            table.DefaultCell.NoWrap = true;
            PdfPCell acceptanceHeaderCell = new PdfPCell(new Phrase(""));
            acceptanceHeaderCell.Border = PdfPCell.NO_BORDER;
            acceptanceHeaderCell.BorderWidth = 0f;
            // With an empty job code the title is the bare heading, with no trailing separator.
            string JobCode = "";
            if (m_Job.JobCode != "")
            {
                JobCode = Resources.Whitespace + m_Job.JobCode;
            }
            PdfPCell titleCell = new PdfPCell(new Phrase(Resources.JobSummary + JobCode, m_BigText));
            titleCell.Border = PdfPCell.NO_BORDER;
            // Spans all seven columns, so the title fills the first row alone.
            titleCell.Colspan = 7;
            titleCell.HorizontalAlignment = 1; //0=Left, 1=Centre, 2=Right
            titleCell.NoWrap = true;
            table.AddCell(titleCell);

            // These eight empties fill one blank row and the first column of the next, so the next
            // text lands in the left text column.
            table.AddCell(acceptanceHeaderCell);
            table.AddCell(acceptanceHeaderCell);
            table.AddCell(acceptanceHeaderCell);
            table.AddCell(acceptanceHeaderCell);
            table.AddCell(acceptanceHeaderCell);
            table.AddCell(acceptanceHeaderCell);
            table.AddCell(acceptanceHeaderCell);
            table.AddCell(acceptanceHeaderCell);

            // Every later row follows the pattern empty, left text, three empties, right text,
            // empty. iText leaves out a row that is never completed, and adding or removing one
            // empty cell shifts every later value into the wrong column.
            table.AddCell(new Phrase(Resources.ClientName + Resources.Whitespace + m_Job.ClientName, m_Text));
            table.AddCell(acceptanceHeaderCell);
            table.AddCell(acceptanceHeaderCell);
            table.AddCell(acceptanceHeaderCell);
            // Counts distinct layouts in the list, not physical sheets; repeated layouts are
            // counted once.
            table.AddCell(new Phrase(Resources.OptimizedSheets + Resources.Whitespace + m_OptimizedSheets.Count, m_Text));
            table.AddCell(acceptanceHeaderCell);
            table.AddCell(acceptanceHeaderCell);
            table.AddCell(new Phrase(Resources.JobReference + Resources.Whitespace + m_Job.JobReference, m_Text));
            table.AddCell(acceptanceHeaderCell);
            table.AddCell(acceptanceHeaderCell);
            table.AddCell(acceptanceHeaderCell);
            table.AddCell(new Phrase(Resources.TotalPieces + Resources.Whitespace + m_Job.GetTotalNoPieces, m_Text));
            table.AddCell(acceptanceHeaderCell);
            table.AddCell(acceptanceHeaderCell);
            table.AddCell(new Phrase(Resources.DateRequired + Resources.Whitespace + m_Job.JobDateRequired.ToShortDateString(), m_Text));
            table.AddCell(acceptanceHeaderCell);
            table.AddCell(acceptanceHeaderCell);
            table.AddCell(acceptanceHeaderCell);
            // The controller's unused fraction is shown as a percentage rounded to 2 places; for
            // example, 0.1234 shows as 12.34.
            table.AddCell(new Phrase(Resources.JobWastage + Resources.Whitespace + Math.Round(m_OptimizeController.UtilizationUnused * 100, 2) + Resources.Percentage, m_Text));
            table.AddCell(acceptanceHeaderCell);
            table.AddCell(acceptanceHeaderCell);
            table.AddCell(new Phrase(Resources.PhoneNumber + Resources.Whitespace + m_Job.ClientPhone, m_Text));
            table.AddCell(acceptanceHeaderCell);
            table.AddCell(acceptanceHeaderCell);
            table.AddCell(acceptanceHeaderCell);
            // Uses the total built up in Initialize, so this table must be built after that loop
            // has run.
            table.AddCell(new Phrase(Resources.JobCutLength + Resources.Whitespace + UnitMeasure.ConvertBaseMeasureToString(m_JobUtilizationLength), m_Text));
            table.AddCell(acceptanceHeaderCell);
            table.AddCell(acceptanceHeaderCell);
            table.AddCell(new Phrase(Resources.FaxNumber + Resources.Whitespace + m_Job.ClientFax, m_Text));
            table.AddCell(acceptanceHeaderCell);
            table.AddCell(acceptanceHeaderCell);
            table.AddCell(acceptanceHeaderCell);
            table.AddCell(new Phrase(Resources.TotalEdging + Resources.Whitespace + UnitMeasure.ConvertBaseMeasureToString(m_Job.GetTotalEdging), m_Text));
            table.AddCell(acceptanceHeaderCell);
            table.AddCell(acceptanceHeaderCell);
            table.AddCell(new Phrase(Resources.CellNo + Resources.Whitespace + m_Job.ClientCell, m_Text));
            table.AddCell(acceptanceHeaderCell);
            table.AddCell(acceptanceHeaderCell);
            table.AddCell(acceptanceHeaderCell);
            table.AddCell(new Phrase(Resources.UniqueLayouts + Resources.Whitespace + m_OptimizeController.TotalUniqueLayouts, m_Text));
            // Six empties close the client-cell row and leave the left column of the next row
            // blank, because Materials has no left-hand partner.
            table.AddCell(acceptanceHeaderCell);
            table.AddCell(acceptanceHeaderCell);
            table.AddCell(acceptanceHeaderCell);
            table.AddCell(acceptanceHeaderCell);
            table.AddCell(acceptanceHeaderCell);
            table.AddCell(acceptanceHeaderCell);

            table.AddCell(new Phrase(Resources.Materials + Resources.Whitespace + m_OptimizeController.TotalUniqueMaterials, m_Text));
            // The last empty cell closes the Materials row and the next seven add a blank row at
            // the bottom as spacing.
            table.AddCell(acceptanceHeaderCell);
            table.AddCell(acceptanceHeaderCell);
            table.AddCell(acceptanceHeaderCell);
            table.AddCell(acceptanceHeaderCell);
            table.AddCell(acceptanceHeaderCell);
            table.AddCell(acceptanceHeaderCell);
            table.AddCell(acceptanceHeaderCell);
            table.AddCell(acceptanceHeaderCell);

            return table;
        }

        #endregion //BuildSummaryTable

        #region BuildNoDataTable

        /// <summary>
        /// One-column table holding a centred message that there is nothing to display.
        /// </summary>
        private PdfPTable BuildNoDataTable()
        {
            int noCols = 1;
            PdfPTable table = new PdfPTable(noCols);
            float[] relative_widths;
            table.SetWidths(relative_widths = new float[] { 100 });
            table.WidthPercentage = 100;
            table.HeaderRows = 0;
            table.DefaultCell.Padding = 0;
            table.DefaultCell.HorizontalAlignment = 1; //0=Left, 1=Centre, 2=Right
            table.DefaultCell.VerticalAlignment = 4;
            table.DefaultCell.BorderWidth = 0f;
            table.DefaultCell.BorderWidthBottom = 0f;
            table.DefaultCell.BorderColor = new iTextSharp.text.Color(0, 0, 0, 255);
            table.DefaultCell.NoWrap = true;
            PdfPCell acceptanceHeaderCell = new PdfPCell(new Phrase("", m_Text));
            acceptanceHeaderCell.Border = PdfPCell.NO_BORDER;
            acceptanceHeaderCell.BorderWidth = 0f;
            table.AddCell(new Phrase(Resources.NoDataToDisplay));

            return table;
        }

        #endregion //BuildNoDataTable

        #region BuildNoteTable

        /// <summary>
        /// Assembles the whole body as one single-column table: the bordered summary grid, then the
        /// sheet-material section, then the edging section, each a row of its own.
        /// </summary>
        private PdfPTable BuildNoteTable(PdfContentByte cb, Document document)
        {
            int noCols = 1;
            PdfPTable table = new PdfPTable(noCols);
            float[] relative_widths;
            table.SetWidths(relative_widths = new float[] { 100 });
            table.WidthPercentage = 100;
            table.HeaderRows = 0;
            table.DefaultCell.Padding = 0;
            table.DefaultCell.HorizontalAlignment = 1; //0=Left, 1=Centre, 2=Right
            table.DefaultCell.VerticalAlignment = 4;
            table.DefaultCell.BorderWidth = 0f;
            table.DefaultCell.BorderWidthBottom = 0f;
            table.DefaultCell.BorderColor = new iTextSharp.text.Color(0, 0, 0, 255);
            table.DefaultCell.PaddingBottom = 5;
            PdfPCell acceptanceHeaderCell = new PdfPCell(new Phrase(""));
            acceptanceHeaderCell.Border = PdfPCell.NO_BORDER;
            acceptanceHeaderCell.BorderWidth = 0f;
            PdfPCell acceptanceMaterialHeaderCell = new PdfPCell(new Phrase(""));
            acceptanceMaterialHeaderCell.BorderWidthBottom = 0.5f;
            acceptanceMaterialHeaderCell.BorderWidthTop = 0;
            acceptanceMaterialHeaderCell.BorderWidthLeft = 0;
            acceptanceMaterialHeaderCell.BorderWidthRight = 0;
            acceptanceMaterialHeaderCell.NoWrap = true;
            // The summary grid is nested inside a cell with a 0.5-point border and 10 points of
            // top padding, which frames it as one box.
            PdfPCell acceptanceSummeryCell = new PdfPCell(BuildSummaryTable(cb, document));
            acceptanceSummeryCell.BorderWidth = 0.5f;
            acceptanceSummeryCell.Colspan = 0;
            acceptanceSummeryCell.PaddingTop = 10f;
            acceptanceSummeryCell.HorizontalAlignment = 1;

            PdfPCell acceptanceMaterialssHeaderCell = new PdfPCell(new Phrase(Resources.SheetMaterials, m_BigText));
            acceptanceMaterialssHeaderCell.BorderWidth = 0.5f;
            acceptanceMaterialssHeaderCell.Colspan = 0;
            acceptanceMaterialssHeaderCell.PaddingTop = 0f;
            acceptanceMaterialssHeaderCell.PaddingBottom = 5;
            acceptanceMaterialssHeaderCell.HorizontalAlignment = 0;
            acceptanceMaterialssHeaderCell.NoWrap = true;

            PdfPCell acceptanceEdgingMaterialsHeaderCell = new PdfPCell(new Phrase(Resources.EdgingMaterials, m_BigText));
            acceptanceEdgingMaterialsHeaderCell.BorderWidth = 0.5f;
            acceptanceEdgingMaterialsHeaderCell.Colspan = 0;
            acceptanceEdgingMaterialsHeaderCell.PaddingTop = 0f;
            acceptanceEdgingMaterialsHeaderCell.PaddingBottom = 5;
            acceptanceEdgingMaterialsHeaderCell.HorizontalAlignment = 0;
            acceptanceEdgingMaterialsHeaderCell.NoWrap = true;

            // The spacer cells between sections give vertical gaps; each is a full row because the
            // table has one column.
            table.AddCell(acceptanceSummeryCell);

            table.AddCell(acceptanceHeaderCell);
            table.AddCell(acceptanceHeaderCell);
 
            // The section heading and its spacers are added only when at least one material was
            // grouped, so an empty job shows no orphan heading.
            if (m_MaterialsInfo.Count > 0)
            {
                table.AddCell(acceptanceMaterialssHeaderCell);
                table.AddCell(acceptanceHeaderCell);
                table.AddCell(acceptanceHeaderCell);
            }
            foreach (MaterialInfo mat in m_MaterialsInfo)
            {
                // Each material's stacked table becomes one row of the outer table.
                table.AddCell(BuildMaterialsTable(mat, cb, document));
            }

            table.AddCell(acceptanceHeaderCell);

            // The edging heading likewise appears only when the edging totals contain an entry.
            if (m_EdgingForMaterials.Count > 0)
            {
                table.AddCell(acceptanceEdgingMaterialsHeaderCell);
                table.AddCell(acceptanceHeaderCell);
                table.AddCell(acceptanceHeaderCell);
            }
            foreach (string key in m_EdgingForMaterials.Keys)
            {
                double len = (double)m_EdgingForMaterials[key];
                // Each dictionary key must be present in EdgingMaterials.Current, because the
                // indexer is used directly with no check.
                IEdgingMaterial mat = EdgingMaterials.Current[key];

                table.AddCell(BuildEdgingTable(mat, len, cb, document));
            }

            return table;
        }

        #endregion //BuildNoteTable
    }
}
