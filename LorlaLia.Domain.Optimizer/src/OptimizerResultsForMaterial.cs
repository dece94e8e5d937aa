/*
 * Holds the outcome of optimizing one material: the sheets as produced, the same sheets grouped
 * into unique layouts, and usage figures over those layouts. Placed pieces, used edging and the
 * occurrence total are all read from the unique-layout collection.
 */
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using LorlaLia.Optimize.Interfaces;
using LorlaLia.Domain.Optimizer.Interfaces;
using LorlaLia.Infrastructure.Interfaces;
using LorlaLia.Settings.Interfaces;
using Optimize.Interfaces;

namespace LorlaLia.Domain.Optimizer
  {
    public class OptimizerResultsForMaterial : IOptimizerResultsForMaterial
      {
        private readonly IUniqueOptimizedSheets _uniqueOptimizedSheets;
        private readonly IUsageStatistics _usageStatistics;
        private readonly IOptimizedSheets _optimizedSheets;
        private readonly ILorlaLiaEnvironment _lorlaLiaEnvironment;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private bool _allPiecesWerePlanced;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private string _materialUid;

        public OptimizerResultsForMaterial(IOptimizedSheetMaterial optimizedSheetMaterial, IOptimizedSheets optimizedSheetsForMaterial, IUniqueOptimizedSheetsFactory uniqueOptimizedSheetsFactory, bool allPiecesWerePlaced, ISettingsOptimizer settingsOptimizer, ILorlaLiaEnvironment lorlaLiaEnvironment)
          {
            _lorlaLiaEnvironment = lorlaLiaEnvironment;
            // Created empty and handed to the usage statistics before the loop below fills it, so
            // the statistics and this object share one collection instance.
            _uniqueOptimizedSheets = uniqueOptimizedSheetsFactory.Create();
            _usageStatistics = new OptimizerResultsUsageStatisticsForMaterial(_uniqueOptimizedSheets, settingsOptimizer, optimizedSheetMaterial, _lorlaLiaEnvironment);
            _optimizedSheets = optimizedSheetsForMaterial;
            AllPiecesWerePlanced = allPiecesWerePlaced;
            MaterialUid = optimizedSheetMaterial.MaterialUid;
            // Every produced sheet is added; grouping identical layouts is left to the
            // collection's Add.
            foreach (var sheet in optimizedSheetsForMaterial)
              {
                _uniqueOptimizedSheets.Add(sheet);
              }
          }

        public IOptimizedSheets OptimizedSheets => _optimizedSheets;

        public IUniqueOptimizedSheets OptimizedUniqueLayouts => _uniqueOptimizedSheets;

        public IOptimizedPanels PlacedPieces => _uniqueOptimizedSheets.PlacedPanels;

        public IEnumerable<string> UsedEdging => _uniqueOptimizedSheets.UsedEdging;

        public bool AllPiecesWerePlanced { get => _allPiecesWerePlanced; private set => _allPiecesWerePlanced = value; }

        public IUsageStatistics UsageStatistics => _usageStatistics;

        public string MaterialUid { get => _materialUid; private set => _materialUid = value; }

        /// <summary>
        /// Sums each unique layout's occurrence count; for example, layouts occurring 3 and 2 times
        /// give 5.
        /// </summary>
        public int Occurances => _uniqueOptimizedSheets.Sum(x => x.Occurances);
      }
  }
