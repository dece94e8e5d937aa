/*
 * Composes the optimized-results tab from injected child view models and toggles whether the
 * layout render area is shown, and wraps each unique optimized sheet of a job's results in a
 * per-sheet view model for listing. TabOptimizedResultsViewModel receives its children once in the
 * constructor and afterwards changes only through two event-aggregator events: a cleared-results
 * event hides the render area, and a selected-layout event shows it for a non-null sheet and hides
 * it for null. UniqueOptimizedSheetsViewModelFactory holds the shared display-name generator and
 * material collection and builds one UniqueOptimizedSheetsViewModel per results holder. That view
 * model in turn creates one UniqueOptimizedSheetViewModel per sorted sheet, pairing it with the
 * per-material optimization whose material UID matches.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using LorlaLia.Domain.Optimizer;
using LorlaLia.Domain.Optimizer.Interfaces;
using LorlaLia.InfraStructure.Xaml;
using LorlaLia.Optimize.Interfaces;
using LorlaLia.EventAggregation;
using Microsoft.Practices.Prism.Events;
using LorlaLia.Domain.Materials.Interfaces;

namespace LorlaLia.OptimizedResults
{
	
	/// <summary>
	/// Parent view model for the results tab; it exposes the child view models for binding and owns
	/// only the render-area visibility flag.
	/// </summary>
	public class TabOptimizedResultsViewModel : ViewModelBase
	{
		/// <summary>
		/// Starts false, so the render area stays hidden until a non-null layout selection arrives.
		/// </summary>
		bool _renderResultsVisibilty;
		/// <summary>
		/// The setter raises a property change on every assignment, even when the value is
		/// unchanged, so bound views re-read it after each event.
		/// </summary>
		public bool RenderResultsVisibilty
		{
			get { return _renderResultsVisibilty; }
			private set { _renderResultsVisibilty = value; OnPropertyChanged(() => RenderResultsVisibilty); }
		}

		#region View Models

		/// <summary>
		/// The child view models below are assigned once in the constructor through private setters
		/// that raise no change notification, so a binding always sees the instance the constructor
		/// stored.
		/// </summary>
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private TabOptimizedResultsOverlayViewModel _tabOptimizedResultsOverlayViewModel;
		public TabOptimizedResultsOverlayViewModel TabOptimizedResultsOverlayViewModel
		{
			get { return _tabOptimizedResultsOverlayViewModel; }
			private set { _tabOptimizedResultsOverlayViewModel = value; }
		}

		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private TabOptimizedResultsRenderSideBarViewModel _tabOptimizedResultsRenderSideBarViewModel;
		public TabOptimizedResultsRenderSideBarViewModel TabOptimizedResultsRenderSideBarViewModel
		{
			get { return _tabOptimizedResultsRenderSideBarViewModel; }
			private set { _tabOptimizedResultsRenderSideBarViewModel = value; }
		}


		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private TabOptimizedResultsRenderOptimizationSettingsViewModel _tabOptimizedResultsRenderOptimizationSettingsViewModel;
		public TabOptimizedResultsRenderOptimizationSettingsViewModel TabOptimizedResultsRenderOptimizationSettingsViewModel
		{
			get { return _tabOptimizedResultsRenderOptimizationSettingsViewModel; }
			private set { _tabOptimizedResultsRenderOptimizationSettingsViewModel = value; }
		}

		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private TabOptimizedResultsBottomNavigationViewModel _tabOptimizedResultsBottomNavigationViewModel;
		public TabOptimizedResultsBottomNavigationViewModel TabOptimizedResultsBottomNavigationViewModel
		{
			get { return _tabOptimizedResultsBottomNavigationViewModel; }
			private set { _tabOptimizedResultsBottomNavigationViewModel = value; }
		}

		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private TabOptimizedResultsSummaryBarViewModel _tabOptimizedResultsSummaryBarViewModel;
		public TabOptimizedResultsSummaryBarViewModel TabOptimizedResultsSummaryBarViewModel
		{
			get { return _tabOptimizedResultsSummaryBarViewModel; }
			private set { _tabOptimizedResultsSummaryBarViewModel = value; }
		}

		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private TabOptimizedResultsRenderArea _tabOptimizedResultsRenderArea;

		public TabOptimizedResultsRenderArea TabOptimizedResultsRenderArea
		{
			get { return _tabOptimizedResultsRenderArea; }
			private set { _tabOptimizedResultsRenderArea = value; }
		}

		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private TabOptimizedResultsNavigationViewModel _tabOptimizedResultsNavigationViewModel;
		public TabOptimizedResultsNavigationViewModel TabOptimizedResultsNavigationViewModel
		{
			get { return _tabOptimizedResultsNavigationViewModel; }
			private set { _tabOptimizedResultsNavigationViewModel = value; }
		}

		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private TabOptimizedResultsLayoutBarViewModel _tabOptimizedResultsLayoutBarViewModel;
		public TabOptimizedResultsLayoutBarViewModel TabOptimizedResultsLayoutBarViewModel
		{
			get { return _tabOptimizedResultsLayoutBarViewModel; }
			private set { _tabOptimizedResultsLayoutBarViewModel = value; }
		}

		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private TabOptimizedResultsEdgingLegendViewModel _tabOptimizedResultsEdgingLegendViewModel;
		public TabOptimizedResultsEdgingLegendViewModel TabOptimizedResultsEdgingLegendViewModel
		{
			get { return _tabOptimizedResultsEdgingLegendViewModel; }
			private set { _tabOptimizedResultsEdgingLegendViewModel = value; }
		}

		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private TabOptimizedResultsReoptimizeOverlayViewModel _tabOptimizedResultsReoptimizeOverlayViewModel;

		public TabOptimizedResultsReoptimizeOverlayViewModel TabOptimizedResultsReoptimizeOverlayViewModel
		{
			get { return _tabOptimizedResultsReoptimizeOverlayViewModel; }
			private set { _tabOptimizedResultsReoptimizeOverlayViewModel = value; }
		}

		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private TabOptimizedResultsAddInputItemOverlayViewModel _tabOptimizedResultsAddInputItemOverlayViewModel;

		public TabOptimizedResultsAddInputItemOverlayViewModel TabOptimizedResultsAddInputItemOverlayViewModel
		{
			get { return _tabOptimizedResultsAddInputItemOverlayViewModel; }
			private set { _tabOptimizedResultsAddInputItemOverlayViewModel = value; }
		}

		#endregion

		/// <summary>
		/// Every child is supplied by the caller. The constructor stores them, disables result
		/// optimization on the navigation child, and only then subscribes, so no event handler can
		/// run before the children are assigned.
		/// </summary>
		public TabOptimizedResultsViewModel(TabOptimizedResultsSummaryBarViewModel tabOptimizedResultsSummaryBarViewModel,
											TabOptimizedResultsNavigationViewModel tabOptimizedResultsNavigationViewModel,
											TabOptimizedResultsLayoutBarViewModel tabOptimizedResultsLayoutBarViewModel,
											TabOptimizedResultsEdgingLegendViewModel tabOptimizedResultsEdgingLegendViewModel,
											TabOptimizedResultsAddInputItemOverlayViewModel tabOptimizedResultsAddInputItemOverlayViewModel,
											TabOptimizedResultsReoptimizeOverlayViewModel tabOptimizedResultsReoptimizeOverlayViewModel,
											TabOptimizedResultsBottomNavigationViewModel tabOptimizedResultsBottomNavigationViewModel,
											TabOptimizedResultsRenderArea tabOptimizedResultsRenderArea,
											TabOptimizedResultsOverlayViewModel tabOptimizedResultsOverlayViewModel,
											TabOptimizedResultsRenderSideBarViewModel tabOptimizedResultsRenderSideBarViewModel,
											TabOptimizedResultsRenderOptimizationSettingsViewModel tabOptimizedResultsRenderOptimizationSettingsViewModel,
											IEventAggregator eventAggregator)
		{
			TabOptimizedResultsEdgingLegendViewModel = tabOptimizedResultsEdgingLegendViewModel;
			TabOptimizedResultsSummaryBarViewModel =tabOptimizedResultsSummaryBarViewModel;
			TabOptimizedResultsNavigationViewModel =tabOptimizedResultsNavigationViewModel;
			TabOptimizedResultsLayoutBarViewModel = 	tabOptimizedResultsLayoutBarViewModel;
			TabOptimizedResultsAddInputItemOverlayViewModel = 	tabOptimizedResultsAddInputItemOverlayViewModel;
			TabOptimizedResultsReoptimizeOverlayViewModel = 	tabOptimizedResultsReoptimizeOverlayViewModel;
			TabOptimizedResultsBottomNavigationViewModel = 	tabOptimizedResultsBottomNavigationViewModel;
			TabOptimizedResultsRenderArea = 		tabOptimizedResultsRenderArea;
			TabOptimizedResultsOverlayViewModel =	tabOptimizedResultsOverlayViewModel;
			TabOptimizedResultsRenderSideBarViewModel = 	tabOptimizedResultsRenderSideBarViewModel;
			TabOptimizedResultsRenderOptimizationSettingsViewModel = 	tabOptimizedResultsRenderOptimizationSettingsViewModel;
			// The navigation child starts with optimization of results turned off, and nothing in
			// this class turns it back on.
			TabOptimizedResultsNavigationViewModel.IsOptimizeResultsEnabled = false;


			RegisterToEventAggregator(eventAggregator);
		}

		private void RegisterToEventAggregator(IEventAggregator eventAggregator)
		{
			// Subscribes with Prism's default options, so each handler runs on the thread that
			// publishes the event; the payload of the clear event is ignored.
			eventAggregator.GetEvent<NotifyOptimizationResultsClear>()
							.Subscribe(item => ResultsCleared());

			// The selected sheet carried by the event alone decides visibility.
			eventAggregator.GetEvent<NotifyOptimizationSelectedLayoutChanged>()
							.Subscribe(item => SelectedLayoutChanged(item));
		}

		/// <summary>
		/// A null sheet, meaning no layout is chosen, hides the render area and any other sheet
		/// shows it; the sheet itself is not stored here.
		/// </summary>
		void SelectedLayoutChanged(IUniqueOptimizedSheet uniqueOptimizedSheet)
		{
			if (uniqueOptimizedSheet == null)
				RenderResultsVisibilty = false;
			else
				RenderResultsVisibilty = true;
		}

		/// <summary>
		/// Hides the render area whenever results are cleared, whatever the current selection; it
		/// reappears only after the next non-null selection event.
		/// </summary>
		private void ResultsCleared()
		{
			RenderResultsVisibilty = false;
		}
	}

	/// <summary>
	/// Read-only list of per-sheet view models built once from a results holder. It implements
	/// IEnumerable so views can bind to it directly, but it raises no collection change
	/// notifications.
	/// </summary>
	public class UniqueOptimizedSheetsViewModel : ViewModelBase, IEnumerable<UniqueOptimizedSheetViewModel>
	{
		private readonly IMaterials<ISheetMaterial> _sheetMaterials;
		private readonly UniqueLayoutDisplayGenerator _layoutDisplayGenerator;
		/// <summary>
		/// Filled only in the constructor; it keeps the order of SortedOptimizedSheets.
		/// </summary>
		private readonly List<UniqueOptimizedSheetViewModel> _underlyingList = new List<UniqueOptimizedSheetViewModel>();

		public UniqueOptimizedSheetsViewModel(IProcessedJobResultsHolder processedJobResultsHolder, UniqueLayoutDisplayGenerator layoutDisplayGenerator,
			IMaterials<ISheetMaterial> sheetMaterials)
		{
			_layoutDisplayGenerator = layoutDisplayGenerator;
			_sheetMaterials = sheetMaterials;
			// For each sorted sheet, First picks the optimization entry whose MaterialUid equals
			// the sheet's material UID. If no entry matches, First throws
			// InvalidOperationException and the whole list fails to construct. For example, sheets
			// of materials A, A and B give three view models, the first two sharing A's entry.
			_underlyingList.AddRange(processedJobResultsHolder.UniqueOptimizedSheets.SortedOptimizedSheets.Select(
				c => new UniqueOptimizedSheetViewModel(_layoutDisplayGenerator, c, _sheetMaterials, processedJobResultsHolder.OptimizationsPerMaterial.First(opm => opm.MaterialUid == 		c.Material.MaterialUid), processedJobResultsHolder.UniqueOptimizedSheets)));
			;
		}

		/// <summary>
		/// Hands out the underlying list's enumerator, so callers enumerate in sorted-sheet order.
		/// </summary>
		public IEnumerator<UniqueOptimizedSheetViewModel> GetEnumerator()
		{
			return _underlyingList.GetEnumerator();
		}

		System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
		{
			return GetEnumerator();
		}
	}

	/// <summary>
	/// Lets callers build a sheet list per results holder, while the generator and material
	/// collection are injected once and shared by every list it creates.
	/// </summary>
	public class UniqueOptimizedSheetsViewModelFactory
	{
		private readonly IMaterials<ISheetMaterial> _sheetMaterials;
		private readonly UniqueLayoutDisplayGenerator _uniqueLayoutDisplayGenerator;

		public UniqueOptimizedSheetsViewModelFactory(UniqueLayoutDisplayGenerator uniqueLayoutDisplayGenerator,
			IMaterials<ISheetMaterial> sheetMaterials)
		{
			_uniqueLayoutDisplayGenerator = uniqueLayoutDisplayGenerator;
			_sheetMaterials = sheetMaterials;
		}

		/// <summary>
		/// Each call creates a new list and new per-sheet view models; nothing is cached between
		/// calls.
		/// </summary>
		public UniqueOptimizedSheetsViewModel Create(IProcessedJobResultsHolder processedJobResultsHolder)
		{
			return new UniqueOptimizedSheetsViewModel(processedJobResultsHolder,
				_uniqueLayoutDisplayGenerator, _sheetMaterials);
		}
	}

	/// <summary>
	/// Wraps one unique sheet with the services needed for its display; it keeps references only
	/// and computes its display values on demand.
	/// </summary>
	public class UniqueOptimizedSheetViewModel : ViewModelBase
	{
		private readonly IMaterials<ISheetMaterial> _sheetMaterials;
		private readonly IOptimizerResultsForMaterial _optimizerResultsForMaterial;
		private readonly UniqueLayoutDisplayGenerator _uniqueLayoutDisplayGenerator;
		/// <summary>
		/// The full set of unique sheets is kept because the display name is generated against it,
		/// not from this sheet alone.
		/// </summary>
		private readonly IUniqueOptimizedSheets _allUniqueOptimizedSheets;
		private readonly IUniqueOptimizedSheet _uniqueOptimizedSheet;

		public UniqueOptimizedSheetViewModel(UniqueLayoutDisplayGenerator uniqueLayoutDisplayGenerator,
			IUniqueOptimizedSheet uniqueOptimizedSheet, IMaterials<ISheetMaterial> sheetMaterials,
			IOptimizerResultsForMaterial optimizerResultsForMaterial, IUniqueOptimizedSheets allUniqueOptimizedSheets)
		{
			_uniqueLayoutDisplayGenerator = uniqueLayoutDisplayGenerator;
			_uniqueOptimizedSheet = uniqueOptimizedSheet;
			_sheetMaterials = sheetMaterials;
			_optimizerResultsForMaterial = optimizerResultsForMaterial;
			_allUniqueOptimizedSheets = allUniqueOptimizedSheets;
		}

		public IUniqueOptimizedSheet UniqueOptimizedSheet
		{
			get
			{
				return _uniqueOptimizedSheet;
			}
		}

		/// <summary>
		/// The generator recomputes the name on each read from this sheet together with all unique
		/// sheets; the value is not cached.
		/// </summary>
		public string DisplayName
		{
			get
			{
				return _uniqueLayoutDisplayGenerator.Generate(_allUniqueOptimizedSheets, _uniqueOptimizedSheet);
			}
		}

		/// <summary>
		/// Looked up by UID in the material collection on each read, so it returns the collection's
		/// material object rather than the sheet's own Material reference.
		/// </summary>
		public ISheetMaterial Material
		{
			get
			{
				return _sheetMaterials.GetMaterialByUID(_uniqueOptimizedSheet.Material.MaterialUid);
			}
		}

		/// <summary>
		/// The per-material optimization matched by UID when the list was built.
		/// </summary>
		public IOptimizerResultsForMaterial OptimizerResultsForMaterial
		{
			get
			{
				return _optimizerResultsForMaterial;
			}
		}
	}
}
