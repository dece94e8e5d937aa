/*
 * Carries out the replace-materials choice. It collects the material text of all items and of the
 * selected items, shows the replacement dialog, and reads back the replacement pairs and whether
 * all items are meant. An empty reply counts as a cancel, and a selected-only reply without the
 * business edition leads to the upgrade dialog instead. Otherwise the usage is tracked, every
 * replacement is applied to every chosen item, and the job is told its input items changed.
 */
using System.Linq;
using LorlaLia.Domain.Materials;
using LorlaLia.Domain.Materials.Interfaces;
using LorlaLia.Interfaces;
using LorlaLia.InputItems.Interfaces;
using LorlaLia.Domain.Job.Interfaces;
using System.Collections.Generic;
using LorlaLia.Metrics.Interfaces;

using Properties = LorlaLia.Languages.Properties;
using LorlaLia.Interfaces.Jobs;
using LorlaLia.Infrastructure.Interfaces;

namespace LorlaLia.MassAction.ChangeAllMaterials
{
    public class MassMaterialsChangeAction : IMassChangeAction
    {
        private readonly IReplaceExistingMaterialsDialog _materialTextReplacements;
        private readonly IJobInputItemsChangedNotification _jobInputItemsChangedNotification;
        private readonly ILorlaLiaAnalytics _lorlaLiaAnalytics;
        private readonly IUpgradeViewFactory _upgradeViewFactory;
        private readonly ILorlaLiaEnvironment _lorlaLiaEnvironment;
        
        /// <summary>
        /// Analytics event names; the selected-items one is also passed to the upgrade dialog.
        /// </summary>
        const string CHANGE_ALL_MATERIALS = "Change All Materials";
        const string CHANGE_SELECTED_MATERIALS = "Change Selected Materials";

        public MassMaterialsChangeAction(IReplaceExistingMaterialsDialog materialTextReplacements, IJobInputItemsChangedNotification jobInputItemsChangedNotification, ILorlaLiaAnalytics lorlaLiaAnalytics, IUpgradeViewFactory upgradeViewFactory, ILorlaLiaEnvironment lorlaLiaEnvironment)
        {
            _materialTextReplacements = materialTextReplacements;
            _jobInputItemsChangedNotification = jobInputItemsChangedNotification;
            _lorlaLiaAnalytics = lorlaLiaAnalytics;
            _upgradeViewFactory = upgradeViewFactory;
            _lorlaLiaEnvironment = lorlaLiaEnvironment;
        }

        public string Name
        {
            get
            {
                return Properties.Resources.ChangeMaterials;
            }
        }

        public bool CanExecute(bool replaceAll)
        {
            // Replacing in all items is always allowed; replacing in the selection only needs
            // IsBusinessEditionActive to be true.
            return replaceAll || _lorlaLiaEnvironment.IsBusinessEditionActive;
        }

        public void Execute(IEnumerable<IJobInputItem> allItems, IEnumerable<IJobInputItem> selectedItems)
        {
            var allItemsCollection = GetMaterialsGroupAsText(allItems);
            var selectedItemsCollection = GetMaterialsGroupAsText( selectedItems );

            // The dialog gets the selected count besides the two text groups.
            var response = _materialTextReplacements.Show(allItemsCollection, selectedItemsCollection, selectedItems.Count());

            if ( HasUserCancelled( response ) )
            {
                return;
            }

            // Example: ReplaceAll false with 2 of 10 items selected processes and tracks 2 items;
            // ReplaceAll true processes and tracks all 10.
            var itemsToProcess = response.ReplaceAll
                                     ? allItems
                                     : selectedItems;

            string trackingName = response.ReplaceAll ? CHANGE_ALL_MATERIALS : CHANGE_SELECTED_MATERIALS;

            _lorlaLiaAnalytics.TrackEvent(trackingName, itemsToProcess.Count());

            ReplaceMaterialsInItems(itemsToProcess, response.MaterialReplacements);

            if (response.MaterialReplacements.Any())
            {
                _jobInputItemsChangedNotification.NotifyChanged();
            }
        }

        private bool HasUserCancelled(ReplaceMaterialsResponse response)
        {
            // No replacement pairs is the signal that the dialog was dismissed, so nothing is
            // tracked or changed.
            if (!response.MaterialReplacements.Any())
            {
                // user cancelled
                return true;
            }

            if (CanExecute( response.ReplaceAll))
            {
                return false;
            }

            // Reached only for a selected-only reply while IsBusinessEditionActive is false. The
            // upgrade event is tracked with no count and the upgrade dialog is shown, and
            // returning true makes Execute stop as if cancelled.
            _lorlaLiaAnalytics.TrackEvent("Upgrade Selected: Selective", null);
            _upgradeViewFactory.ShowDialog(CHANGE_SELECTED_MATERIALS);
            return true;
        }

        private IReplacementMaterialsGroupAsText GetMaterialsGroupAsText(IEnumerable<IJobInputItem> items)
        {
            var materialsGroup = new ReplacementMaterialsGroupAsText();

            foreach (var item in items)
            {
                // Each item's material text group is merged into one shared group for the dialog.
                materialsGroup.AddMaterialsGroupAsTest(item.GetAllMaterialsGroupAsText());
            }

            return materialsGroup;
        }

        private static void ReplaceMaterialsInItems( IEnumerable<IJobInputItem> items, IEnumerable<IMaterialReplacement> materialReplacements )
        {
            // The replacements are materialised once so the inner loop does not enumerate the
            // source again for every item.
            var replacementsArray = materialReplacements as IMaterialReplacement[] ?? materialReplacements.ToArray();

            if (!replacementsArray.Any())
            {
                return;
            }

            foreach (var item in items)
            {
                foreach (var materialReplacement in replacementsArray)
                {
                    // Example: 3 items and 2 replacements give 6 replace calls, each followed by
                    // Validate on the same item, so an item is validated after every single
                    // replacement rather than once at the end.
                    item.ReplaceMaterialsMatchingID(materialReplacement.OriginalUID, materialReplacement.ReplacementMaterialUID, materialReplacement.MaterialType, materialReplacement.OriginalName);

                    item.Validate();
                }
            }
        }
    }
}
