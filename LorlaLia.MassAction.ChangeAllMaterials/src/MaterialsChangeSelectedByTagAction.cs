/*
 * Replaces materials by tag on the selected job items. The factory builds a tag-replacement dialog
 * view model over the selection. Once that view model reports success on a business edition, each
 * chosen tag replacement goes to the mass changer for those same items. A cancelled dialog or a
 * non-business edition ends the command before anything changes, and this class raises no change
 * notification of its own.
 */
using System.Collections.Generic;
using LorlaLia.Domain.Job.Interfaces;
using LorlaLia.InputItems.Interfaces;
using LorlaLia.Infrastructure.Interfaces;
using LorlaLia.Interfaces;
using LorlaLia.Materials;
using Resources = LorlaLia.Languages.Properties.Resources;

namespace LorlaLia.MassAction.ChangeAllMaterials
{
	public class MaterialsChangeSelectedByTagAction : IMassChangeAction
    {
		#region Members

		private readonly IMaterialMassChangeByTagDialogFactory _massChangeByTagDialogFactory;
		private readonly IReplacementMaterialsTagCollection _replacementMaterialsTagCollection;
		private readonly IMaterialTagMassChanger _materialTagMassChanger;
		private readonly ILorlaLiaEnvironment _lorlaLiaEnvironment;
		private readonly IUpgradeViewFactory _upgradeViewFactory;
		private readonly ILorlaLiaAnalytics _analytics;
		#endregion
        #region Construction
		public MaterialsChangeSelectedByTagAction(IMaterialMassChangeByTagDialogFactory massChangeByTagDialogFactory, IReplacementMaterialsTagCollection replacementMaterialsTagCollection,
			IMaterialTagMassChanger materialTagMassChanger, ILorlaLiaEnvironment lorlaLiaEnvironment, IUpgradeViewFactory upgradeViewFactory, ILorlaLiaAnalytics lorlaLiaAnalytics)
        {
			_analytics = lorlaLiaAnalytics;
			_upgradeViewFactory = upgradeViewFactory;
			_massChangeByTagDialogFactory = massChangeByTagDialogFactory;
			_replacementMaterialsTagCollection = replacementMaterialsTagCollection;
			_materialTagMassChanger = materialTagMassChanger;
			_lorlaLiaEnvironment = lorlaLiaEnvironment;
		}
        #endregion

        #region IMassChangeAction
		public void Execute(IEnumerable<IJobInputItem> allItems, IEnumerable<IJobInputItem> selectedItems)
		{
			_analytics.TrackFeature("Mass Change Panel Materials By Tag");
			// The selection is passed as both item sets, while the all-items tag action passes
			// every item twice.
			var massChangeByTagDialogViewModel = _massChangeByTagDialogFactory.Create(_replacementMaterialsTagCollection, selectedItems, selectedItems);
			if (ShouldCancel(massChangeByTagDialogViewModel)) return;

            // Replacements are applied one after another, in the order the view model returns
            // them, each over the whole selection.
            var replacementsFrom = massChangeByTagDialogViewModel.GetReplacements().MaterialReplacementWrappers;
            foreach (var replacementMaterialWrapper in replacementsFrom)
				_materialTagMassChanger.ReplaceMaterialByTag(selectedItems, replacementMaterialWrapper.MaterialTagWrapper, replacementMaterialWrapper.ReplacementMaterial.UID);
		}

		/// <summary>
		/// The dialog result is checked first, so a user who cancels never sees the upgrade prompt;
		/// only an accepted dialog on a lower edition shows it.
		/// </summary>
		private bool ShouldCancel(MaterialMassChangeByTagViewModel massChangeByTagDialogViewModel)
		{
			if (!massChangeByTagDialogViewModel.DialogResult) return true;
			if (CanExecute) return false;
			_upgradeViewFactory.ShowDialog();
			return true;
	}

		public string Name
        {
			get {
				var regions = _lorlaLiaEnvironment.IsBusinessEditionActive ? "" : " (Requires " + Resources.LorlaLiaPro + ")";
				return Resources.ChangeSelectedMaterialsByTag + regions;
			}
        }

        public bool CanExecute => _lorlaLiaEnvironment.IsBusinessEditionActive;
        #endregion
    }
}
