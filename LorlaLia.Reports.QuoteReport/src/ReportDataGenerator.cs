/*
 * Turns a results summary into the display strings a quote report prints: main table rows, header
 * data and footer data. The summary is built once in the constructor and reused by every later
 * call. Header values each fall back to the NotAvailable label when the company settings, user
 * settings, job or a part of the job is null. The footer path does not test its arguments for
 * null, so the environment, company settings and tax settings passed to it must all be present.
 * Totals are formatted with the format string held in the TwoDecimalPlaceFormat label.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using LorlaLia.Domain.Job.Interfaces;
using LorlaLia.Domain.Optimizer.Interfaces;
using LorlaLia.Domain.SummarizedResults.Interfaces;
using LorlaLia.Infrastructure.Interfaces;
using LorlaLia.Languages;
using LorlaLia.Settings.Interfaces;

namespace LorlaLia.Reports.QuoteReport
{
    public class ReportDataGenerator : IQuoteReportDataGenerator
    {
        /// <summary>
        /// Shared by GetMainTableRows and the totals section, so both reflect the same summary.
        /// </summary>
        private readonly IResultsSummary _resultsSummary;

        public ReportDataGenerator(IResultsSummaryFactory resultsSummaryFactory, IProcessedJobResultsHolder processedJobResultsHolder)
        {
            _resultsSummary = resultsSummaryFactory.GenerateSummarizedResults(processedJobResultsHolder);
        }

        /// <summary>
        /// GetItems runs now, but Select is lazy: rows are built only when the caller enumerates,
        /// and again on each enumeration.
        /// </summary>
        public IEnumerable<MainTableRow> GetMainTableRows()
        {
            var allResultsSummaryItems = _resultsSummary.SummaryItems.GetItems();
            return allResultsSummaryItems.Select(CreateMainTableRow);
        }

        /// <summary>
        /// Most labelled fields follow one pattern: label, then the For label, a space and the
        /// value. For example, with a null job or client the address becomes Address + For + " " +
        /// NotAvailable. Any of the three arguments may be null.
        /// </summary>
        public HeaderData GetQuoteReportHeaderData(ISettingsCompany settingsCompany, IJob job, ISettingsUser settingsUser)
        {
            var client1 = settingsCompany != null ? settingsCompany.CompanyName : Label.LabelRepository.NotAvailable;
            var client2 = string.Concat(Label.LabelRepository.RegNo, Label.LabelRepository.For, " ", settingsCompany != null ? settingsCompany.CompanyRegNumber : Label.LabelRepository.NotAvailable);
            var address1 = Label.LabelRepository.Address;
            var address2 = Label.LabelRepository.For;
            var address3 = " ";
            var address4 = job != null && job.Client != null ? job.Client.Name : Label.LabelRepository.NotAvailable;
            var address = string.Concat(address1, address2, address3, address4);
            var telNo = settingsCompany != null ? settingsCompany.CompanyPhone : Label.LabelRepository.NotAvailable;
            var faxNo1 = string.Concat(Label.LabelRepository.FaxNo, Label.LabelRepository.For, " ", settingsCompany != null ? settingsCompany.CompanyFax : Label.LabelRepository.NotAvailable);
            var faxNo2 = job != null && job.Client != null ? job.Client.Fax : Label.LabelRepository.NotAvailable;
            var email = settingsCompany != null ? settingsCompany.CompanyEmail : Label.LabelRepository.NotAvailable;
            var vatNo = string.Concat(Label.LabelRepository.VatNo, Label.LabelRepository.For, " ", settingsCompany != null ? settingsCompany.CompanyRegNumber : Label.LabelRepository.NotAvailable);
            var quoteNo1 = Label.LabelRepository.QuoteNo;
            var quoteNo2 = Label.LabelRepository.For;
            var quoteNo3 = " ";
            var quoteNo4 = job != null && job.Details != null ? job.Details.QuoteNumber : Label.LabelRepository.NotAvailable;
            var quoteNo = string.Concat(quoteNo1, quoteNo2, quoteNo3, quoteNo4);
            var website = settingsCompany != null ? settingsCompany.CompanyWebsite : Label.LabelRepository.NotAvailable;
            var preparedBy = string.Concat(Label.LabelRepository.PreparedBy, Label.LabelRepository.For, " ", settingsUser != null ? settingsUser.UserName : Label.LabelRepository.NotAvailable);
            var drawnBy1 = Label.LabelRepository.DrawnBy;
            var drawnBy2 = Label.LabelRepository.For;
            var drawnBy3 = " ";
            var drawnBy4 = job != null && job.Details != null ? job.Details.Reference : Label.LabelRepository.NotAvailable;
            var drawnBy = string.Concat(drawnBy1, drawnBy2, drawnBy3, drawnBy4);
            var quoteDate1 = Label.LabelRepository.QuoteDate;
            var quoteDate2 = Label.LabelRepository.For;
            var quoteDate3 = " ";
            // Formatted with the current culture's short date pattern.
            var quoteDate4 = job != null && job.Details != null ? job.Details.DateRequired.ToShortDateString() : Label.LabelRepository.NotAvailable;
            var quoteDate = string.Concat(quoteDate1, quoteDate2, quoteDate3, quoteDate4);
            var valid1 = Label.LabelRepository.Quote;
            var valid2 = "";
            var valid3 = job != null && job.Details != null ? job.Details.Notes : Label.LabelRepository.NotAvailable;
            // Because valid2 is empty, the Quote label is joined to the job notes with no
            // separator between them.
            var valid = string.Concat(valid1, valid2, valid3);
            return new HeaderData(client1, client2, address, telNo, faxNo1, faxNo2, email, vatNo, quoteNo, website, preparedBy, drawnBy, quoteDate, valid);
        }

        /// <summary>
        /// No null checks here: a null environment, company settings or tax settings throws during
        /// this call or its helpers.
        /// </summary>
        public FooterData GetQuoteReportFooterData(ILorlaLiaEnvironment lorlaLiaEnvironment, ISettingsCompany settingsCompany, ISettingsTax settingsTax)
        {
            // In the business edition the company name is shown as the approver. Otherwise the
            // StatusLineByLine label is used.
            var approvedBy = lorlaLiaEnvironment.IsBusinessEditionActive ? settingsCompany.CompanyName : Label.LabelRepository.StatusLineByLine;
            // This is the local date when the footer is generated, not a date taken from the job.
            var date = System.DateTime.Now.ToShortDateString();
            var bankingSectionData = GetBankingSectionData(settingsCompany);
            var totalsSectionData = GetTotalsSectionData(settingsTax);
            return new FooterData(approvedBy, date, bankingSectionData, totalsSectionData);
        }

        /// <summary>
        /// Quantity and line price go through string.Format and price per unit through ToString.
        /// All three use the current culture rather than the two-decimal format used for the
        /// totals.
        /// </summary>
        private static MainTableRow CreateMainTableRow(IResultsSummaryItem item)
        {
            var name = item.Name;
            var quantity = string.Format("{0}", item.NumberUnits);
            var unitDescription = item.UnitDescriptions;
            var pricePerUnit = item.PricePerUnit.ToString();
            var linePrice = string.Format("{0}", item.LinePriceInclTax);
            return new MainTableRow(name, quantity, unitDescription, pricePerUnit, linePrice);
        }
        
        /// <summary>
        /// Reads the company settings without a null check, so callers must pass a non-null
        /// instance.
        /// </summary>
        private static BankingSectionData GetBankingSectionData(ISettingsCompany settingsCompany)
        {
            var bankName = settingsCompany.CompanyBankAccountHolder;
            var remittanceMail1 = settingsCompany.CompanyBankAccountNumber;
            var remittanceMail2 = settingsCompany.CompanyBankName;
            // The banking values are taken in the order of BankingSectionData's constructor.
            var repValue1 = settingsCompany.CompanyBankBranch;
            var repValue2 = settingsCompany.CompanyBankBranchCode;
            var repValue3 = settingsCompany.CompanyBankSwiftCode;
            return new BankingSectionData(bankName, remittanceMail1, remittanceMail2, repValue1, repValue2, repValue3);
        }

        /// <summary>
        /// Amounts fall back to NotAvailable only when the summary or its pricing is missing.
        /// </summary>
        private TotalsSectionData GetTotalsSectionData(ISettingsTax settingsTax)
        {
            var subTotalTitle = Label.LabelRepository.SubTotal;
            var subTotalAmount = _resultsSummary != null && _resultsSummary.SummaryPricing != null ? _resultsSummary.SummaryPricing.TotalPriceExclTaxes.ToString(Label.LabelRepository.TwoDecimalPlaceFormat) : Label.LabelRepository.NotAvailable;
            var grandTotalTitle = Label.LabelRepository.GrandTotal;
            var grandTotalAmount = _resultsSummary != null && _resultsSummary.SummaryPricing != null ? _resultsSummary.SummaryPricing.TotalPriceInclTaxes.ToString(Label.LabelRepository.TwoDecimalPlaceFormat) : Label.LabelRepository.NotAvailable;
            // The tax-applies flag is tested first. With VAT off the amount is an empty string
            // even when pricing exists. With VAT on and no pricing it becomes NotAvailable.
            var vatAmount = !settingsTax.TaxChargeApply ? "" : _resultsSummary != null && _resultsSummary.SummaryPricing != null ? _resultsSummary.SummaryPricing.TotalTax1Amount.ToString(Label.LabelRepository.TwoDecimalPlaceFormat) : Label.LabelRepository.NotAvailable;
            // With no VAT configured the title cell shows a space followed by the separator.
            var vatPercent = string.Concat(settingsTax.TaxChargeApply ? settingsTax.Tax1Name : " ", Label.LabelRepository.Percent);
            // The second tax follows the same order: an empty string when it does not apply, and
            // NotAvailable only when it applies but pricing is missing.
            var secondTaxAmount = !settingsTax.TaxSecondChargeApply ? "" : _resultsSummary != null && _resultsSummary.SummaryPricing != null ? _resultsSummary.SummaryPricing.TotalTax2Amount.ToString(Label.LabelRepository.TwoDecimalPlaceFormat) : Label.LabelRepository.NotAvailable;
            // The title takes the second tax's name only when that tax applies, matching the rule
            // used for the VAT title.
            var secondTaxPercent = string.Concat(settingsTax.TaxSecondChargeApply ? settingsTax.Tax2Name : " ", Label.LabelRepository.Percent);
            return new TotalsSectionData(subTotalTitle, subTotalAmount, grandTotalTitle, grandTotalAmount, vatAmount, secondTaxAmount, vatPercent, secondTaxPercent);
        }
    }
}
