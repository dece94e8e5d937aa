/*
 * Implementations export input items to the file named by the argument.
 */
namespace LorlaLia.Interfaces.Export
{
    public interface IExportInputItems
    {
        void Export(string fileName);
    }
}
