/*
 * Copies the master data folder next to the application into the application data folder on first
 * run. If the target folder already exists, nothing is copied, even when its contents are
 * incomplete. If the source folder is missing, an exception is thrown. Directories are created
 * first, then every file is copied with its path moved from the source folder to the target
 * folder.
 */
using System;
using System.IO;
using LorlaLia.FileSystem.Interfaces;
using LorlaLia.Infrastructure.Interfaces;

namespace LorlaLia.Services
{
    public class DefaultMaterialsCreator
    {
        private readonly ILorlaLiaEnvironment _lorlaLiaEnvironment;
        private readonly ILorlaLiaFileSystem _lorlaLiaFileSystem;

        public DefaultMaterialsCreator(ILorlaLiaEnvironment lorlaLiaEnvironment, ILorlaLiaFileSystem lorlaLiaFileSystem)
        {
            _lorlaLiaEnvironment = lorlaLiaEnvironment;
            _lorlaLiaFileSystem = lorlaLiaFileSystem;
        }

        public void CreateDefaultMaterials()
        {
            var source = Path.Combine(_lorlaLiaEnvironment.ApplicationPath, "Data - Master");
            var target = _lorlaLiaEnvironment.ApplicationDataPath;

            if (_lorlaLiaFileSystem.DirectoryExists(target))
                return;

            if (!_lorlaLiaFileSystem.DirectoryExists(source))
                throw new Exception("Master Data not found " + source);

            try
            {
                _lorlaLiaFileSystem.CreateDirectory(target);
                foreach (var dirPath in Directory.GetDirectories(source, "*", SearchOption.AllDirectories))
                    _lorlaLiaFileSystem.CreateDirectory(dirPath.Replace(source, target));

                foreach (var newPath in Directory.GetFiles(source, "*", SearchOption.AllDirectories))
                {
                    // File.Copy without overwrite throws if a target file already exists, and any
                    // failure in either loop is rethrown as one exception that keeps only the
                    // original message.
                    File.Copy(newPath, newPath.Replace(source, target));
                }
            }
            catch (Exception ex)
            {
                throw new Exception("Error Migrating Data " + ex.Message);
            }

        }
    }
}
