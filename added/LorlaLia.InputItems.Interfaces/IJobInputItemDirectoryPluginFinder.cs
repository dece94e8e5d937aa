using System.ComponentModel.Composition.Hosting;

namespace LorlaLia.InputItems.Interfaces
{
    public interface IJobInputItemDirectoryPluginFinder
    {
        AggregateCatalog CreateCatalogFromDirectory();
    }
}
