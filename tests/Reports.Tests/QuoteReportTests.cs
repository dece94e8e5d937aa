using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using LorlaLia.Domain.SummarizedResults;
using LorlaLia.Domain.SummarizedResults.Interfaces;
using LorlaLia.Infrastructure.Interfaces;
using Xunit;

namespace Reports.Tests
{
    public class QuoteReportTests : IClassFixture<OptimizedJobFixture>, IDisposable
    {
        private readonly OptimizedJobFixture _job;
        private readonly ReportPdf _pdf = new ReportPdf();

        public QuoteReportTests(OptimizedJobFixture job)
        {
            _job = job;
        }

        /// <summary>
        /// In the business edition the quote is offered; it summarizes the job's results when it is
        /// composed, turns its A4 page to landscape with even margins, then stops at the hidden text
        /// direction when it builds its information block, before any line is written.
        /// </summary>
        [Fact]
        public void Quote_SummarizesTheJobsResults_AndStopsAtTheHiddenTextDirectionAtTheInformationBlock()
        {
            _job.FakeOf<ILorlaLiaEnvironment>().On("IsBusinessEditionActive", true);
            var quote = new ReportPlugin("LorlaLia.Reports.QuoteReport").Create(_job.Details);
            var page = ReportPlugin.GenerateUntilHiddenText(quote, _pdf);

            Assert.True(quote.IsAvailable);
            Assert.Equal(new[] { 842f, 595f, 30f, 30f, 30f }, page);
            Assert.Same(_job.Results, _job.FakeOf<IResultsSummaryFactory>().CallsTo("GenerateSummarizedResults").Last()[0]);
        }

        /// <summary>
        /// Outside the business edition the quote is listed but not available, so it prints marked as such.
        /// </summary>
        [Fact]
        public void Quote_IsOnlyAvailableInTheBusinessEdition()
        {
            var environment = _job.FakeOf<ILorlaLiaEnvironment>().On("IsBusinessEditionActive", false);
            var quote = new ReportPlugin("LorlaLia.Reports.QuoteReport").Create(_job.Details);

            Assert.False(quote.IsAvailable);
            environment.On("IsBusinessEditionActive", true);
            Assert.True(quote.IsAvailable);
        }

        /// <summary>
        /// Each line of the summarized results becomes one row of the quote and of the invoice: its name,
        /// number of units, unit description, price per unit and the line's price with taxes.
        /// </summary>
        [Fact]
        public void SummaryLines_BecomeTheRowsOfTheQuoteAndTheInvoice()
        {
            var taxes = _job.FakeOf<IResultsSummaryPricingSettings>().On("Tax1ChargeApply", true).On("Tax1Percentage", 15m).Object;
            var taxAdjuster = new TaxAdjuster(taxes);
            var items = new ResultsSummaryItemFactory(taxAdjuster);
            var summary = new ResultsSummary(taxAdjuster, taxes);
            summary.SummaryItems.Add(items.Create("Oak", "OAK18", 40m, 25m, 2, ResultSummaryItemType.Sheet, "per sheet"));
            summary.SummaryItems.Add(items.Create("White ABS", "ABS1", 2m, 1m, 7, ResultSummaryItemType.Edging, "per metre"));
            var oak = summary.SummaryItems.GetItems().First();
            var edging = summary.SummaryItems.GetItems().Last();
            oak.ApplyTax1 = true;
            _job.FakeOf<IResultsSummaryFactory>().On("GenerateSummarizedResults", summary);

            var quoteRows = Rows(new ReportPlugin("LorlaLia.Reports.QuoteReport").New("LorlaLia.Reports.QuoteReport.ReportDataGenerator",
                _job.Details.ResultsSummaryFactory, _job.Results), "Name", "Units", "UnitDescription", "PricePerUnit", "LinePrice");
            var invoiceRows = Rows(new ReportPlugin("LorlaLia.Reports.InvoiceReport").New("LorlaLia.Reports.InvoiceReport.InvoiceReportDataGenerator",
                _job.Details.ResultsSummaryFactory, _job.Results), "Packs", "Pcs", "Qnt", "U_Price", "Amount");

            Assert.NotEqual(oak.LinePriceExclTax, oak.LinePriceInclTax);
            var expected = new[]
            {
                new[] { "Oak", "2", "per sheet", "40", string.Format("{0}", oak.LinePriceInclTax) },
                new[] { "White ABS", "7", "per metre", "2", string.Format("{0}", edging.LinePriceInclTax) }
            };
            Assert.Equal(expected, quoteRows);
            Assert.Equal(expected, invoiceRows);
        }

        private static IEnumerable<string[]> Rows(object dataGenerator, params string[] columns)
        {
            var rows = (IEnumerable)dataGenerator.GetType().GetMethod("GetMainTableRows").Invoke(dataGenerator, null);
            return rows.Cast<object>().Select(row => columns.Select(column => (string)row.GetType().GetProperty(column).GetValue(row)).ToArray()).ToList();
        }

        public void Dispose()
        {
            _pdf.Dispose();
        }
    }
}
