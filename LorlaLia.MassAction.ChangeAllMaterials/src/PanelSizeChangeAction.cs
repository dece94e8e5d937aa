/*
 * Runs the bulk panel-size change for a job's input items. It shows the replace-sizes dialog and
 * picks an analytics label from the dialog's ReplaceAll choice. It stops when no replacement was
 * picked, or when the business edition is not active; in that case it logs an attempted-use event
 * and opens the upgrade dialog. Otherwise it logs one event with the number of replacements and
 * passes each replacement to the mass changer for either all items or only the selected ones.
 */
using LorlaLia.InputItems.Interfaces;
using LorlaLia.Interfaces;
using LorlaLia.Domain.Job.Interfaces;
using LorlaLia.Infrastructure.Interfaces;
using LorlaLia.Metrics.Interfaces;
using System.Collections.Generic;
using System.Linq;
using LorlaLia.Languages;

namespace LorlaLia.MassAction.ChangeAllMaterials
{
    public class PanelSizeChangeAction : IMassChangeAction
    {
        private readonly IJobInputItemSizeMassChanger _massChanger;
        private readonly ILorlaLiaEnvironment _environment;
        private readonly IUpgradeViewFactory _upgradeViewFactory;
        private readonly IReplacePanelSizesDialog _panelSizesDialog;
        private readonly ILorlaLiaAnalytics _lorlaLiaAnalytics;
        private const string AllPanelSizesAction = "Change All Panel Sizes";
        private const string SelectedPanelSizesAction = "Change Selected Panel Sizes";

        public PanelSizeChangeAction(IReplacePanelSizesDialog replacePanelSizesDialog, IJobInputItemSizeMassChanger massChanger, ILorlaLiaEnvironment lorlaLiaEnvironment,
            IUpgradeViewFactory upgradeViewFactory, ILorlaLiaAnalytics lorlaLiaAnalytics)
        {
            _panelSizesDialog = replacePanelSizesDialog;
            _lorlaLiaAnalytics = lorlaLiaAnalytics;
            _upgradeViewFactory = upgradeViewFactory;
            _massChanger = massChanger;
            _environment = lorlaLiaEnvironment;
        }
        public void Execute(IEnumerable<IJobInputItem> allItems, IEnumerable<IJobInputItem> selectedItems)
        {
            ReplacePanelSizesResponse response = _panelSizesDialog.Show(allItems, selectedItems, Languages.Properties.Resources.ChangePanelSizes);
            // The label is picked before the abort check, so the attempted-use event, the upgrade
            // dialog and the normal event all use the same wording.
            var action = response.ReplaceAll ? AllPanelSizesAction : SelectedPanelSizesAction;
            if (AbortAction(response, action))
            {
                return;
            }
            IEnumerable<ISizeReplacementWrapper> sizeReplacementWrappers = response.SizeReplacementWrappers;
            IEnumerable<IJobInputItem> itemsToChange = response.ReplaceAll ? allItems : selectedItems;

            // Logged once per run, with the replacement count as its value, not once per
            // replacement.
            _lorlaLiaAnalytics.TrackEvent(action, sizeReplacementWrappers.Count());
            // Every replacement is applied to the same item set, in the order the response lists
            // them.
            foreach (ISizeReplacementWrapper replacementWrapper in sizeReplacementWrappers)
            {
                _massChanger.ChangePanelSize(itemsToChange, replacementWrapper);
            }
        }
        /// <summary>
        /// Returns true when Execute must stop. The empty check comes first, so a dialog closed
        /// with no choice never logs an event or opens the upgrade dialog. For example, two chosen
        /// sizes without the business edition give "Attempted Eco Plugin: Change All Panel Sizes"
        /// plus the upgrade dialog, and the result is true.
        /// </summary>
        private bool AbortAction(ReplacePanelSizesResponse panelSizesResponse, string action)
        {
            if (!panelSizesResponse.SizeReplacementWrappers.Any())
            {
                return true;
            }
            if (CanExecute) { return false; }
            _lorlaLiaAnalytics.TrackEvent("Attempted Eco Plugin: " + action);
            _upgradeViewFactory.ShowDialog(action);
            return true;
        }

        public string Name
        {
            get { return Languages.Properties.Resources.ChangePanelSizes; }
        }

        /// <summary>
        /// True only when the environment reports the business edition as active; AbortAction
        /// checks it after the user has already made a choice.
        /// </summary>
        public bool CanExecute
        {
            get { return _environment.IsBusinessEditionActive; }
        }
    }
}
