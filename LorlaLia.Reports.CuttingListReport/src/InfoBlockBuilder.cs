/*
 * Lays out the job-information block at the top of the cutting-list PDF as a five-column
 * iTextSharp table, with job and client details on the left and optimizer statistics on the right.
 * BuildInfoBlockHeader fills it with the injected factories, cell after cell, so each row must add
 * exactly five cells.
 */
using System.Collections.Generic;
using LorlaLia.Domain.Job.Interfaces;
using LorlaLia.Domain.Optimizer.Interfaces;
using LorlaLia.Languages;
using LorlaLia.Measurements.Interfaces;
using LorlaLia.Report.Interfaces;
using iTextSharp.text;
using iTextSharp.text.pdf;

namespace LorlaLia.Reports.CuttingListReport
    {
    public class InfoBlockBuilder
        {
        private readonly IPdfTableFactory _pdfTableFactory;
        private readonly IRightToLeftText _rightToLeftText;
        private readonly IPdfCellFactory _pdfCellFactory;
        private readonly IPhraseFactory _phraseFactory;
        private readonly IConvertMeasurementToText _convertMeasurementToText;
        
        private IPdfCellExtensions _pdfCellExtensions;

        public InfoBlockBuilder( 
            IPdfTableFactory pdfTableFactory,
            IRightToLeftText rightToLeftText,
            IPdfCellFactory pdfCellFactory,
            IPhraseFactory phraseFactory,
            IConvertMeasurementToText convertMeasurementToText,
            IPdfCellExtensions pdfCellExtensions)
            {
            _pdfCellExtensions = pdfCellExtensions;
            _pdfTableFactory = pdfTableFactory;
            _rightToLeftText = rightToLeftText;
            _pdfCellFactory = pdfCellFactory;
            _phraseFactory = phraseFactory;
            _convertMeasurementToText = convertMeasurementToText;
            }

        /// <summary>
        /// Each call builds and returns a new table. It reads the job request and client from job,
        /// and the statistics from processedJobResultsHolder. Its layout is a titled header row and
        /// a spacer row, then five rows laid out as label, value, blank gap, label, value.
        /// </summary>
        public PdfPTable BuildInfoBlockHeader(IJob job,
            IProcessedJobResultsHolder processedJobResultsHolder,
            Font defaultFont,
            Font headerFont)


            {
            //Info block
            var nameHeaderCell = _pdfCellFactory.BuildEmptyCell();
            // The five widths are relative, so the columns grow from narrow to wide in the ratio
            // 1:2:3:4:5 of the table's width.
            var infoHeaderTable = _pdfTableFactory.BuildTable(0,
                nameHeaderCell,
                _rightToLeftText.IsRightToLeftCulture(), new List<float> { 4f, 8f, 12f, 16f, 20f });
            // The whole block takes 24 percent of the page width, so the widths above are shares
            // of that.
            infoHeaderTable.WidthPercentage = 24;
            infoHeaderTable.HorizontalAlignment = Element.ALIGN_LEFT;
            infoHeaderTable.DefaultCell.HorizontalAlignment = Element.ALIGN_LEFT;
            // Labels and values are added as phrases, and they take the default cell's padding and
            // left alignment.
            _pdfCellExtensions.SetPaddings(infoHeaderTable.DefaultCell, 2f, 2f, 2f, 2f);
            // The run direction comes from the same right-to-left helper given to BuildTable, so
            // the columns are mirrored for right-to-left cultures.
            infoHeaderTable.RunDirection = _rightToLeftText.GetRunDirection();

            // A single space and no border make a cell that holds a column's place without drawing
            // anything.
            var emptyCell = _pdfCellFactory.BuildCell(" ");
            emptyCell.Border = Rectangle.NO_BORDER;

            var headerCell = new PdfPCell(_phraseFactory.Build(Messages.jobInformation, headerFont));
            headerCell.Border = Rectangle.BOTTOM_BORDER;
            // Spanning all five columns makes the title fill the first row by itself.
            headerCell.Colspan = 5;
            _pdfCellExtensions.SetPaddings(headerCell, 2f, 2f, 2f, 4f);
            headerCell.HorizontalAlignment = Element.ALIGN_LEFT;
            _pdfCellExtensions.SetBorderWidths(headerCell, 0f, 0f, 0f, 1f);

            infoHeaderTable.AddCell(headerCell);
            // These five blank cells make a full spacer row between the title and the data.
            infoHeaderTable.AddCell(emptyCell);
            infoHeaderTable.AddCell(emptyCell);
            infoHeaderTable.AddCell(emptyCell);
            infoHeaderTable.AddCell(emptyCell);
            infoHeaderTable.AddCell(emptyCell);

            infoHeaderTable.AddCell(_phraseFactory.Build(Messages.name + Messages.colon, defaultFont));
            infoHeaderTable.AddCell(_phraseFactory.Build(job.JobRequest.Name, defaultFont));
            // The blank third cell is the gap between the job or client column and the statistics
            // column.
            infoHeaderTable.AddCell(emptyCell);

            infoHeaderTable.AddCell(_phraseFactory.Build(Messages.numberOfMaterialsBought + Messages.colon, defaultFont));
            int numberOfMaterialsBought = processedJobResultsHolder.Statistics.NumberOfMaterialsBought;
            infoHeaderTable.AddCell(_phraseFactory.Build(numberOfMaterialsBought.ToString(), defaultFont));

            infoHeaderTable.AddCell(_phraseFactory.Build(Messages.clientName + Messages.colon, defaultFont));
            infoHeaderTable.AddCell(_phraseFactory.Build(job.Client.Name, defaultFont));
            infoHeaderTable.AddCell(emptyCell);

            infoHeaderTable.AddCell(_phraseFactory.Build(Messages.numberOfPartsCut + Messages.colon, defaultFont));
            int numberOfPartsCut = processedJobResultsHolder.Statistics.NumberOfPartsCut;
            infoHeaderTable.AddCell(_phraseFactory.Build(numberOfPartsCut.ToString(), defaultFont));

            infoHeaderTable.AddCell(_phraseFactory.Build(Messages.contactName + Messages.colon, defaultFont));
            infoHeaderTable.AddCell(_phraseFactory.Build(job.Client.ContactName, defaultFont));
            infoHeaderTable.AddCell(emptyCell);

            infoHeaderTable.AddCell(_phraseFactory.Build(Messages.materialUsage + Messages.colon, defaultFont));
            // The usage is multiplied by 100 with no rounding, so a MaterialUsage of 0.85 prints
            // as 85, with no percent sign added here.
            infoHeaderTable.AddCell(_phraseFactory.Build(string.Format("{0}", (object)(processedJobResultsHolder.Statistics.MaterialUsage * 100d)), defaultFont));

            infoHeaderTable.AddCell(_phraseFactory.Build(Messages.phoneNumber + Messages.colon, defaultFont));
            infoHeaderTable.AddCell(_phraseFactory.Build(job.Client.PhoneNumber, defaultFont));
            infoHeaderTable.AddCell(emptyCell);

            infoHeaderTable.AddCell(_phraseFactory.Build(Messages.totalMaterialWaste + Messages.colon, defaultFont));
            // Waste goes through the measurement converter, not ToString, so it is shown as
            // formatted measurement text.
            infoHeaderTable.AddCell(_phraseFactory.Build(_convertMeasurementToText.Convert(processedJobResultsHolder.Statistics.TotalMaterialWasted), defaultFont));

            infoHeaderTable.AddCell(_phraseFactory.Build(Messages.email + Messages.colon, defaultFont));
            infoHeaderTable.AddCell(_phraseFactory.Build(job.Client.Email, defaultFont));
            infoHeaderTable.AddCell(emptyCell);

            infoHeaderTable.AddCell(_phraseFactory.Build(Messages.date + Messages.colon, defaultFont));
            var dateStamp = job.JobRequest.DateStamp;
            // ToShortDateString uses the current culture's short date format, and it drops the
            // time part of the stamp.
            infoHeaderTable.AddCell(_phraseFactory.Build(dateStamp.ToShortDateString(), defaultFont));

            // The date value is the 25th cell after the spacer row, completing five rows of five,
            // so the table has no partial last row.
            return infoHeaderTable;
            }


        }
    }
