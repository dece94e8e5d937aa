/*
 * Builds the chooser for bulk job-part changes. The eight injected actions go into a fixed list,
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
		private readonly MassSelectedMaterialsChangeAction _massSelectedMaterialsChangeAction;
		private readonly MaterialsChangeAllByTagAction _materialsChangeAllByTagAction;
		private readonly MaterialsChangeSelectedByTagAction _materialsChangeSelectedByTagAction;
		private readonly PanelSizeChangeAllAction _panelSizeChangeAllAction;
		private readonly PanelSizeChangeSelectedAction _panelSizeChangeSelectedAction;
		private readonly ILorlaLiaAnalytics _lorlaLiaAnalytics;

		public MassChangeSelectionDialog( MassMaterialsChangeAction massMaterialsChangeAction, MaterialsChangeByTagAction materialsChangeByTagAction,PanelSizeChangeAction panelSizeChangeAction, ILorlaLiaAnalytics lorlaLiaAnalytics,
			MassSelectedMaterialsChangeAction massSelectedMaterialsChangeAction, MaterialsChangeAllByTagAction materialsChangeAllByTagAction, MaterialsChangeSelectedByTagAction materialsChangeSelectedByTagAction,
			PanelSizeChangeAllAction panelSizeChangeAllAction, PanelSizeChangeSelectedAction panelSizeChangeSelectedAction )
		{
			_massSelectedMaterialsChangeAction = massSelectedMaterialsChangeAction;
			_materialsChangeAllByTagAction = materialsChangeAllByTagAction;
			_materialsChangeSelectedByTagAction = materialsChangeSelectedByTagAction;
			_panelSizeChangeAllAction = panelSizeChangeAllAction;
			_panelSizeChangeSelectedAction = panelSizeChangeSelectedAction;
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
									  _panelSizeChangeAction,
									  _massSelectedMaterialsChangeAction,
									  _materialsChangeAllByTagAction,
									  _materialsChangeSelectedByTagAction,
									  _panelSizeChangeAllAction,
									  _panelSizeChangeSelectedAction
								  };

			var vm = new MassChangesSelectionViewModel( allItems, selectedItems, massActions );

			view.DataContext = vm;

			var result = view.ShowDialogModal();
		}
    }
}
