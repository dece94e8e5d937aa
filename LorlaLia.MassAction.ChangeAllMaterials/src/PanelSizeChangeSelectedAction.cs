/*
 * Resizes panels on the selected job items. A dialog view model is built over the selection with
 * the command's title. After an accepted dialog on a business edition, each size replacement it
 * lists is passed to the size mass changer for the selected items. A cancelled dialog, or a lower
 * edition after the upgrade prompt, ends the command with no change.
 */
using System.Collections.Generic;
using LorlaLia.InputItems.Interfaces;
using LorlaLia.Domain.Job.Interfaces;
using LorlaLia.Infrastructure.Interfaces;
using LorlaLia.Interfaces;
using Resources = LorlaLia.Languages.Properties.Resources;

namespace LorlaLia.MassAction.ChangeAllMaterials
{
    public class PanelSizeChangeSelectedAction : IMassChangeAction
    {
        private readonly IPanelSizeMassChangeDialogFactory _panelSizeMassChangeDialogFactory;
        private readonly IJobInputItemSizeMassChanger _jobInputItemSizeMassChanger;
        private readonly ILorlaLiaEnvironment _lorlaLiaEnvironment;
        private readonly IUpgradeViewFactory _upgradeViewFactory;
        private readonly ILorlaLiaAnalytics _analytics;
        
        public PanelSizeChangeSelectedAction(IPanelSizeMassChangeDialogFactory dialogFactory, IJobInputItemSizeMassChanger massChanger, ILorlaLiaEnvironment lorlaLiaEnvironment, IUpgradeViewFactory upgradeViewFactory, ILorlaLiaAnalytics lorlaLiaAnalytics)
        {
			_analytics = lorlaLiaAnalytics;
            _upgradeViewFactory = upgradeViewFactory;
            _panelSizeMassChangeDialogFactory = dialogFactory;
            _jobInputItemSizeMassChanger = massChanger;
            _lorlaLiaEnvironment = lorlaLiaEnvironment;
        }

        public void Execute(IEnumerable<IJobInputItem> allItems, IEnumerable<IJobInputItem> selectedItems)
        {
			_analytics.TrackFeature("Mass Change Selected Panel Sizes");
            // The title passed here is the same resource the command's label is built from.
            var panelSizeMassChangeDialogViewModel = _panelSizeMassChangeDialogFactory.Create(selectedItems, selectedItems, Resources.ChangeSelectedPanelSizes);
            if (ShouldCancel(panelSizeMassChangeDialogViewModel))
                return;
            // Each size replacement is applied separately over the whole selection, in the order
            // ReplacementSizes gives them; an empty list changes nothing.
            var replacementSizes = panelSizeMassChangeDialogViewModel.ReplacementSizes;
            foreach (var sizeReplacementWrapper in replacementSizes)
                _jobInputItemSizeMassChanger.ChangePanelSize(selectedItems, sizeReplacementWrapper);
        }

        /// <summary>
        /// Checking DialogResult before the edition means a cancel never triggers the upgrade
        /// prompt.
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

        public string Name
        {
            get
            {
                // The same edition test as CanExecute decides whether the label carries the
                // required-edition suffix.
                var regions = _lorlaLiaEnvironment.IsBusinessEditionActive ? "" : " (Requires " + Resources.LorlaLiaPro + ")";
                return Resources.ChangeSelectedPanelSizes + regions;
            }
        }

        public bool CanExecute
        {
            get { return _lorlaLiaEnvironment.IsBusinessEditionActive; }
        }
    }
}
