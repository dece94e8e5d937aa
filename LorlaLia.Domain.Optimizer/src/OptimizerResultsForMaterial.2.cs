/*
 * Holds the optimizer outcome for a single material: the sheets as produced, a collection of
 * unique layouts built from them, and usage statistics over those layouts. The constructor fills
 * the unique layouts by adding every sheet one at a time. The statistics object is given that same
 * unique layouts instance, so its sums and the PlacedPieces, UsedEdging and Occurances values all
 * read from that collection rather than from the raw sheet list.
 */
using System.Collections.Generic;
using System.Linq;
using LorlaLia.Domain.Optimizer.Interfaces;
using Optimize.Interfaces;
using LorlaLia.Optimize.Interfaces;
using LorlaLia.Settings.Interfaces;

namespace LorlaLia.Domain.Optimizer
{
  public class OptimizerResultsForMaterial : IOptimizerResultsForMaterial
  {

    private readonly IUniqueOptimizedSheets _optimizedUniqueLayouts;
    private readonly IUsageStatistics _usageStatistics;
    private readonly IOptimizedSheets _optimizedSheets;

    public OptimizerResultsForMaterial(
      IOptimizedSheetMaterial optimizedSheetMaterial,
      IOptimizedSheets optimizedSheetsForMaterial,
      IUniqueOptimizedSheetsFactory uniqueOptimizedSheetsFactory,
      bool allPiecesWerePlaced,
      ISettingsOptimizer settingsOptimizer)
    {
      // The statistics object is created before the loop adds sheets, but it sums the layouts on
      // every property read, so it still sees them.
      _optimizedUniqueLayouts = uniqueOptimizedSheetsFactory.Create();
      _usageStatistics = new OptimizerResultsUsageStatisticsForMaterial(_optimizedUniqueLayouts, settingsOptimizer);
      _optimizedSheets = optimizedSheetsForMaterial;

      AllPiecesWerePlanced = allPiecesWerePlaced;
      MaterialUid = optimizedSheetMaterial.MaterialUid;

      foreach (IOptimizedSheet optimizedSheet in optimizedSheetsForMaterial)
      {
        _optimizedUniqueLayouts.Add(optimizedSheet);
      }
    }

    public IOptimizedSheets OptimizedSheets
    {
      get
      {
        return _optimizedSheets;
      }
    }

    public IUniqueOptimizedSheets OptimizedUniqueLayouts
    {
      get
      {
        return _optimizedUniqueLayouts;
      }
    }

    public IOptimizedPanels PlacedPieces
    {
      get
      {
        return _optimizedUniqueLayouts.PlacedPanels;
      }
    }

    public IEnumerable<string> UsedEdging
    {
      get
      {
        return _optimizedUniqueLayouts.UsedEdging;
      }
    }

    public bool AllPiecesWerePlanced
    {
      get;
      private set;
    }

    public IUsageStatistics UsageStatistics
    {
      get
      {
        return _usageStatistics;
      }
    }

    public string MaterialUid
    {
      get;
      private set;
    }

    public int Occurances
    {
      get
      {
        // Recomputed on each read by summing the occurrence count of every unique layout, and zero
        // when there are none.
        return OptimizedUniqueLayouts.Sum(c => c.Occurances);
      }
    }
    

  }
}
