/*
 * Holds every dependency the core optimizer needs and hands them to a new CoreOptimizer each time
 * Create runs. The constructor only stores references. Create passes those same objects, so every
 * optimizer it makes shares one Optimization2DX wrapper, one settings object and the same services
 * rather than copies. Nothing is built or checked until Create runs.
 */
using LorlaLia.Settings.Interfaces;
using LorlaLia.Handlers;
using LorlaLia.Optimize.Interfaces;
using Optimize.Interfaces;

namespace LorlaLia.Optimize
{
	public class CoreOptimizerFactory : ICoreOptimizerFactory
	{
		readonly ICoreOptimizerRepositorySheetsSetup coreOptimizerRepositorySheetsSetup;
		readonly ICoreOptimizerInputPiecesSetup coreOptimizerInputPiecesSetup;
		readonly ICoreOptimizerPieceFactory coreOptimizerPieceFactory;
		readonly IOptimization2DxWrapper optimization2DxWrapper;
		readonly IRawOptimizerSheetService rawOptimizerSheetService;
		readonly IRawOptimizerCutService rawOptimizerCutService;
		readonly IRawOptimizerWastePiecesService rawOptimizerWastePiecesService;
		/// <summary>
		/// Stored from the optimal2DxSettings argument and passed on unchanged as CoreOptimizer's
		/// settings.
		/// </summary>
		readonly IOptimal2DxSettings settings;
		readonly ICoreOptimizerSettingsSetup coreOptimizerSettingsSetup;
		readonly IOptimizedSheetsFactory optimizedSheetsFactory;
		readonly IOptimizationForMaterialsResultsFactory optimizationForMaterialsResultsFactory;
		/// <summary>
		/// Stored from the settingsOptimizer argument, a separate object from settings above;
		/// CoreOptimizer receives both.
		/// </summary>
		readonly ISettingsOptimizer optimizerSettings;
		readonly IExceptionHandler exceptionHandler;
		readonly ISettingsLocalization settingsLocalization;
		readonly IInputItemPanelSettings inputItemPanelSettings;

		/// <summary>
		/// Assigns each argument to its field without null checks, so a null argument is passed
		/// through to CoreOptimizer as it is.
		/// </summary>
		public CoreOptimizerFactory(ICoreOptimizerRepositorySheetsSetup coreOptimizerRepositorySheetsSetup,
			ICoreOptimizerInputPiecesSetup coreOptimizerInputPiecesSetup,
			ICoreOptimizerPieceFactory coreOptimizerPieceFactory,
			IOptimization2DxWrapper optimization2DxWrapper,
			IRawOptimizerSheetService rawOptimizerSheetService,
			IRawOptimizerCutService rawOptimizerCutService,
			IRawOptimizerWastePiecesService rawOptimizerWastePiecesService,
			IOptimal2DxSettings optimal2DxSettings,
			ICoreOptimizerSettingsSetup coreOptimizerSettingsSetup,
			IOptimizedSheetsFactory optimizedSheetsFactory,
			IOptimizationForMaterialsResultsFactory optimizationForMaterialsResultsFactory,
			ISettingsOptimizer settingsOptimizer,
			IExceptionHandler exceptionHandler,
			ISettingsLocalization settingsLocalization,
			IInputItemPanelSettings inputItemPanelSettings)
		{
			this.settingsLocalization = settingsLocalization;
			this.inputItemPanelSettings = inputItemPanelSettings;
			this.exceptionHandler = exceptionHandler;
			this.coreOptimizerRepositorySheetsSetup = coreOptimizerRepositorySheetsSetup;
			this.coreOptimizerInputPiecesSetup = coreOptimizerInputPiecesSetup;
			this.coreOptimizerPieceFactory = coreOptimizerPieceFactory;
			this.optimization2DxWrapper = optimization2DxWrapper;
			this.rawOptimizerSheetService = rawOptimizerSheetService;
			this.rawOptimizerCutService = rawOptimizerCutService;
			this.rawOptimizerWastePiecesService = rawOptimizerWastePiecesService;
			this.settings = optimal2DxSettings;
			this.coreOptimizerSettingsSetup = coreOptimizerSettingsSetup;
			this.optimizedSheetsFactory = optimizedSheetsFactory;
			this.optimizationForMaterialsResultsFactory = optimizationForMaterialsResultsFactory;
			this.optimizerSettings = settingsOptimizer;
		}

		/// <summary>
		/// Returns a new CoreOptimizer on every call. The last three arguments come in a different
		/// order from this constructor's parameters, following CoreOptimizer's own parameter list,
		/// so keep that order when adding a dependency.
		/// </summary>
		public ICoreOptimizer Create()
		{
			return new CoreOptimizer(coreOptimizerRepositorySheetsSetup,
				coreOptimizerInputPiecesSetup,
				coreOptimizerPieceFactory,				
				optimization2DxWrapper,
				rawOptimizerSheetService,
				rawOptimizerCutService,
				rawOptimizerWastePiecesService,				
				settings,
				coreOptimizerSettingsSetup,
				optimizedSheetsFactory,
				optimizationForMaterialsResultsFactory,
				optimizerSettings,
				inputItemPanelSettings,
				settingsLocalization,
				exceptionHandler
			);			
		}
	}
}
