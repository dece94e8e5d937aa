using System.Collections.Generic;

namespace LorlaLia.InputItems.Interfaces
{
    public interface IInputItemReportGroupingFactory
    {
        Dictionary<string, IEnumerable<IReportColumn>> GetColumnsForSingleJobItem(IEnumerable<IReportColumns> reportColumns, Dictionary<string, IEnumerable<IReportColumn>> allItemColumns);
    }
}
