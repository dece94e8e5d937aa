/*
 * Discovers report types that are supplied as plug-ins and returns the ones that are available.
 */
using System.Collections.Generic;

namespace LorlaLia.Report.Interfaces
{
    public interface IReportsPluginsFinder
    {
        IEnumerable<IReportType> GetAvailablePlugins();
    }
}
