namespace LorlaLia.Reports.JobSummaryReport
{
    using System.Collections.Generic;
    using iTextSharp.text;
    using iTextSharp.text.pdf;
    using LorlaLia.Domain.Job.Interfaces;
    using LorlaLia.Domain.Optimizer.Interfaces;
    using LorlaLia.Languages.Properties;
    using LorlaLia.Report.Interfaces;

    /// <summary>
    /// Builds the title block of the summary: the report title over the job's header data.
    /// </summary>
    public class InfoBlockBuilder
    {
        private readonly IPdfTableFactory pdfTableFactory;
        private readonly IRightToLeftText rightToLeftText;
        private readonly IPdfCellFactory pdfCellFactory;
        private readonly IPhraseFactory phraseFactory;
        private readonly IProcessedJobResultsHolder jobResultsHolder;
        private readonly IJobSummaryReportDataGenerator jobSummaryReportDataGenerator;

        public InfoBlockBuilder(
                Summary summaryReport,
                IPdfTableFactory pdfTableFactory,
                IRightToLeftText rightToLeftText,
                IPdfCellFactory pdfCellFactory,
                IPhraseFactory phraseFactory,
                IProcessedJobResultsHolder jobResultsHolder,
                IPdfCellExtensions pdfCellExtensions,
                IJobSummaryReportDataGenerator jobSummaryReportDataGenerator)
        {
            this.pdfTableFactory = pdfTableFactory;
            this.rightToLeftText = rightToLeftText;
            this.pdfCellFactory = pdfCellFactory;
            this.phraseFactory = phraseFactory;
            this.jobResultsHolder = jobResultsHolder;
            this.jobSummaryReportDataGenerator = jobSummaryReportDataGenerator;
        }

        public PdfPTable PermutationMatrixTitle(IJob job, Font titleFont, Font headerFont)
        {
            var headerData = jobSummaryReportDataGenerator.GetJobSummaryHeaderData(job, jobResultsHolder);
            var table = pdfTableFactory.Create(1, pdfCellFactory.CreateDefaultCell(), rightToLeftText.TextLeftToRight, new List<float> { 100f });
            table.WidthPercentage = 100;
            table.AddCell(phraseFactory.Create(Resources.JobSummary, titleFont));
            table.AddCell(phraseFactory.Create(headerData.Text, headerFont));
            return table;
        }
    }
}
