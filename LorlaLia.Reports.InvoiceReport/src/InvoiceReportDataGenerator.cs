using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using LorlaLia.Domain.Job.Interfaces;
using LorlaLia.Domain.Optimizer.Interfaces;
using LorlaLia.Domain.SummarizedResults.Interfaces;
using LorlaLia.Infrastructure.Interfaces;
using LorlaLia.Settings.Interfaces;
using LorlaLia.Languages.Properties;

namespace LorlaLia.Reports.InvoiceReport
{
	/// <summary>
	/// Gets the data for the invoice report.
	/// The data is in the form of header data and footer data, and in the rest of the report
	/// we get the result summary.
	/// </summary>
	/// ------------------------------------------------------------------------
	public class InvoiceReportDataGenerator : IInvoiceReportDataGenerator
	{
		/// <summary>
		/// Built once in the constructor, so every row and total in a report comes from the same
		/// snapshot of the processed job results.
		/// </summary>
		private readonly IResultsSummary _summary;

		/// <summary>
		/// Initializes a new instance of the <see cref="InvoiceReportDataGenerator"/> class.
		/// </summary>
		/// <param name="resultsSummaryFactory">The results summary factory.</param>
		/// <param name="processedJobResultsHolder">The processed job results holder.</param>
		/// --------------------------------------------------------------------
		public InvoiceReportDataGenerator(IResultsSummaryFactory resultsSummaryFactory,
			IProcessedJobResultsHolder processedJobResultsHolder)
		{
			_summary = resultsSummaryFactory.GenerateSummarizedResults(processedJobResultsHolder);
		}

		/// <summary>
		/// Gets the main table rows.
		/// </summary>
		/// ------------------------------------------------------------------------
		public IEnumerable<MainTableRow> GetMainTableRows()
		{
			var items = _summary.SummaryItems.GetItems();
			// Quantity and price are written with the plain "{0}" format, while the unit price is
			// written with the invariant culture. The sequence is deferred, so the materials are
			// read again each time it is enumerated.
			return items.Select(item => new MainTableRow(item.Name,
			                                             string.Format("{0}", item.NumberUnits),
			                                             item.UnitDescriptions,
			                                             item.PricePerUnit.ToString(CultureInfo.InvariantCulture),
			                                             string.Format("{0}", item.LinePriceInclTax)));
		}

		/// <summary>
		/// Gets the header data.
		/// </summary>
		/// ------------------------------------------------------------------------
		public HeaderData GetHeaderData(ISettingsCompany settingsCompany, IJob job, ISettingsUser settingsUser)
		{
			var companyName = settingsCompany != null ? settingsCompany.CompanyName : string.Empty;
			// Each labelled field is joined as label, separator, a space, then the value. With a missing company every value here is empty, so only the label
			// text remains.
			var companyStreetAndNumber = string.Concat(Resources.Address1,
				Resources.Separator, " ", settingsCompany != null ? settingsCompany.CompanyAddressStreet1 : string.Empty);

			var billingAddress1 = Resources.Address;
			var billingAddress2 = Resources.Separator;
			var billingAddress3 = " ";
			// A null job and a null client detail both give an empty string, so the header can be
			// built before the buyer is known.
			var billingAddress4 = job != null ? (job.Client == null ? string.Empty : job.Client.Address) : string.Empty;
			var companyBillingAddress = string.Concat(billingAddress1, billingAddress2, billingAddress3, billingAddress4);

			// This field and the labelled field below both hold the company's registration number.
			var companyNIPNumber = settingsCompany != null ? settingsCompany.CompanyRegNumber : string.Empty;
			var companyNIPNumberLabel = string.Concat(Resources.VatRegistrationNo, Resources.Separator, " ",
				settingsCompany != null ? settingsCompany.CompanyRegNumber : string.Empty);

			var taxIDNumber = job != null ? (job.Client == null ? string.Empty : job.Client.VatNumber) : string.Empty;

			var companyPhone = settingsCompany != null ? settingsCompany.CompanyPhone : string.Empty;

			var placeDateOfSaleUpper = Resources.InvoiceFrom;
			var placeDateOfSale = Resources.Separator;
			var placeDateSaleNumber = " ";
			var datePlaceOfSaleText = settingsCompany != null ? settingsCompany.CompanyAddressArea : string.Empty;
			var placeDateOfSaleLabel = string.Concat(placeDateOfSaleUpper, placeDateOfSale, placeDateSaleNumber, datePlaceOfSaleText);

			var buyerAddressPhoneUpper = Resources.Phone;
			var buyerAddressPhone = Resources.Separator;
			var buyerAddressPhoneNumber = " ";
			var buyerAddressPhoneText = job != null ?
			(job.Client == null ? string.Empty : job.Client.Phone) : string.Empty;
			var buyerAddressPhoneLabel = string.Concat(buyerAddressPhoneUpper, buyerAddressPhone,
				buyerAddressPhoneNumber, buyerAddressPhoneText);

			var companyFax = settingsCompany != null ? settingsCompany.CompanyFax : string.Empty;

			var supplierUpper = Resources.Supplier;
			var supplier = Resources.Separator;
			var number = " ";
			var supplierText = settingsUser != null ? settingsUser.UserName : string.Empty;
			var supplierLabel = string.Concat(supplierUpper, supplier, number, supplierText);

			var accountNumberUpper = Resources.AccountNumber;
			var accountNumber = Resources.Separator;
			var accountNumberInt = " ";
			// The account number shown in the header comes from the job details, not from the
			// company bank settings used in the footer.
			var accountNumberText = job != null ? (job.Details == null ? string.Empty : job.Details.Reference) :
				string.Empty;
			var accountNumberLabel = string.Concat(accountNumberUpper, accountNumber, accountNumberInt,
				accountNumberText);

			var dateOfDeliveryUpper = Resources.DateRequired;
			var dateOfDelivery = Resources.Separator;
			var deliveryNumber = " ";

			// The delivery date uses the current culture's short date format.
			var deliveryText = job != null ? (job.Details == null ? string.Empty : job.Details.DateRequired.ToShortDateString()) :
				string.Empty;
			var dateOfDeliveryLabel = string.Concat(dateOfDeliveryUpper, dateOfDelivery, deliveryNumber,
				deliveryText);

			var invoiceNumberUpper = Resources.InvoiceNumber;
			var invoiceNumberText = job != null ? (job.Details == null ? string.Empty : job.Details.InvoiceNumber) :
				string.Empty;
			// The invoice number has only a space between label and value, with no separator.
			var invoiceNumberLabel = string.Concat(invoiceNumberUpper, " ", invoiceNumberText);

			return new HeaderData(invoiceNumberLabel, companyName, companyStreetAndNumber, companyBillingAddress, companyNIPNumber,
				companyNIPNumberLabel, taxIDNumber, companyPhone, placeDateOfSaleLabel, buyerAddressPhoneLabel, companyFax, supplierLabel,
				accountNumberLabel, dateOfDeliveryLabel);
		}

		/// <summary>
		/// Gets the footer data.
		/// </summary>
		/// <param name="lorlaLiaEnvironment">The environment.</param>
		/// <param name="settingsCompany">The company settings.</param>
		/// <param name="settingsTax">The tax settings.</param>
		/// ------------------------------------------------------------------------
		public FooterData GetFooterData(ILorlaLiaEnvironment lorlaLiaEnvironment, ISettingsCompany settingsCompany, ISettingsTax settingsTax)
		{
			// Only the business edition puts the company name in the footer; otherwise the
			// demo-version notice is printed. This line and the banking section call methods on
			// both arguments directly, so neither may be null, unlike in the header.
			var footerText = lorlaLiaEnvironment.IsBusinessEditionActive ? settingsCompany.CompanyName : Resources.GeneratedUsingLorlaLia;

			// The footer date is the time of generation in the current culture's short form, not
			// the job date that the header uses for delivery.
			var currentDate = System.DateTime.Now.ToShortDateString();
			var bankingSectionData = GetBankingSectionData(settingsCompany);
			// When no tax applies, the totals still show the summary price and the price without
			// tax.
			var totalsSectionData = GetTotalsSectionData(settingsTax);

			return new FooterData(footerText, currentDate, bankingSectionData, totalsSectionData);
		}

		/// <summary>
		/// Gets the banking data (all info about banking)
		/// </summary>
		/// <param name="settingsCompany">The company settings.</param>
		/// ------------------------------------------------------------------------
		private static BankingSectionData GetBankingSectionData(ISettingsCompany settingsCompany)
		{
			var bankName = settingsCompany.CompanyBankName;
			var bankSWITFCode = settingsCompany.CompanyBankSwiftCode;
			var bankIBANNumber = settingsCompany.CompanyBankBranchCode;
			var bankAccountNumber = settingsCompany.CompanyBankAccountNumber;
			var bankCity = settingsCompany.CompanyBankBranch;
			var bankAccountName = settingsCompany.CompanyBankAccountHolder;

			return new BankingSectionData(bankName, bankSWITFCode, bankIBANNumber, bankAccountNumber, bankCity, bankAccountName);
		}

		/// <summary>
		/// Gets the totals section data (info about final price and tax and final price with tax).
		/// </summary>
		/// <param name="settingsTax">The tax settings.</param>
		/// ------------------------------------------------------------------------
		private TotalsSectionData GetTotalsSectionData(ISettingsTax settingsTax)
		{
			var summaryPriceLabel = Resources.GrandTotal;
			// Amounts are written in the currency format of the current culture.
			var summaryPrice = _summary != null ? (_summary.SummaryPricing != null ? _summary.SummaryPricing.TotalPriceInclTaxes.ToString("C") : string.Empty) :
				string.Empty;
			var taxCalculatedLabel = Resources.SubTotal;
			var taxCalculatedValue = _summary != null ?
			(_summary.SummaryPricing != null ? _summary.SummaryPricing.TotalPriceExclTaxes.ToString("C") : string.Empty) : string.Empty;

			// When the first tax is off this value is an empty string, but the label below still
			// gets "TOTAL_PRICE" plus the tax suffix, so the label can show without a figure.
			var taxCalculatedValueForPercentage = settingsTax.TaxChargeApply
			                                      	? (_summary != null
			                                      	   	? (_summary.SummaryPricing != null ? _summary.SummaryPricing.TotalTax1Amount.ToString("C") : string.Empty)
			                                      	   	: string.Empty)
			                                      	: "";
			var taxCalculatedPercent = settingsTax.TaxChargeApply ? settingsTax.Tax1Name : "TOTAL_PRICE";
			var taxCalculatedPercentageLabel = string.Concat(taxCalculatedPercent, Resources.Separator);

			// Follows the same rule as the first tax, but with the second-tax switch and display
			// text.
			var totalTaxCalculatedValue = settingsTax.TaxSecondChargeApply
			                              	? (_summary != null
			                              	   	? (_summary.SummaryPricing != null ? _summary.SummaryPricing.TotalTax2Amount.ToString("C") : string.Empty)
			                              	   	: string.Empty)
			                              	: "";
			var totalTaxCalculatedPercent = settingsTax.TaxSecondChargeApply ? settingsTax.Tax2Name : "TOTAL_PRICE";
			var totalTaxCalculatedLabel = string.Concat(totalTaxCalculatedPercent, Resources.Separator);

			return new TotalsSectionData(summaryPriceLabel, summaryPrice, taxCalculatedLabel, taxCalculatedValue, taxCalculatedValueForPercentage, totalTaxCalculatedValue,
			                             taxCalculatedPercentageLabel, totalTaxCalculatedLabel);
		}
	}
}
