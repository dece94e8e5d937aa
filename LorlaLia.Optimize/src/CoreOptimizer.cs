/*
 * Runs the 2D cutting engine for one material at a time and turns its output into optimized
 * sheets. RunOptimizerForMaterial filters the pieces and loads settings, sheet sizes and pieces
 * into the engine through the setup services, then starts a guillotine or multi-stage run. The
 * engine's OnFinish event calls _startOptimizationInternal, which builds one sheet per used
 * repository sheet with its cuts, pieces and waste, and records whether every requested piece was
 * placed. A flag checked under a static lock stops a second run from starting while one is active,
 * and the handler is attached only for the duration of the start call.
 */
using System.Linq;
using LorlaLia.Handlers;
using LorlaLia.Optimize.Interfaces;
using LorlaLia.Settings.Interfaces;
using optimal2dx;

namespace LorlaLia.Optimize
{
    public class CoreOptimizer : ICoreOptimizer
    {
        private const int REMAPPED_PIECE = 0;
        private const int PIECE_WIDTH_GREATER_THAN_SHEET_WIDTH = 0x00010000;
        private const int PIECE_WIDTH_GREATER_THAN_SHEET_LENGTH = 0x00000010;
        private const int REPOSITORY_AND_DEMAND_LIST_EMPTY = 0x00000002;
        private const int PIECE_ATTRIBUTES_DIFFERENCE = 0x00000008;
        private const int PIECE_ORIENTATION_NOT_VALID = 0x00000004;
        private const int RETURN_BITMAP = 0x00000001;
        private const int EXCEED_REPOSITORY = 0x00080000;
        /// <summary>
        /// Combines the seven nonzero flags above: 0x00080000 | 0x00010000 | 0x10 | 0x8 | 0x4 | 0x2
        /// | 0x1 gives 0x0009001F.
        /// </summary>
        private const int RESULT_MASK = 0x0009001F;
        
        /// <summary>
        /// Static, so every instance shares one engine, and each constructor call replaces it with
        /// the wrapper's instance.
        /// </summary>
        private static Optimization2DX _optimizer2DX;
        private IOptimizationInputPieces _demandList;
        private ISheetSizes _sheetSizes;
        /// <summary>
        /// Set under Locker when a run starts, and cleared either by the early return or at the end
        /// of the OnFinish handler.
        /// </summary>
        private bool _is_optimization_running;
        private readonly IRawOptimizerSheetService _optimizationSheetService;
        private readonly IRawOptimizerCutService _optimizationCutService;
        private readonly IRawOptimizerWastePiecesService _optimizationWastePiecesService;
        private readonly IOptimal2DxSettings _optimal2DxSettings;
        private readonly ICoreOptimizerSettingsSetup _coreOptimizerSettingsSetup;
        private readonly IOptimizationForMaterialsResultsFactory _optimizationForMaterialsResultsFactory;
        private readonly ICoreOptimizerRepositorySheetsSetup _coreOptimizerRepositorySheetsSetup;
        private readonly ICoreOptimizerInputPiecesSetup _coreOptimizerInputPiecesSetup;
        private readonly ICoreOptimizerPieceFactory _optimizationPieceFactory;
        private readonly IOptimizedSheets _optimizedSheets;
        private readonly ISettingsOptimizer _optimizerSettings;
        private readonly IInputItemPanelSettings _inputItmPanelSettings;
        private readonly ISettingsLocalization _localization;
        private bool _isGrainPositionSymmetrical;
        private bool _isSameOrientationOnlyPossible;
        private double _sheetTrim;
        private bool _isAllPiecesPartOfOptimization;
        private string _optimalFunctionality;
        /// <summary>
        /// Sum of Quantity over every piece passed in, including pieces dropped for non-positive
        /// dimensions; it is compared with the engine's placed count to decide whether all pieces
        /// were placed.
        /// </summary>
        private int _numberOfRawPiecesInDemand;
        private IExceptionHandler _exceptioHandler;
        
        public CoreOptimizer(ICoreOptimizerRepositorySheetsSetup coreOptimizerRepositorySheetsSetup,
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
                            IInputItemPanelSettings inputItemPanelSettings,
                            ISettingsLocalization settingsLocalization,
                            IExceptionHandler exceptionHandler)
        {
            _localization = settingsLocalization;
            _exceptioHandler = exceptionHandler;
            _inputItmPanelSettings = inputItemPanelSettings;
            _optimizer2DX = optimization2DxWrapper.Optimization2Dx;
            _optimizationWastePiecesService = rawOptimizerWastePiecesService;
            _optimal2DxSettings = optimal2DxSettings;
            _coreOptimizerSettingsSetup = coreOptimizerSettingsSetup;
            _optimizationForMaterialsResultsFactory = optimizationForMaterialsResultsFactory;
            _coreOptimizerRepositorySheetsSetup = coreOptimizerRepositorySheetsSetup;
            _coreOptimizerInputPiecesSetup = coreOptimizerInputPiecesSetup;
            _optimizationPieceFactory = coreOptimizerPieceFactory;
            _optimizationSheetService = rawOptimizerSheetService;
            _optimizationCutService = rawOptimizerCutService;
            _optimizerSettings = settingsOptimizer;
            _optimizedSheets = optimizedSheetsFactory.Create();
        }

        /// <summary>
        /// Loads the settings, the sheets and the pieces of one material into the engine, lays the
        /// pieces out with the method the settings choose and returns the sheets used. A run with
        /// no sheets or no pieces returns no sheets.
        /// </summary>
        public IOptimizationForMaterialsResults RunOptimizerForMaterial(IOptimizationInputPieces piecesToOptimize, ISheetSizes availableSizes, IOptimizedSheetMaterial optimizedSheetMaterial)
        {
            // The check and the set happen under one lock, so two callers cannot both see the flag
            // clear; a call made while a run is active throws.
            lock (Locker)
            {
                if (_is_optimization_running)
                {
                    throw new DoubleOptimizationCallException();
                }
                _is_optimization_running = true;
            }

            _demandList = piecesToOptimize;
            _sheetSizes = availableSizes;
            // These values are copied into fields because the OnFinish handler takes no arguments
            // and passes them to every sheet it creates.
            _isGrainPositionSymmetrical = optimizedSheetMaterial.HasGrain;
            _optimalFunctionality = optimizedSheetMaterial.MaterialUid;
            _isSameOrientationOnlyPossible = optimizedSheetMaterial.OverrideBladeThickness;
            _sheetTrim = optimizedSheetMaterial.BladeThickness;

            // Order matters: settings are refreshed before the engine is configured from them, and
            // _processPieces filters the demand list before it is loaded, so the engine receives
            // only pieces with positive length and width.
            _optimal2DxSettings.Update(_optimizerSettings);
            _coreOptimizerSettingsSetup.From(_optimal2DxSettings, optimizedSheetMaterial);
            _coreOptimizerRepositorySheetsSetup.From(_sheetSizes);
            _processPieces();
            _coreOptimizerInputPiecesSetup.From(_demandList, _isGrainPositionSymmetrical);

            // Reads the counts now loaded into the engine, so it must follow the setup calls
            // above.
            if (!_isPossibleToOptimize())
            {
                lock (Locker)
                {
                    _is_optimization_running = false;
                }
                // Nothing is placed, so every piece is placed only when none was asked for.
                return _optimizationForMaterialsResultsFactory.Create(_optimizedSheets, _numberOfRawPiecesInDemand == 0);
            }

            // The engine reports the end of its run through OnFinish, which reads the results.
            _optimizer2DX.OnFinish += _startOptimizationInternal;
            try
            {
                // Type 0 selects the guillotine run, and 1 or 2 the multi-stage run; any other
                // value throws, and the finally block still detaches the handler.
                switch (_optimal2DxSettings.OptimizationType)
                {
                    case 0:
                        _optimizer2DX.StartGuillotine();
                        break;
                    case 1:
                    case 2:
                        _optimizer2DX.StartMultiStages();
                        break;
                    default:
                        throw new OptimizertionTypeNotRecognizedException();
                }
            }
            finally
            {
                // Detaching stops a later run from adding this handler a second time and having it
                // fire twice.
                _optimizer2DX.OnFinish -= _startOptimizationInternal;
            }

            // Both values passed here are updated only by the OnFinish handler and
            // _processOptimized.
            return _optimizationForMaterialsResultsFactory.Create(_optimizedSheets, _isAllPiecesPartOfOptimization);
        }

        /// <summary>
        /// Static, so every instance locks on the same object.
        /// </summary>
        private static readonly object Locker = new object();
        
        private void _processPieces()
        {
            //remove pieces with length or width smaller or equal to zero from the demand list
            var validList = new OptimizationInputPieces(_localization, _inputItmPanelSettings);
            foreach (var piece in _demandList)
            {
                // Pieces with zero or negative length or width are left out of the engine input,
                // but their quantity is still counted. Example: quantities 3 (valid) and 2 (zero
                // width) give a count of 5 while the engine gets only the 3, so the run cannot
                // report all pieces placed.
                if (piece.Length > 0 && piece.Width > 0) validList.Add(piece);
                _numberOfRawPiecesInDemand += piece.Quantity;
            }
            _demandList = validList; 
        }

        private void _startOptimizationInternal()
        {
            lock (Locker)
            {
                // The handler is meant to fire only during a run; an OnFinish raised when no run
                // is active throws.
                if (!_is_optimization_running)
                {
                    throw new DoubleOptimizationCallException();
                }
            }

            // One result sheet is built for each repository sheet the engine used, with indexes
            // counted from 0.
            int optimalResultTotalPieces = _optimizer2DX.TotalNumberOfUtilizedRepositoryPieces;
            for (int resultIndex = 0; resultIndex < optimalResultTotalPieces; resultIndex++) //number of sheets
            {
                // new sheet is used for the optimized result                
                var optimizedSheet = _optimizationPieceFactory.CreateOptimizedSheet(
                                resultIndex, _isGrainPositionSymmetrical, _sheetSizes, _optimalFunctionality,
                                _isSameOrientationOnlyPossible, _sheetTrim);

                // Cuts, pieces and waste are read from the engine for the same resultIndex and
                // attached to the sheet before the sheet is added to the collection.
                _optimizationCutService.CreateCutsForNewSheet(resultIndex, optimizedSheet);
                
                //result pieces for a new sheet
                var result = _optimizationSheetService.CreatePiecesForNewSheet(
                                resultIndex, optimizedSheet, _demandList, 1);

                _optimizationWastePiecesService.CreateWastePiecesForNewSheet(resultIndex, optimizedSheet);
                
                _optimizedSheets.Add(optimizedSheet);
            }
            // Sets the all-placed flag from the engine's totals before the run is marked finished.
            _processOptimized();
            lock (Locker)
            {
                _is_optimization_running = false;    
            }
        }
        
        private void _processOptimized()
        {
            // True only when the engine's placed demand count equals the total requested quantity,
            // so any dropped or unplaced piece makes it false.
            _isAllPiecesPartOfOptimization = (_optimizer2DX.TotalNumberOfUtilizedDemandPieces == _numberOfRawPiecesInDemand);
        }

        private static void _setupRandomNumberGeneration()
        {
            FloatingPointControl.ControlFp(RESULT_MASK, 0x000FFFFF);
        }

        /// <summary>
        /// Static because it only reads the shared engine; it needs at least one repository sheet
        /// and one demand piece already loaded.
        /// </summary>
        private static bool _isPossibleToOptimize()
        {
            //to the optimization, we need at least one sheet and one demand piece...
            if (_optimizer2DX.NumberOfRepositoryPieces <= 0) return false;
            if (_optimizer2DX.NumberOfDemandPieces <= 0) return false;
            return true;
        }
    }
}
