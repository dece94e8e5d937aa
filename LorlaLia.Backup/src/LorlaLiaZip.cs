/*
 * Holds a DotNetZip archive and writes it to a file by delegating to the archive's own Save.
 */
namespace LorlaLia.Backup
{
    using Ionic.Zip;

    public class LorlaLiaZip : ILorlaLiaZip
    {
        public LorlaLiaZip(ZipFile file)
        {
            this.File = file;
        }

        public void Save(string filePath)
        {
            this.File.Save(filePath);
        }

        public ZipFile File { get; set; }
    }
}
