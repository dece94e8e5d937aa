/*
 * Replaces materials by tag across every job item, ignoring the selection. The dialog view model
 * is built over allItems, and each chosen tag replacement is applied to allItems through the mass
 * changer. The command proceeds only when the dialog reports success and the edition is business.
 * Otherwise it returns with no change, showing the upgrade prompt only for an accepted dialog on
 * another edition. Analytics are recorded before either check.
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
	public class MaterialsChangeAllByTagAction : IMassChangeAction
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
		public MaterialsChangeAllByTagAction(IMaterialMassChangeByTagDialogFactory massChangeByTagDialogFactory, IReplacementMaterialsTagCollection replacementMaterialsTagCollection,
			IMaterialTagMassChanger materialTagMassChanger, ILorlaLiaEnvironment lorlaLiaEnvironment, IUpgradeViewFactory upgradeViewFactory, ILorlaLiaAnalytics lorlaLiaAnalytics)
        {
			_analytics = lorlaLiaAnalytics;
			_massChangeByTagDialogFactory = massChangeByTagDialogFactory;
			_replacementMaterialsTagCollection = replacementMaterialsTagCollection;
			_materialTagMassChanger = materialTagMassChanger;
            _lorlaLiaEnvironment = lorlaLiaEnvironment;
            _upgradeViewFactory = upgradeViewFactory;
        }
        #endregion
        #region IMassChangeAction
        public void Execute(IEnumerable<IJobInputItem> allItems, IEnumerable<IJobInputItem> selectedItems)
        {
			_analytics.TrackFeature("Change All Materials By Tag");
			// Every item is passed as both item sets, where the selected-items tag action passes
			// the selection twice; that is the only difference in how the two actions build the dialog.
			var massChangeByTagDialogViewModel = _massChangeByTagDialogFactory.Create(_replacementMaterialsTagCollection, allItems, allItems);
            if (ShouldCancel(massChangeByTagDialogViewModel))
                return;
            // Each replacement is applied to every item in turn; an empty result changes nothing.
            var replacementsFrom = massChangeByTagDialogViewModel.GetReplacements().MaterialReplacementWrappers;
            foreach (var replacementMaterialWrapper in replacementsFrom)
				_materialTagMassChanger.ReplaceMaterialByTag(allItems, replacementMaterialWrapper.MaterialTagWrapper, replacementMaterialWrapper.ReplacementMaterial.UID);
        }

        /// <summary>
        /// A cancelled dialog returns true without the upgrade dialog. An accepted one returns
        /// false on the business edition; otherwise it shows the upgrade dialog and returns true.
        /// </summary>
        private bool ShouldCancel(MaterialMassChangeByTagViewModel massChangeByTagDialogViewModel)
        {
            if (!massChangeByTagDialogViewModel.DialogResult)
                return true;
            if (CanExecute)
                return false;
            _upgradeViewFactory.ShowDialog();
            return true;
        }

	    /// <summary>
	    /// Outside the business edition, the label gains a suffix naming the required edition.
	    /// </summary>
	    public string Name
	    {
		    get {
			    var regions = _lorlaLiaEnvironment.IsBusinessEditionActive ? "" : " (Requires " + Resources.LorlaLiaPro + ")";
			    return Resources.ChangeAllMaterialsByTag + regions;
		    }
	    }

	    public bool CanExecute => _lorlaLiaEnvironment.IsBusinessEditionActive;
	    #endregion
    }
}
