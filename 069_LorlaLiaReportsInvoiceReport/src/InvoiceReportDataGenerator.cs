using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using LorlaLia.Domain.Job.Interfaces;
using LorlaLia.Domain.Optimizer.Interfaces;
using LorlaLia.Domain.SummarizedResults.Interfaces;
using LorlaLia.Infrastructure.Interfaces;
using LorlaLia.Settings.Interfaces;
using LorlaLia.Languages;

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
			_summary = resultsSummaryFactory.CreateSummary(processedJobResultsHolder);
		}

		/// <summary>
		/// Gets the main table rows.
		/// </summary>
		/// ------------------------------------------------------------------------
		public IEnumerable<MainTableRow> GetMainTableRows()
		{
			var items = _summary.Materials.SelectMaterialItems();
			// Quantity and price both use the kQuantityTotalTimesDimensions format, while cost is
			// written with the invariant culture. The sequence is deferred, so the materials are
			// read again each time it is enumerated.
			return items.Select(item => new MainTableRow(item.GetDescription(),
			                                             string.Format(Strings.kQuantityTotalTimesDimensions, item.GetQuantityTotal()),
			                                             item.GetMaterialDimensionsText(),
			                                             item.GetCost().ToString(CultureInfo.InvariantCulture),
			                                             string.Format(Strings.kQuantityTotalTimesDimensions, item.GetPrice())));
		}

		/// <summary>
		/// Gets the header data.
		/// </summary>
		/// ------------------------------------------------------------------------
		public HeaderData GetHeaderData(ISettingsCompany settingsCompany, IJob job, ISettingsUser settingsUser)
		{
			var companyName = settingsCompany != null ? settingsCompany.GetName() : string.Empty;
			// Each labelled field is joined as upper-case label, the kAddress text, the digit 1,
			// then the value. With a missing company every value here is empty, so only the label
			// text remains.
			var companyStreetAndNumber = string.Concat(Strings.kStreetUpper,
				Strings.kAddress, 1, settingsCompany != null ? settingsCompany.GetAddress() : string.Empty);

			var billingAddress1 = Strings.kAddressUpper;
			var billingAddress2 = Strings.kAddress;
			var billingAddress3 = 1;
			// A null job and a null client detail both give an empty string, so the header can be
			// built before the buyer is known.
			var billingAddress4 = job != null ? (job.GetClientDetails() == null ? string.Empty : job.GetClientDetails().GetAddress()) : string.Empty;
			var companyBillingAddress = string.Concat(billingAddress1, billingAddress2, billingAddress3, billingAddress4);

			// This field holds the VAT number, while the labelled field below holds the NIP
			// number; they come from two different company settings.
			var companyNIPNumber = settingsCompany != null ? settingsCompany.GetVATNumber() : string.Empty;
			var companyNIPNumberLabel = string.Concat(Strings.kNIPNAmeUpper, Strings.kAddress, 1,
				settingsCompany != null ? settingsCompany.GetNIPNumber() : string.Empty);

			var taxIDNumber = job != null ? (job.GetClientDetails() == null ? string.Empty : job.GetClientDetails().GetClientTaxID()) : string.Empty;

			var companyPhone = settingsCompany != null ? settingsCompany.GetPhone() : string.Empty;

			var placeDateOfSaleUpper = Strings.kPlaceDateOfSaleUpper;
			var placeDateOfSale = Strings.kAddress;
			var placeDateSaleNumber = 1;
			var datePlaceOfSaleText = settingsCompany != null ? settingsCompany.GetLocation() : string.Empty;
			var placeDateOfSaleLabel = string.Concat(placeDateOfSaleUpper, placeDateOfSale, placeDateSaleNumber, datePlaceOfSaleText);

			var buyerAddressPhoneUpper = Strings.kBuyerAddressPhoneUpper;
			var buyerAddressPhone = Strings.kAddress;
			var buyerAddressPhoneNumber = 1;
			var buyerAddressPhoneText = job != null ?
			(job.GetClientDetails() == null ? string.Empty : job.GetClientDetails().GetPhone()) : string.Empty;
			var buyerAddressPhoneLabel = string.Concat(buyerAddressPhoneUpper, buyerAddressPhone,
				buyerAddressPhoneNumber, buyerAddressPhoneText);

			var companyFax = settingsCompany != null ? settingsCompany.GetFax() : string.Empty;

			var supplierUpper = Strings.kSupplierUpper;
			var supplier = Strings.kAddress;
			var number = 1;
			var supplierText = settingsUser != null ? settingsUser.GetUserName() : string.Empty;
			var supplierLabel = string.Concat(supplierUpper, supplier, number, supplierText);

			var accountNumberUpper = Strings.kAccountNumberUpper;
			var accountNumber = Strings.kAddress;
			var accountNumberInt = 1;
			// The account number shown in the header comes from the job details, not from the
			// company bank settings used in the footer.
			var accountNumberText = job != null ? (job.GetJobDetails() == null ? string.Empty : job.GetJobDetails().GetAccountNumber()) :
				string.Empty;
			var accountNumberLabel = string.Concat(accountNumberUpper, accountNumber, accountNumberInt,
				accountNumberText);

			var dateOfDeliveryUpper = Strings.kDateOfDeliveryUpper;
			var dateOfDelivery = Strings.kAddress;
			var deliveryNumber = 1;

			// The delivery date uses the current culture's short date format.
			var deliveryText = job != null ? (job.GetJobDetails() == null ? string.Empty : job.GetJobDetails().GetDate().ToShortDateString()) :
				string.Empty;
			var dateOfDeliveryLabel = string.Concat(dateOfDeliveryUpper, dateOfDelivery, deliveryNumber,
				deliveryText);

			var invoiceNumberUpper = Strings.kInvoiceNumberUpper;
			var invoiceNumberText = job != null ? (job.GetJobDetails() == null ? string.Empty : job.GetJobDetails().GetOrderNumber()) :
				string.Empty;
			// The invoice number has only a space between label and value, with no kAddress text
			// or digit 1.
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
			// Only repository mode puts the company name in the footer; in every other mode the
			// demo-version notice is printed. This line and the banking section call methods on
			// both arguments directly, so neither may be null, unlike in the header.
			var footerText = lorlaLiaEnvironment.IsInRepositoryMode() ? settingsCompany.GetName() : Strings.kThisDocmuentCreatedUsingDemoVersioNMessage;

			// The footer date is the time of generation in the current culture's short form, not
			// the job date that the header uses for delivery.
			var currentDate = DateTime.Now.ToShortDateString();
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
			var bankName = settingsCompany.GetBankName();
			var bankSWITFCode = settingsCompany.GetBankSwiftCode();
			var bankIBANNumber = settingsCompany.GetBankIBANNumber();
			var bankAccountNumber = settingsCompany.GetBankAccountNumber();
			var bankCity = settingsCompany.GetBankCity();
			var bankAccountName = settingsCompany.GetBankAccountName();

			return new BankingSectionData(bankName, bankSWITFCode, bankIBANNumber, bankAccountNumber, bankCity, bankAccountName);
		}

		/// <summary>
		/// Gets the totals section data (info about final price and tax and final price with tax).
		/// </summary>
		/// <param name="settingsTax">The tax settings.</param>
		/// ------------------------------------------------------------------------
		private TotalsSectionData GetTotalsSectionData(ISettingsTax settingsTax)
		{
			var summaryPriceLabel = Strings.kSummaryPrice;
			// "zł" is passed as a numeric format string, so its characters are copied into the
			// output as literal text in place of the number.
			var summaryPrice = _summary != null ? (_summary.Pricing != null ? _summary.Pricing.GetTotalCost().ToString("zł") : string.Empty) :
				string.Empty;
			var taxCalculatedLabel = Strings.kTaxCalculated;
			var taxCalculatedValue = _summary != null ?
			(_summary.Pricing != null ? _summary.Pricing.GetTotalPriceWithoutTax().ToString("zł") : string.Empty) : string.Empty;

			// When the first tax is off this value is an empty string, but the label below still
			// gets "TOTAL_PRICE" plus the tax suffix, so the label can show without a figure.
			var taxCalculatedValueForPercentage = settingsTax.ShouldApplyTax()
			                                      	? (_summary != null
			                                      	   	? (_summary.Pricing != null ? _summary.Pricing.GetTotalPriceWithTax().ToString("zł") : string.Empty)
			                                      	   	: string.Empty)
			                                      	: "";
			var taxCalculatedPercent = settingsTax.ShouldApplyTax() ? settingsTax.GetTaxDisplay() : "TOTAL_PRICE";
			var taxCalculatedPercentageLabel = string.Concat(taxCalculatedPercent, Strings.kTax);

			// Follows the same rule as the first tax, but with the second-tax switch and display
			// text.
			var totalTaxCalculatedValue = settingsTax.ShouldApplySecondTax()
			                              	? (_summary != null
			                              	   	? (_summary.Pricing != null ? _summary.Pricing.GetTotalPriceWithSecondTax().ToString("zł") : string.Empty)
			                              	   	: string.Empty)
			                              	: "";
			var totalTaxCalculatedPercent = settingsTax.ShouldApplySecondTax() ? settingsTax.GetSecondTaxDisplay() : "TOTAL_PRICE";
			var totalTaxCalculatedLabel = string.Concat(totalTaxCalculatedPercent, Strings.kTax);

			return new TotalsSectionData(summaryPriceLabel, summaryPrice, taxCalculatedLabel, taxCalculatedValue, taxCalculatedValueForPercentage, totalTaxCalculatedValue,
			                             taxCalculatedPercentageLabel, totalTaxCalculatedLabel);
		}
	}
}
