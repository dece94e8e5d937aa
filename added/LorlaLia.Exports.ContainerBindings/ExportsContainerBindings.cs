using Autofac;
using LorlaLia.Dialog;
using LorlaLia.Dialog.Interfaces;
using LorlaLia.Dxf;
using LorlaLia.Materials.Export;

namespace LorlaLia.Exports.ContainerBindings
{
    public class ExportsContainerBindings : Module
    {
        protected override void Load(ContainerBuilder builder)
        {
            // The materials library's CSV export, one action per kind of material.
            builder.RegisterType<MaterialsExportSelectionDialog>().AsSelf().SingleInstance();
            builder.RegisterType<MaterialsExportSheetCsvAction>().AsSelf().SingleInstance();
            builder.RegisterType<MaterialsExportEdgingCsvAction>().AsSelf().SingleInstance();
            builder.RegisterType<MaterialsExportHardwareCsvAction>().AsSelf().SingleInstance();

            // The optimized sheets' machine exports. Each DXF exporter writes its own document.
            builder.RegisterType<LorlaLiaDxfDocument>().As<ILorlaLiaDxfDocument>();
            builder.RegisterType<SaveArdisDialog>().As<ISaveArdisDialog>().SingleInstance();
            builder.RegisterType<SaveCixDialog>().As<ISaveCixDialog>().SingleInstance();
        }
    }
}
