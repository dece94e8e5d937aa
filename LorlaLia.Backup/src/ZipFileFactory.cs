/*
 * Builds an unsaved DotNetZip archive from a list of zip items and wraps it for saving.
 */
namespace LorlaLia.Backup
{
    using System.Collections.Generic;

    using Ionic.Zip;

    public class ZipFileFactory : IZipFileFactory
    {
        public ZipFileFactory()
        {
        }

        public ILorlaLiaZip Create(List<IZipItem> itemsToAdd)
        {
            var zip = new ZipFile();
            var lorlaLiaZip = new LorlaLiaZip(zip);
            foreach (var item in itemsToAdd)
            {
                // Items are added in list order, and an empty list gives an archive with no
                // entries.
                lorlaLiaZip.File.AddItem(item.FileOrDirectoryName, item.DirectoryPathInArchive);
            }

            return lorlaLiaZip;
        }
    }
}
