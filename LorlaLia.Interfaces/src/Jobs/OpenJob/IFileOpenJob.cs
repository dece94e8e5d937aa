/*
 * Opens a job from a full path, with a flag for checking saved state first.
 */
namespace LorlaLia.Interfaces.Jobs.OpenJob
{
    public interface IFileOpenJob
    {
        void Open(string fileNameWithPath,
                   bool checkSaved);
    }
}
