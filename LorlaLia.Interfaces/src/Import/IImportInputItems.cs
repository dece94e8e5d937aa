/*
 * Implementations import input items from the file named by the argument.
 */
namespace LorlaLia.Interfaces.Import
{
    public interface IImportInputItems
    {
        void Execute(string fileName);
    }
}
