/*
 * Builds a two-cell, full-width header table for one layout page of the report.
 * BuildInfoBlockHeader takes half the page width as each column's width and gets a table from the
 * injected factory, using a silver-bordered template cell from CreateInfoBlockCell. It then fills
 * one row. The left cell holds the job and job code labels with the job code. The right cell
 * stacks the layout summary, the layout's occurrence count in the header font and the material
 * name. Both single-line texts go through FitToWidth, which hands them to the report's
 * TrimTextToFit with the phrase's font and size.
 */
using System.Collections.Generic;
using LorlaLia.Domain.Job;
using LorlaLia.Domain.Job.Interfaces;
using LorlaLia.Domain.Materials;
using LorlaLia.Domain.Optimizer;
using LorlaLia.Domain.Optimizer.Interfaces;
using LorlaLia.Infrastructure;
using LorlaLia.Languages.Properties;
using LorlaLia.Optimize;
using LorlaLia.Optimize.Interfaces;
using LorlaLia.Report;
using LorlaLia.Report.Interfaces;
using iTextSharp.text;
using iTextSharp.text.pdf;

namespace LorlaLia.Reports.JobLayoutSimplifiedReport
{
   public class InfoBlockBuilder
   {
      private readonly IUniqueLayoutDisplayGenerator _uniqueLayoutDisplayGenerator;
      private readonly IProcessedJobResultsHolder _processedJobResultsHolder;
      private readonly JobLayoutSimplified _report;
      private readonly IPdfTableFactory _pdfTableFactory;
      private readonly IRightToLeftText _rightToLeftText;
      private readonly IPhraseFactory _phraseFactory;
      /// <summary>
      /// Set once in the constructor and used only to set cell padding and border widths.
      /// </summary>
      private IPdfCellExtensions _pdfCellExtensions;

      public InfoBlockBuilder( JobLayoutSimplified report, IPdfTableFactory pdfTableFactory,
         IRightToLeftText rightToLeftText, IPhraseFactory phraseFactory,
         IProcessedJobResultsHolder processedJobResultsHolder,IUniqueLayoutDisplayGenerator uniqueLayoutDisplayGenerator,
         IPdfCellExtensions pdfCellExtensions )
      {
         this._report = report;
         this._pdfTableFactory = pdfTableFactory;
         this._rightToLeftText = rightToLeftText;
         this._phraseFactory = phraseFactory;
         this._pdfCellExtensions = pdfCellExtensions;
         _processedJobResultsHolder = processedJobResultsHolder;
         _uniqueLayoutDisplayGenerator = uniqueLayoutDisplayGenerator;
      }

      public PdfPTable BuildInfoBlockHeader(
         IJob job,
         Font smallFont,
         Font headerFont,
         IUniqueOptimizedSheet currentLayout,
         string materialName )
      {
         // Each column gets half the page width. For example, a page 595 points wide gives 297.5,
         // and texts are fitted to 287.5 so they stay clear of the cell padding.
         var gridBlockWidth = _report.Settings.PageSize.Size.Width / 2;

         var cell = CreateInfoBlockCell();

         // The two equal 0.5 weights split the table evenly. The template cell and the text
         // direction are passed to the factory.
         var headerTable = _pdfTableFactory.Create( 2, cell, _rightToLeftText.TextLeftToRight,
            new List<float> { 0.5f, 0.5f } );

         headerTable.WidthPercentage = 100;
         // The table itself does no bidirectional reordering. Direction is instead passed to each
         // cell through its RunDirection, so the stamp cell stays in the first column.
         headerTable.RunDirection = PdfWriter.RUN_DIRECTION_NO_BIDI;
         headerTable.DefaultCell.Border = 0;
         headerTable.DefaultCell.BorderWidth = 0;
         headerTable.DefaultCell.Padding = 0;
         headerTable.HorizontalAlignment = _rightToLeftText.TextLeftToRight ? Element.ALIGN_LEFT : Element.ALIGN_RIGHT;

         // The labels and job code are joined with colons. A code of 42 gives text ending in
         // ":42".
         string[] jobStampAndDate = new string[5];
         jobStampAndDate[0] = Resources.Job;
         jobStampAndDate[1] = ":";
         jobStampAndDate[2] = Resources.JobCode;
         jobStampAndDate[3] = ":";
         jobStampAndDate[4] = job.Details.Code;
         var jobStampAndDateText = string.Concat( jobStampAndDate );
         var jobStampCell =
            new PdfPCell( _phraseFactory.Create( FitToWidth( ref jobStampAndDateText, smallFont, gridBlockWidth - 10 ),
               smallFont ) );
         // The value 0 is iTextSharp's left alignment, 2 is the bottom border and 5 is middle
         // vertical alignment.
         jobStampCell.HorizontalAlignment = 0;
         jobStampCell.Border = 2;
         jobStampCell.VerticalAlignment = 5;
         _pdfCellExtensions.SetPadding( jobStampCell, 7, 2, 4, 4 );
         jobStampCell.RunDirection = _rightToLeftText.RunDirection;
         _pdfCellExtensions.SetBorderWidth( jobStampCell, 2, 0, 2, 2 );

         // The trailing newline puts the quantity that follows on its own line.
         var jobStripInfo = string.Concat( _uniqueLayoutDisplayGenerator.Generate(
            _processedJobResultsHolder.UniqueOptimizedSheets,
            currentLayout ), "\n" );
         var jobStripPhrase = _phraseFactory.Create( jobStripInfo, smallFont );
         // The occurrence count is boxed before string.Format, so it prints with its default
         // ToString form in the larger header font.
         var layoutValuePhrase =
            _phraseFactory.Create( string.Format( "{0}", currentLayout.Occurances ), headerFont );
         // The leading newline starts the material name on a line below the quantity. The newline
         // is part of the text passed to FitToWidth.
         var materialNameText = string.Concat( "\n", materialName );
         var materialNamePhrase =
            _phraseFactory.Create( FitToWidth( ref materialNameText, smallFont, gridBlockWidth - 10 ), smallFont );

         // The phrase order sets the stacking order in the cell: summary, then quantity, then
         // material.
         var layoutParagraph = new Paragraph( jobStripPhrase );
         layoutParagraph.Add( layoutValuePhrase );
         layoutParagraph.Add( materialNamePhrase );

         var layoutInfoCell = new PdfPCell( layoutParagraph );
         layoutInfoCell.HorizontalAlignment = 0;
         layoutInfoCell.Border = 2;
         layoutInfoCell.RunDirection = _rightToLeftText.RunDirection;
         _pdfCellExtensions.SetPadding( layoutInfoCell, 2, 2, 4, 4 );
         // These border widths differ from the stamp cell's, so the two cells give different
         // widths to their matching sides.
         _pdfCellExtensions.SetBorderWidth( layoutInfoCell, 2, 2, 0, 2 );

         // The first cell added fills the left column and the second fills the right, which
         // completes the table's single row.
         headerTable.AddCell( jobStampCell );
         headerTable.AddCell( layoutInfoCell );

         return headerTable;
      }

      /// <summary>
      /// The text is passed by ref, so the report's trimming may change the caller's variable as
      /// well as return the string used in the phrase.
      /// </summary>
      private string FitToWidth( ref string hebrewFirstString, Font f, float colSize )
      {
         return this._report.TrimTextToFit( ref hebrewFirstString, f.BaseFont, f.Size, colSize,
            false );
      }

      /// <summary>
      /// Makes the template cell handed to the table factory: a silver bottom border, with left and
      /// right widths of 2 and a general width of 1.
      /// </summary>
      private PdfPCell CreateInfoBlockCell()
      {
         var cell = new PdfPCell();
         cell.BorderWidth = 1;
         cell.Border = 2;
         cell.BorderWidthLeft = 2;
         cell.BorderWidthRight = 2;
         cell.BorderColor = new BaseColor( 192, 192, 192 );
         cell.RunDirection = _rightToLeftText.RunDirection;
         return cell;
      }
   }
}
