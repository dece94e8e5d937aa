/*
 * Runs a material import and reports its outcome to the user. Import hands the source and the
 * catalogue given at construction to MaterialsImporter, then shows an information dialog with the
 * added, updated and unchanged counts. Any exception goes to the exception handler instead and is
 * not rethrown; this includes a duplicate-name rejection, whose message lists the names.
 */
using System;
using LorlaLia.Dialog.Interfaces;
using LorlaLia.Domain.Materials.Interfaces;
using LorlaLia.Handlers;
using LorlaLia.Languages.Properties;
using LorlaLia.Materials.Interfaces;

namespace LorlaLia.Materials
{
    public class MaterialsImporterNotifier<TMaterial>
        where TMaterial : class, IMaterial
    {
        private readonly IMaterials<TMaterial> materials;
        private readonly INotificationDialog notificationDialog;
        private readonly MaterialsImporter<TMaterial> materialsImporter;
        private readonly IExceptionHandler exceptionHandler;

        public MaterialsImporterNotifier(IMaterials<TMaterial> materials, INotificationDialog notificationDialog, MaterialsImporter<TMaterial> materialsImporter, IExceptionHandler exceptionHandler)
        {
            this.materials = materials;
            this.notificationDialog = notificationDialog;
            this.materialsImporter = materialsImporter;
            this.exceptionHandler = exceptionHandler;
        }

        public void Import(IMaterialsSource<TMaterial> materialsSource)
        {
            try
            {
                var materialImportedResults = materialsImporter.Import(materialsSource, materials);
                // Placeholders 4, 6 and 8 take the counts. With added 1, updated 3 and unaffected
                // 7, the first line ends in 1, and the next two lines pair the Updated and
                // Unchanged resource words with 3 and 7.
                notificationDialog.ShowInformation(
                    string.Format("{0} {1} {2} {3} {4}\n{5}: {6}\n{7}: {8}",
                    Resources.Material, Resources.ImportSuccesful, Resources.Added, Resources.Separator, materialImportedResults.Added,
                    Resources.Updated, materialImportedResults.Updated,
                    Resources.Unchanged, materialImportedResults.Unaffected), Resources.ImportSuccesful);
            }
            catch (Exception e)
            {
                exceptionHandler.HandleWithCustomMessage(e, e.Message);
            }
        }
    }
}
