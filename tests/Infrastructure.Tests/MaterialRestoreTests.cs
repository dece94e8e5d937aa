using System;
using System.IO;
using LorlaLia.FileLockDetection;
using LorlaLia.Infrastructure.Interfaces;
using LorlaLia.Services;
using Xunit;

namespace Infrastructure.Tests
{
    public class MaterialRestoreTests : IDisposable
    {
        private readonly string _folder = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), "restore-" + Guid.NewGuid())).FullName;
        private readonly string _data;
        private readonly MaterialRestoreService _service;

        public MaterialRestoreTests()
        {
            _data = Directory.CreateDirectory(Path.Combine(_folder, "data")).FullName;
            var environment = new Fake<ILorlaLiaEnvironment>().On("ApplicationDataPath", _data);
            _service = new MaterialRestoreService(environment.Object, new FileLockedDetectorNotifier());
        }

        public void Dispose()
        {
            Directory.Delete(_folder, true);
        }

        [Fact]
        public void RestoreMaterialsFromFile_ExtractsTheArchiveIntoTheDataFolder()
        {
            _service.RestoreMaterialsFromFile(DataBackupTests.Zip(_folder, "Library/Materials/Edging/edging.xml"));

            Assert.Equal("<Library/Materials/Edging/edging.xml />", File.ReadAllText(Path.Combine(_data, "Library", "Materials", "Edging", "edging.xml")));
        }

        [Fact]
        public void RestoreMaterialsFromFile_SkipsEntriesOutsideTheDataFolderAndLockedFiles()
        {
            var archive = DataBackupTests.Zip(_folder, "../outside.xml", "locked.xml", "free.xml");
            File.WriteAllText(Path.Combine(_data, "locked.xml"), "<old />");

            using (new FileStream(Path.Combine(_data, "locked.xml"), FileMode.Open, FileAccess.Read, FileShare.None))
            {
                _service.RestoreMaterialsFromFile(archive);
            }

            Assert.False(File.Exists(Path.Combine(_folder, "outside.xml")));
            Assert.Equal("<old />", File.ReadAllText(Path.Combine(_data, "locked.xml")));
            Assert.Equal("<free.xml />", File.ReadAllText(Path.Combine(_data, "free.xml")));
        }

        [Fact]
        public void RestoreMaterialsFromFile_RejectsAFileThatIsNoZipArchive()
        {
            var notAZip = Path.Combine(_folder, "materials.zip");
            File.WriteAllText(notAZip, "<sheets />");

            Assert.Throws<InvalidZipFileFormatException>(() => _service.RestoreMaterialsFromFile(notAZip));
        }
    }
}
