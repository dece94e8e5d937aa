using System.Collections.Generic;
using LorlaLia.Domain.Materials.Interfaces;

namespace LorlaLia.InputItems.Interfaces
{
    public interface ITagParser
    {
        IEnumerable<IMaterialTagWrapper> Parse(IEnumerable<IJobInputItem> items);
    }
}
