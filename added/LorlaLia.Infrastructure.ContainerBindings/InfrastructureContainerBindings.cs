using Autofac;
using LorlaLia.Infrastructure.Implementations.Csv;
using LorlaLia.Infrastructure.Interfaces;
using LorlaLia.Infrastructure.Interfaces.Csv;
using LorlaLia.Infrastructure.OptimizationRenderSettings;
using LorlaLia.Infrastructure.SettingsBackup;
using LorlaLia.Infrastructure.SettingsBackup.Interfaces;

namespace LorlaLia.Infrastructure.ContainerBindings
{
    public class InfrastructureContainerBindings : Module
    {
        private readonly bool _enableAlpha;
        private readonly bool _communityEdition;

        public InfrastructureContainerBindings(bool enableAlpha, bool communityEdition)
        {
            _enableAlpha = enableAlpha;
            _communityEdition = communityEdition;
        }

        protected override void Load(ContainerBuilder builder)
        {
            // The command line's switches are fixed for the life of the container. Both this and
            // the basic infrastructure are named by their namespace: 038 holds older versions of
            // them in LorlaLia.Infrastructure.
            builder.RegisterType<Implementations.LorlaLiaEnvironment>().As<ILorlaLiaEnvironment>()
                .WithParameter("isAlphaActive", _enableAlpha)
                .WithParameter("isForcedCommunityEdition", _communityEdition)
                .SingleInstance();
            builder.RegisterType<Implementations.BasicApplicationInfrastructure>().As<IBasicApplicationInfrastructure>().SingleInstance();

            builder.RegisterType<UIDFactory>().As<IUIDFactory>().SingleInstance();
            builder.RegisterType<TextFileWriter>().As<ITextFileWriter>().SingleInstance();
            builder.RegisterType<XmlGenerator>().As<IXmlGenerator>().SingleInstance();
            builder.RegisterType<XmlDataCleaner>().As<IXmlDataCleaner>().SingleInstance();
            builder.RegisterType<DirectoryPermissions>().As<IDirectoryPermissions>().SingleInstance();
            builder.RegisterType<OptimizationRenderSettingsGeneralFactory>().AsSelf().SingleInstance();

            // The CSV import preview: each factory refills its own rows or columns collection.
            builder.RegisterType<CsvDataLoader>().As<ICsvDataLoader>().SingleInstance();
            builder.RegisterType<CsvRowFactory>().As<ICsvRowFactory>().SingleInstance();
            builder.RegisterType<CsvColumnsFactory>().As<ICsvColumnFactory>().SingleInstance();
            builder.RegisterType<CsvRows>().As<ICsvRows>();
            builder.RegisterType<CsvColumns>().As<ICsvColumns>();

            builder.RegisterType<BackupSettings>().As<IBackupSettings>().SingleInstance();
            builder.RegisterType<RestoreSettings>().AsSelf().SingleInstance();
            builder.RegisterType<BackupFolderNameGenerator>().As<IBackupFolderNameGenerator>().SingleInstance();
            builder.RegisterType<FileCopier>().As<IFileCopier>().SingleInstance();
            builder.RegisterType<SettingsFolderChecker>().As<ISettingsFolderChecker>().SingleInstance();
        }
    }
}
