using Autofac;
using LorlaLia.Materials;
using LorlaLia.Materials.Import;

namespace LorlaLia.Imports.ContainerBindings
{
    public class ImportsContainerBindings : Module
    {
        protected override void Load(ContainerBuilder builder)
        {
            // The materials library's CSV import, one action per kind of material, each adding the
            // read materials to the library through an importer of that kind.
            builder.RegisterType<MaterialsImportSelectionDialog>().AsSelf().SingleInstance();
            builder.RegisterType<MaterialsImportSheetCsvAction>().AsSelf().SingleInstance();
            builder.RegisterType<MaterialsImportEdgingCsvAction>().AsSelf().SingleInstance();
            builder.RegisterType<MaterialsImportHardwareCsvAction>().AsSelf().SingleInstance();
            builder.RegisterGeneric(typeof(MaterialsImporterFactory<>)).AsSelf().SingleInstance();
            builder.RegisterGeneric(typeof(MaterialsImporter<>)).AsSelf().SingleInstance();
        }
    }
}
