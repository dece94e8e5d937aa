/*
 * Builds MaterialsImporterNotifier instances for one material type. Create returns a new notifier
 * on each call, and all of them share the catalogue, dialog, importer and exception handler held
 * here. MaterialsImporter keeps no fields, so sharing one instance carries no state from one
 * import to the next.
 */
using LorlaLia.Dialog.Interfaces;
using LorlaLia.Domain.Materials.Interfaces;
using LorlaLia.Handlers;

namespace LorlaLia.Materials
{
    public class MaterialsImporterFactory<TMaterial>
        where TMaterial : class, IMaterial
    {
        private readonly IMaterials<TMaterial> materials;
        private readonly INotificationDialog notificationDialog;
        private readonly MaterialsImporter<TMaterial> materialsImporter;
        private readonly IExceptionHandler exceptionHandler;

        public MaterialsImporterFactory(IMaterials<TMaterial> materials, INotificationDialog notificationDialog, MaterialsImporter<TMaterial> materialsImporter, IExceptionHandler exceptionHandler)
        {
            this.materials = materials;
            this.notificationDialog = notificationDialog;
            this.materialsImporter = materialsImporter;
            this.exceptionHandler = exceptionHandler;
        }

        public MaterialsImporterNotifier<TMaterial> Create()
        {
            return new MaterialsImporterNotifier<TMaterial>(materials, notificationDialog, materialsImporter, exceptionHandler);
        }
    }
}
