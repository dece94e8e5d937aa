/*
 * Factory that gives out a new HardwareTypeImporter on each Create call. Each one is built over
 * the same hardware catalogue and notification dialog passed in here.
 */
using LorlaLia.Dialog.Interfaces;
using LorlaLia.Domain.Materials.Interfaces;
using LorlaLia.Languages.Properties;

namespace LorlaLia.Materials
{
    public class HardwareMaterialsImporterFactory
    {
        private readonly IMaterials<IHardwareMaterial> hardwareMaterials;
        private readonly INotificationDialog notificationDialog;

        public HardwareMaterialsImporterFactory(IMaterials<IHardwareMaterial> hardwareMaterials, INotificationDialog notificationDialog)
        {
            this.hardwareMaterials = hardwareMaterials;
            this.notificationDialog = notificationDialog;
        }

        /// <summary>
        /// Unlike the generic importer factory, no exception handler or MaterialsImporter is passed
        /// on.
        /// </summary>
        public HardwareTypeImporter Create()
        {
            return new HardwareTypeImporter(hardwareMaterials, notificationDialog);
        }
    }
}
