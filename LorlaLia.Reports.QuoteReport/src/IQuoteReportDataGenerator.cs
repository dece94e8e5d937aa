/*
 * Declares what a quote report needs in order to build its data: main table rows, header data from
 * company, job and user settings, and footer data from environment, company and tax settings.
 */
using System.Collections.Generic;
using LorlaLia.Infrastructure.Interfaces;
using LorlaLia.Settings.Interfaces;
using LorlaLia.Domain.Job.Interfaces;

namespace LorlaLia.Reports.QuoteReport
{
    public interface IQuoteReportDataGenerator
    {
        /// <summary>
        /// Takes no arguments, so any rows must come from state the implementing class already
        /// holds.
        /// </summary>
        IEnumerable<MainTableRow> GetMainTableRows();
        HeaderData GetQuoteReportHeaderData(ISettingsCompany settingsCompany, IJob job, ISettingsUser settingsUser);
        FooterData GetQuoteReportFooterData(ILorlaLiaEnvironment lorlaLiaEnvironment, ISettingsCompany settingsCompany, ISettingsTax settingsTax);
    }
}
