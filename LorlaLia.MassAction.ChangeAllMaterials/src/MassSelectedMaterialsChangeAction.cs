/*
 * Replaces materials on the selected job items only. It gathers the materials those items use,
 * shows them in a replacement dialog, applies each chosen replacement to every selected item, and
 * then raises one job-changed notification. The edition check runs after the dialog closes, so a
 * non-business user still sees the dialog, then gets the upgrade prompt, and no change is applied.
 * Analytics are recorded on every call, before any check.
 */
using System.Collections.Generic;
using System.Linq;
using LorlaLia.Domain.Job.Interfaces;
using LorlaLia.Domain.Materials.Interfaces;
using LorlaLia.InputItems.Interfaces;
using LorlaLia.Infrastructure.Interfaces;
using LorlaLia.Interfaces;
using LorlaLia.Interfaces.Jobs;
using Resources = LorlaLia.Languages.Properties.Resources;
using LorlaLia.Domain.Materials;

namespace LorlaLia.MassAction.ChangeAllMaterials
{
    public class MassSelectedMaterialsChangeAction : IMassChangeAction
    {
        #region Members
        private readonly IReplaceExistingMaterialsDialog _materialTextReplacements;
        private readonly IJobInputItemsChangedNotification _jobInputItemsChangedNotification;
        private readonly ILorlaLiaEnvironment _lorlaLiaEnvironment;
        private readonly IUpgradeViewFactory _upgradeViewFactory;
        private readonly ILorlaLiaAnalytics _analytics;
        #endregion

        #region Construction
        public MassSelectedMaterialsChangeAction(IReplaceExistingMaterialsDialog materialTextReplacements, 
            IJobInputItemsChangedNotification jobInputItemsChangedNotification, ILorlaLiaEnvironment lorlaLiaEnvironment, 
            IUpgradeViewFactory upgradeViewFactory, ILorlaLiaAnalytics lorlaLiaAnalytics)
        {
			_analytics = lorlaLiaAnalytics;
			_materialTextReplacements = materialTextReplacements;
            _jobInputItemsChangedNotification = jobInputItemsChangedNotification;
            _lorlaLiaEnvironment = lorlaLiaEnvironment;
            _upgradeViewFactory = upgradeViewFactory;
        }
        #endregion Construction
        #region IMassChangeAction
        #region Properties
        /// <summary>
        /// Outside the business edition, the menu text gets a suffix naming the required edition,
        /// so the command is still listed but marked as needing an upgrade.
        /// </summary>
        public string Name
        {
            get
            {
                var region = _lorlaLiaEnvironment.IsBusinessEditionActive ? "" : " (Requires " + Resources.LorlaLiaPro + ")";
                return Resources.ChangeSelectedMaterials + region;
            }
        }

        public bool CanExecute
        {
            get
            {
                return _lorlaLiaEnvironment.IsBusinessEditionActive;
            }
        }
        #endregion Properties
        #region Methods
        /// <summary>
        /// selectedItems is enumerated twice, once to build the dialog data and once to apply the
        /// changes, so it must yield the same items both times.
        /// </summary>
        public void Execute(IEnumerable<IJobInputItem> allItems, IEnumerable<IJobInputItem> selectedItems)
        {
			_analytics.TrackFeature("Mass Change Panel Selected Materials");
            var materialsData = GetMaterialsDataFromItems(selectedItems);
            // ToList materialises the dialog result once, so the emptiness checks and the nested
            // loop all see the same replacements.
            var changes = _materialTextReplacements.Show(materialsData, materialsData, selectedItems.Count()).MaterialReplacements.ToList();

			// When this returns true, the upgrade dialog has already been shown and nothing the
			// user picked is applied.
			if (ShouldPromptUserForUpgrade()) return;

			ApplyMaterialChanges(selectedItems, changes);

			// Only a non-empty set of replacements triggers the notification; an empty dialog
			// result leaves the job untouched and raises nothing.
			if (changes.Any()) 
				_jobInputItemsChangedNotification.NotifyChanged();
        }

		private bool ShouldPromptUserForUpgrade()
		{
			if (CanExecute) return false;
			_upgradeViewFactory.ShowDialog();
			return true;
		}

		/// <summary>
		/// Merges the materials text of every selected item into one group for the dialog; with no
		/// selected items the group stays empty.
		/// </summary>
		private IReplacementMaterialsGroupAsText GetMaterialsDataFromItems(IEnumerable<IJobInputItem> selectedItems)
        {
            var materialsData = new ReplacementMaterialsGroupAsText();
            foreach (var selectedItem in selectedItems)
                materialsData.AddMaterialsGroupAsTest(selectedItem.GetAllMaterialsGroupAsText());
            return materialsData;
        }

        static void ApplyMaterialChanges(IEnumerable<IJobInputItem> selectedItems, IEnumerable<IMaterialReplacement> changes)
        {
            if (!changes.Any()) 
                return;

            foreach (var selectedItem in selectedItems)
                foreach (var materialReplacement in changes)
                {
                    // Each item gets every replacement in turn and is validated after each one, so
                    // 3 items and 2 replacements make 6 replace calls and 6 Validate calls.
                    selectedItem.ReplaceMaterialsMatchingID(materialReplacement.OriginalUID, 
                                                            materialReplacement.ReplacementMaterialUID, 
                                                            materialReplacement.MaterialType, 
                                                            materialReplacement.OriginalName);
                    selectedItem.Validate();
                }
        }
        #endregion Methods
        #endregion
    }
}
