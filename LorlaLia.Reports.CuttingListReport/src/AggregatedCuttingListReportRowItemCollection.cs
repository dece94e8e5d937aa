using System.Collections.ObjectModel;

namespace LorlaLia.Reports.CuttingListReport
{
    /// <summary>
    /// The rows of one material's cutting list, in the order of its panels.
    /// </summary>
    public class AggregatedCuttingListReportRowItemCollection : Collection<MainTableRow>
    {
    }
}
