/*
 * An immutable pair naming a file or directory on disk and the folder it should take inside the
 * archive.
 */
namespace LorlaLia.Backup
{
    public class ZipItem : IZipItem
    {
        private readonly string fileOrDirectoryName;

        private readonly string directoryPathInArchive;

        /// <summary>
        /// When no archive folder is given, an empty string is passed on to AddItem as the archive
        /// path.
        /// </summary>
        public ZipItem(string fileOrDirectoryName, string directoryPathInArchive = "")
        {
            this.fileOrDirectoryName = fileOrDirectoryName;
            this.directoryPathInArchive = directoryPathInArchive;
        }

        public string FileOrDirectoryName
        {
            get { return this.fileOrDirectoryName; }
        }

        public string DirectoryPathInArchive
        {
            get { return this.directoryPathInArchive; }
        }
    }
}
