/*
 * Runs the swap-by-tag mass action. It shows the tag replacement dialog, then applies each chosen
 * tag replacement to either all job items or only the selected ones. The action stops when the
 * dialog returns no replacements. When the business edition is inactive, it logs a blocked event
 * and shows the upgrade view instead. A permitted run logs its event with the number of affected
 * items before any item is changed.
 */
using System.Collections.Generic;
using System.Linq;
using LorlaLia.Domain.Job.Interfaces;
using LorlaLia.InputItems.Interfaces;
using LorlaLia.Interfaces;
using LorlaLia.Languages.Properties;
using LorlaLia.Metrics.Interfaces;
using LorlaLia.Infrastructure.Interfaces;

namespace LorlaLia.MassAction.ChangeAllMaterials
{
	public class MaterialsChangeByTagAction : IMassChangeAction
	{
		private readonly IMaterialTagMassChanger _materialTagMassChanger;
		private readonly Infrastructure.Interfaces.ILorlaLiaEnvironment _lorlaLiaEnvironment;
		private readonly IUpgradeViewFactory _upgradeViewFactory;
		private readonly IReplaceExistingMaterialsByTagDialog _replaceExistingMaterialsByTagDialog;
		private readonly ILorlaLiaAnalytics _lorlaLiaAnalytics;

		public MaterialsChangeByTagAction(IReplaceExistingMaterialsByTagDialog replaceExistingMaterialsByTagDialog,
			IMaterialTagMassChanger materialTagMassChanger,
			Infrastructure.Interfaces.ILorlaLiaEnvironment lorlaLiaEnvironment,
			IUpgradeViewFactory upgradeViewFactory,
			ILorlaLiaAnalytics lorlaLiaAnalytics)
		{
			_replaceExistingMaterialsByTagDialog = replaceExistingMaterialsByTagDialog;
			_lorlaLiaAnalytics = lorlaLiaAnalytics;
			_materialTagMassChanger = materialTagMassChanger;
			_lorlaLiaEnvironment = lorlaLiaEnvironment;
			_upgradeViewFactory = upgradeViewFactory;
		}

		public void Execute(IEnumerable<IJobInputItem> allItems, IEnumerable<IJobInputItem> selectedItems)
		{
			ReplaceMaterialWrappersResponse replaceMaterialWrappersResponse = _replaceExistingMaterialsByTagDialog.Show(allItems, selectedItems);
			// The same name is passed to the upgrade view and, prefixed with "Blocked: ", logged
			// as the blocked event.
			string eventName = replaceMaterialWrappersResponse.ReplaceAll ? "Change All Materials By Tag" : "Change Selected Materials By Tag";

			if (ExecuteBlockedByLimitations(replaceMaterialWrappersResponse, eventName)) return;

			IEnumerable<IJobInputItem> inputItems = replaceMaterialWrappersResponse.ReplaceAll ? allItems : selectedItems;
			_lorlaLiaAnalytics.TrackEvent(eventName, inputItems.Count());

			// Each wrapper must carry a chosen ReplacementMaterial, whose UID is read here.
			foreach(var replacementWrapper in replaceMaterialWrappersResponse.MaterialReplacementWrappers)
			{
				_materialTagMassChanger.ReplaceMaterialByTag(inputItems, replacementWrapper.MaterialTagWrapper, replacementWrapper.ReplacementMaterial.UID);
			}
		}

		private bool ExecuteBlockedByLimitations(ReplaceMaterialWrappersResponse replaceResponse, string eventName)
		{
			// An empty replacement list ends the action before the edition check, so no analytics
			// event or upgrade prompt follows.
			if (!replaceResponse.MaterialReplacementWrappers.Any())
				return true;

			if (CanExecute) return false;

			_lorlaLiaAnalytics.TrackEvent("Blocked: " + eventName, null);
			_upgradeViewFactory.ShowDialog(eventName);

			return true;
		}

		public string Name => Resources.ChangeMaterialsByTag;

		public bool CanExecute => _lorlaLiaEnvironment.IsBusinessEditionActive;
	}
}
