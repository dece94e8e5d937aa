/*
 * Lists the report types found by the plugin finder as the available reports.
 */
using System.Collections.Generic;
using LorlaLia.Report.Interfaces;

namespace LorlaLia.Report
{
	public class ReportCategories : IReportCategories
	{
		private readonly IReportsPluginsFinder _reportsPluginsFinder;

		public ReportCategories(IReportsPluginsFinder reportsPluginsFinder)
		{
			_reportsPluginsFinder = reportsPluginsFinder;
		}

		/// <summary>
		/// The result comes straight from the finder, with no filtering or caching.
		/// </summary>
		public IEnumerable<IReportType> GetAvailableReports()
		{
			return _reportsPluginsFinder.GetAvailablePlugins();
		}
	}
}
