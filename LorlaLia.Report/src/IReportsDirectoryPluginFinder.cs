/*
 * Declares a contract for building a MEF aggregate catalog from a directory.
 */
using System.ComponentModel.Composition.Hosting;

namespace LorlaLia.Report
{
    public interface IReportsDirectoryPluginFinder
    {
        AggregateCatalog CreateCatalogFromDirectory();
    }
}
