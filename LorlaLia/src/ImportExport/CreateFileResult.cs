/*
 * Reports whether a file was created successfully and at which path.
 */
using LorlaLia.Interfaces.ImportExport;

namespace LorlaLia.ImportExport
{
    public class CreateFileResult : ICreateFileResult
    {
        public bool Successful { get; set; }
        public string FilePath { get; set; }
    }
}
