/*
 * Writes a whole string of text to the file at the given path.
 */
namespace LorlaLia.Infrastructure.Interfaces
{
    public interface ITextFileWriter
    {
        void Write(string path, string data);
    }
}
