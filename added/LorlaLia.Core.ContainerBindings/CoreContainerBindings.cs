using Autofac;
using LorlaLia.Backup;
using LorlaLia.Core.Interfaces;
using LorlaLia.DateTime;
using LorlaLia.DateTime.Interfaces;
using LorlaLia.Dialog;
using LorlaLia.FileLockDetection;
using LorlaLia.FileLockDetection.Interfaces;
using LorlaLia.FileSystem;
using LorlaLia.FileSystem.Interfaces;
using LorlaLia.Guid;
using LorlaLia.Guid.Interfaces;
using LorlaLia.Handlers;
using LorlaLia.Services;
using LorlaLia.Services.Interfaces;
using LorlaLia.Xml;
using LorlaLia.Xml.Interfaces;

namespace LorlaLia.Core.ContainerBindings
{
    public class CoreContainerBindings : Module
    {
        protected override void Load(ContainerBuilder builder)
        {
            builder.RegisterType<ExceptionHandler>().As<IExceptionHandler>().SingleInstance();
            // The logging notification dialog answers both notification contracts; the container
            // factory registers only the dialog without logging, by its class.
            builder.RegisterType<NotificationDialog>().As<Dialog.Interfaces.INotificationDialog>()
                .As<Infrastrucutre.Xaml.Interfaces.INotificationDialog>().SingleInstance();
            builder.RegisterType<FileLockedDetectorNotifier>().As<IFileLockedDetectorNotifier>().SingleInstance();

            builder.RegisterType<LorlaLiaFileSystem>().As<ILorlaLiaFileSystem>().SingleInstance();
            builder.RegisterType<LorlaLiaDateTime>().As<ILorlaLiaDateTime>().SingleInstance();
            builder.RegisterType<LorlaLiaGuid>().As<ILorlaLiaGuid>().SingleInstance();
            builder.RegisterType<LorlaLiaXElement>().As<ILorlaLiaXElement>().SingleInstance();
            builder.RegisterType<LorlaLiaXDocument>().As<ILorlaLiaXDocument>().SingleInstance();
            builder.RegisterType<DirectoryServices>().As<IDirectoryServices>().SingleInstance();
            builder.RegisterType<WebBrowserService>().As<IWebBrowserService>().SingleInstance();

            // Data backup and restore of the File menu, and the copy of the settings file kept
            // before it is replaced.
            builder.RegisterType<ZipFileFactory>().As<IZipFileFactory>().SingleInstance();
            builder.RegisterType<BackupService>().AsSelf().As<IBackupService>().SingleInstance();
            builder.RegisterType<DataRestoreService>().AsSelf().SingleInstance();
            builder.RegisterType<RestoreService>().AsSelf().As<IRestoreService>().SingleInstance();
            builder.RegisterType<SettingsBackup>().As<ISettingsBackup>().SingleInstance();
        }
    }
}
