/*
 * Builds the chooser for bulk job-part changes. The three injected actions go into a fixed list,
 * which is wrapped with both item sets in a MassChangesSelectionViewModel. That view model is
 * bound to a new MassChangesSelectionView, which is opened through ShowDialogModal. The chosen
 * action runs from inside that view model, so Show itself applies no change.
 */
using LorlaLia.Interfaces;
using LorlaLia.Metrics.Interfaces;
using LorlaLia.Infrastructure.Interfaces;
using LorlaLia.InputItems.Interfaces;
using System.Windows;
using System.Collections.Generic;

namespace LorlaLia.MassAction.ChangeAllMaterials
{
    public class MassChangeSelectionDialog
	{
		private readonly MassMaterialsChangeAction _massMaterialsChangeAction;
		private readonly MaterialsChangeByTagAction _materialsChangeByTagAction;
		private readonly PanelSizeChangeAction _panelSizeChangeAction;
		private readonly ILorlaLiaAnalytics _lorlaLiaAnalytics;

		public MassChangeSelectionDialog( MassMaterialsChangeAction massMaterialsChangeAction, MaterialsChangeByTagAction materialsChangeByTagAction,PanelSizeChangeAction panelSizeChangeAction, ILorlaLiaAnalytics lorlaLiaAnalytics )
		{
			_panelSizeChangeAction = panelSizeChangeAction;
			_lorlaLiaAnalytics = lorlaLiaAnalytics;
			_massMaterialsChangeAction = massMaterialsChangeAction; 
			_materialsChangeByTagAction = materialsChangeByTagAction;
		}

		public void Show( IEnumerable<IJobInputItem> allItems, IEnumerable<IJobInputItem> selectedItems )
		{
			var view = new MassChangesSelectionView();

			// List order sets the order in which the actions are offered, and the first entry
			// becomes the preselected action in the view model.
			var massActions = new List<IMassChangeAction>
								  {
									  _massMaterialsChangeAction,
                                      _materialsChangeByTagAction,
									  _panelSizeChangeAction
								  };

			var vm = new MassChangesSelectionViewModel( allItems, selectedItems, massActions );

			view.DataContext = vm;

			var result = view.ShowDialogModal();
		}
    }
}
