using System;
using System.IO;
using System.Linq;
using Ionic.Zip;
using LorlaLia.Backup;
using LorlaLia.DateTime.Interfaces;
using LorlaLia.Dialog.Interfaces;
using LorlaLia.Domain.Library.Interfaces;
using LorlaLia.Domain.Materials.Interfaces;
using LorlaLia.FileLockDetection;
using LorlaLia.FileSystem;
using LorlaLia.Handlers;
using LorlaLia.Infrastructure.Interfaces;
using LorlaLia.Settings.Interfaces;
using LorlaLia.Settings.Interfaces.Entity;
using Xunit;

namespace Infrastructure.Tests
{
    public class DataBackupTests : IDisposable
    {
        private readonly string _folder = Path.Combine(Path.GetTempPath(), "backup-" + Guid.NewGuid());
        private readonly Fake<ILorlaLiaEnvironment> _environment = new Fake<ILorlaLiaEnvironment>();
        private readonly Fake<ISettingsLastRememberedPath> _remembered = new Fake<ISettingsLastRememberedPath>();
        private readonly Fake<ISettingsLocationWrapper> _location = new Fake<ISettingsLocationWrapper>();

        public DataBackupTests()
        {
            Directory.CreateDirectory(Path.Combine(_folder, "data", "Library"));
            Directory.CreateDirectory(Path.Combine(_folder, "custom"));
            File.WriteAllText(Path.Combine(_folder, "data", "Library", "a.xml"), "<a />");
            File.WriteAllText(Path.Combine(_folder, "custom", "settings.xml"), "<settings />");
            _environment.On("ApplicationDataPath", Path.Combine(_folder, "data")).On("ApplicationSettingsPath", Path.Combine(_folder, "custom", "settings.xml"));
        }

        public void Dispose()
        {
            Directory.Delete(_folder, true);
        }

        private BackupService BackupService(LorlaLiaDialogResult result, string fileName)
        {
            var dialog = new Fake<ISaveFileDialog>().On("ShowDialog", result).On("FileName", fileName);
            var dialogFactory = new Fake<IZipSaveDialogFactory>().On("CreateDialog", dialog.Object);
            return new BackupService(dialogFactory.Object, _environment.Object, _remembered.Object, _location.Object, new ZipFileFactory());
        }

        private DataRestoreService DataRestoreService()
        {
            return new DataRestoreService(_environment.Object, new FileLockedDetectorNotifier(), _location.Object, new LorlaLiaFileSystem());
        }

        /// <summary>
        /// Makes an archive in the folder whose entries each hold their own name as "&lt;name /&gt;".
        /// </summary>
        internal static string Zip(string folder, params string[] entries)
        {
            var archive = Path.Combine(folder, Guid.NewGuid() + ".zip");
            using (var zip = new ZipFile())
            {
                foreach (var entry in entries) zip.AddEntry(entry, "<" + entry + " />");
                zip.Save(archive);
            }

            return archive;
        }

        [Fact]
        public void BackupData_ZipsTheDataFolderWithTheCustomSettingsFile_AndRemembersWhereItWasSaved()
        {
            _location.On("UseCustomSettingsLocationApplicationStart", true);
            var archive = Path.Combine(_folder, "backup.zip");

            Assert.True(BackupService(LorlaLiaDialogResult.OK, archive).BackupData());

            using (var zip = ZipFile.Read(archive))
            {
                Assert.Equal(new[] { "Library/a.xml", "Settings/settings.xml" }, zip.Entries.Where(e => !e.IsDirectory).Select(e => e.FileName).OrderBy(n => n));
            }
            Assert.Equal(_folder, _remembered.Object.LastMaterialsBackupPath);
            Assert.Equal("backup.zip", _remembered.Object.LastMaterialsBackupFileName);
        }

        [Fact]
        public void BackupData_WhenTheDialogIsCancelled_WritesNothingAndKeepsTheRememberedPlace()
        {
            _remembered.Object.LastMaterialsBackupPath = "before";
            var archive = Path.Combine(_folder, "backup.zip");

            Assert.False(BackupService(LorlaLiaDialogResult.Cancel, archive).BackupData());

            Assert.False(File.Exists(archive));
            Assert.Equal("before", _remembered.Object.LastMaterialsBackupPath);
        }

        [Fact]
        public void RestoreDataFromFile_ExtractsTheBackup_AndRestoreCustomSettingsFilePutsTheSettingsFileBack()
        {
            var archive = Zip(_folder, "Library/b.xml", "Settings/settings.xml");
            _location.On("UseCustomSettingsLocation", true);
            var restore = DataRestoreService();

            restore.RestoreDataFromFile(archive);
            restore.RestoreCustomSettingsFile();

            Assert.Equal("<Library/b.xml />", File.ReadAllText(Path.Combine(_folder, "data", "Library", "b.xml")));
            Assert.Equal("<Settings/settings.xml />", File.ReadAllText(Path.Combine(_folder, "custom", "settings.xml")));
        }

        [Fact]
        public void RestoreDataFromFile_SkipsEntriesOutsideTheDataFolderAndLockedFiles_AndKeepsTheSettingsFileWithoutACustomLocation()
        {
            var archive = Zip(_folder, "../outside.xml", "Library/a.xml", "Library/b.xml", "Settings/settings.xml");
            var restore = DataRestoreService();

            using (new FileStream(Path.Combine(_folder, "data", "Library", "a.xml"), FileMode.Open, FileAccess.Read, FileShare.None))
            {
                restore.RestoreDataFromFile(archive);
            }
            restore.RestoreCustomSettingsFile();

            Assert.False(File.Exists(Path.Combine(_folder, "outside.xml")));
            Assert.Equal("<a />", File.ReadAllText(Path.Combine(_folder, "data", "Library", "a.xml")));
            Assert.Equal("<Library/b.xml />", File.ReadAllText(Path.Combine(_folder, "data", "Library", "b.xml")));
            Assert.Equal("<settings />", File.ReadAllText(Path.Combine(_folder, "custom", "settings.xml")));
        }

        [Fact]
        public void RestoreDataFromFile_RejectsAFileThatIsNoZipArchive()
        {
            var notAZip = Path.Combine(_folder, "custom", "settings.xml");

            Assert.Throws<InvalidZipFileFormatException>(() => DataRestoreService().RestoreDataFromFile(notAZip));
        }

        /// <summary>
        /// The restore asks the user first, and the question's text comes from the hidden language
        /// table: the job stops there, before anything is extracted.
        /// </summary>
        [Fact]
        public void RestoreMaterials_OpensTheChosenZipAndStopsAtTheHiddenQuestionText()
        {
            var archive = Zip(_folder, "Library/b.xml");
            var openZip = new Fake<IZipOpenDialogFactory>().On("OpenZip", args => { ((Action<string>)args[2])(archive); return true; });
            var prompt = new Fake<IPromptDialog>();
            var service = new RestoreService(new Fake<IMaterialsGroup>().Object, new Fake<IHardwareMaterialRepository>().Object,
                new Fake<IEdgingMaterialRepository>().Object, new Fake<ISheetMaterialRepository>().Object, prompt.Object, openZip.Object,
                DataRestoreService(), _remembered.Object, new Fake<ILibraryRestoreService>().Object, new Fake<ISettingsRepositoryReader>().Object,
                new Fake<IExceptionHandler>().Object);

            var exception = Assert.Throws<TypeInitializationException>(() => service.RestoreMaterials());

            Assert.Equal("Embedded.EncodedStringTable", exception.TypeName);
            Assert.Empty(prompt.Calls);
            Assert.False(File.Exists(Path.Combine(_folder, "data", "Library", "b.xml")));
        }

        [Fact]
        public void SettingsBackup_CopiesTheSettingsFileIntoPreviousUnderATimeStamp()
        {
            var fileSystem = new LorlaLiaFileSystem();
            var dateTime = new Fake<ILorlaLiaDateTime>().On("GetDateTimeStampNow", "20200517_123015");

            new SettingsBackup(new LorlaLia.Services.DirectoryServices(fileSystem), fileSystem, _environment.Object, dateTime.Object).Execute();

            Assert.Equal("<settings />", File.ReadAllText(Path.Combine(_folder, "custom", "Previous", "20200517_123015.xml")));
        }
    }
}
