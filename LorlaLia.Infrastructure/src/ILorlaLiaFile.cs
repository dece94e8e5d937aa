/*
 * Contract for loading a file from a path and reporting its name.
 */
namespace LorlaLia.Infrastructure
{
    public interface ILorlaLiaFile
    {
        string FileName { get; }
        void File_Load(string path);
    }
}
