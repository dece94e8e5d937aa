using System.Collections.Generic;

namespace LorlaLia.InputItems.Interfaces
{
    public interface IReportColumns : IEnumerable<IReportColumn>
    {
        void Add(IReportColumn reportColumn);
        void Clear();
    }
}
