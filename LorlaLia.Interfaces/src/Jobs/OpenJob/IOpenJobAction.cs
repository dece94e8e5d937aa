/*
 * Declares a single call that opens the named job file.
 */
namespace LorlaLia.Interfaces.Jobs.OpenJob
{
    public interface IOpenJobAction
    {
        void OpenFile(string fileName);
    }
}
