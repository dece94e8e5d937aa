/*
 * Writes a whole string to a file, creating it or replacing its contents.
 */
using System.IO;
using LorlaLia.Infrastructure.Interfaces;

namespace LorlaLia.Infrastructure
{
    public class TextFileWriter : ITextFileWriter
    {
        public void Write(string path, string data)
        {
            File.WriteAllText(path, data);
        }
    }
}
