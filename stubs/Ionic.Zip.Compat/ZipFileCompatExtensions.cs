// Adapter for DotNetZip 1.16.0: the older ZipFile overloads that take a bool overwrite flag, which the current
// package no longer has; true overwrites existing files silently, false leaves them in place.
namespace Ionic.Zip
{
    public static class ZipFileCompatExtensions
    {
        public static void Extract(this ZipFile zipFile, string entryName, string directoryName, bool wantOverwrite)
        {
            zipFile[entryName].Extract(directoryName, ToAction(wantOverwrite));
        }

        public static void ExtractAll(this ZipFile zipFile, string path, bool wantOverwrite)
        {
            zipFile.ExtractAll(path, ToAction(wantOverwrite));
        }

        private static ExtractExistingFileAction ToAction(bool wantOverwrite)
        {
            return wantOverwrite ? ExtractExistingFileAction.OverwriteSilently : ExtractExistingFileAction.DoNotOverwrite;
        }
    }
}
