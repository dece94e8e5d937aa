/*
 * Resizes panels on every job item, ignoring the selection. The dialog view model is built over
 * allItems, and after an accepted dialog on a business edition, each listed size replacement is
 * applied to allItems through the size mass changer. Cancelling ends the command quietly; an
 * accepted dialog on another edition shows the upgrade prompt and changes nothing.
 */
using System.Collections.Generic;
using LorlaLia.InputItems.Interfaces;
using LorlaLia.Domain.Job.Interfaces;
using LorlaLia.Infrastructure.Interfaces;
using LorlaLia.Interfaces;
using Resources = LorlaLia.Languages.Properties.Resources;

namespace LorlaLia.MassAction.ChangeAllMaterials
{
    public class PanelSizeChangeAllAction : IMassChangeAction
    {
        private readonly IPanelSizeMassChangeDialogFactory _panelSizeMassChangeDialogFactory;
        private readonly IJobInputItemSizeMassChanger _jobInputItemSizeMassChanger;
        private readonly ILorlaLiaEnvironment _lorlaLiaEnvironment;
        private readonly IUpgradeViewFactory _upgradeViewFactory;
        private readonly ILorlaLiaAnalytics _analytics;
        
        public PanelSizeChangeAllAction(IPanelSizeMassChangeDialogFactory dialogFactory, IJobInputItemSizeMassChanger massChanger, ILorlaLiaEnvironment lorlaLiaEnvironment, IUpgradeViewFactory upgradeViewFactory, ILorlaLiaAnalytics lorlaLiaAnalytics)
        {
			_analytics = lorlaLiaAnalytics;
            _upgradeViewFactory = upgradeViewFactory;
            _panelSizeMassChangeDialogFactory = dialogFactory;
            _jobInputItemSizeMassChanger = massChanger;
            _lorlaLiaEnvironment = lorlaLiaEnvironment;
        }

        public void Execute(IEnumerable<IJobInputItem> allItems, IEnumerable<IJobInputItem> selectedItems)
        {
			_analytics.TrackFeature("Mass change Section Size");
            // The dialog is built over every item, not the selection, and uses the all-panels
            // title.
            var panelSizeMassChangeDialogViewModel = _panelSizeMassChangeDialogFactory.Create(allItems, allItems, Resources.ChangeAllPanelSizes);
            if (ShouldCancel(panelSizeMassChangeDialogViewModel)) return;

			var replacementSizes = panelSizeMassChangeDialogViewModel.ReplacementSizes;
			// Size replacements are applied one after another, each to every item; with none,
			// nothing changes.
			foreach (var sizeReplacementWrapper in replacementSizes)
				_jobInputItemSizeMassChanger.ChangePanelSize(allItems, sizeReplacementWrapper);
		}

        /// <summary>
        /// Returns true to stop Execute: always on a cancelled dialog, and after the upgrade dialog
        /// when the edition is not business.
        /// </summary>
        private bool ShouldCancel(PanelSizeMassChangeViewModel panelSizeMassChangeDialogViewModel)
        {
            if (!panelSizeMassChangeDialogViewModel.DialogResult )
                return true;
            if (CanExecute)
                return false;
            _upgradeViewFactory.ShowDialog();
            return true;
        }

        /// <summary>
        /// The label gains the required-edition suffix outside the business edition.
        /// </summary>
        public string Name
        {
            get
            {
                var regions = _lorlaLiaEnvironment.IsBusinessEditionActive ? "" : " (Requires " + Resources.LorlaLiaPro + ")";
                return Resources.ChangeAllPanelSizes + regions;
            }
        }

        public bool CanExecute
        {
            get { return _lorlaLiaEnvironment.IsBusinessEditionActive; }
        }
    }
}
