using LorlaLia.Dialog.Interfaces;
using LorlaLia.Domain.Materials.Interfaces;

namespace LorlaLia.Materials
{
    /// <summary>
    /// Hardware importer made by HardwareMaterialsImporterFactory over the hardware catalogue and
    /// the notification dialog.
    /// </summary>
    public class HardwareTypeImporter
    {
        private readonly IMaterials<IHardwareMaterial> hardwareMaterials;
        private readonly INotificationDialog notificationDialog;

        public HardwareTypeImporter(IMaterials<IHardwareMaterial> hardwareMaterials, INotificationDialog notificationDialog)
        {
            this.hardwareMaterials = hardwareMaterials;
            this.notificationDialog = notificationDialog;
        }
    }
}
