using System.Collections.Generic;

namespace LorlaLia.InputItems.Interfaces
{
    public interface ISizeParser
    {
        IEnumerable<ISizeReplacementWrapper> GetReplacementWrapper(IJobInputItem item);
    }
}
