/*
 * Implementations open the job stored in the named file.
 */
namespace LorlaLia.Interfaces.Jobs.OpenJob
{
    public interface IOpenJob
    {
        void Open(string fileName);
    }
}
