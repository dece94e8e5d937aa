using System.Collections.Generic;

namespace LorlaLia.InputItems.Interfaces
{
    public interface IJobInputItemPluginsFinder
    {
        IEnumerable<IJobInputItemDetails> GetAvailablePlugins();
    }
}
