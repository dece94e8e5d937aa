/*
 * Answers whether a file exists by delegating to File.Exists, exposed through IFileService.
 */
namespace LorlaLia.Services
{
    using System.IO;
    using global::Services.Interfaces;

    public class FileService : IFileService
    {
        public FileService()
        {
        }

        public bool Exists(string fileName)
        {
            return File.Exists(fileName);
        }
    }
}
