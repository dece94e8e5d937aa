/*
 * Wraps a DotNetZip archive so callers can save it to a path.
 */
namespace LorlaLia.Backup
{
    using Ionic.Zip;

    public interface ILorlaLiaZip
    {
        ZipFile File { get; set; }

        void Save(string filePath);
    }
}
