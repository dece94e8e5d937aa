/*
 * Declares the contract that supplies an invoice report's three parts: the main table rows, the
 * header built from company, job and user settings, and the footer built from environment, company
 * and tax settings.
 */
using System.Collections.Generic;
using LorlaLia.Domain.Job.Interfaces;
using LorlaLia.Infrastructure.Interfaces;
using LorlaLia.Settings.Interfaces;

namespace LorlaLia.Reports.InvoiceReport {
	public interface IInvoiceReportDataGenerator {
		/// <summary>
		/// Takes no arguments, so the implementing class decides where the rows come from.
		/// </summary>
		IEnumerable<MainTableRow> GetMainTableRows();
		HeaderData GetHeaderData(ISettingsCompany settingsCompany, IJob job, ISettingsUser settingsUser);
		FooterData GetFooterData(ILorlaLiaEnvironment lorlaLiaEnvironment, ISettingsCompany settingsCompany, ISettingsTax settingsTax);
	}
}
