/*
 * Computes usage figures for a single optimized sheet from its size, placed panels and cuts. Each
 * figure is evaluated on every read, so it reflects the current contents of the panels and cuts
 * passed in.
 */
using System.Linq;
using LorlaLia.Optimize;
using LorlaLia.Optimize.Interfaces;
using Optimize.Interfaces;

namespace LorlaLia.Domain.Optimizer
  {
    public class OptimizedSheetUsageStatistics : IUsageStatistics
      {
        private readonly IOptimizedPanels _optimizedPanels;
        private readonly ICuts _cuts;
        private readonly ISheetSize _optimizedSize;

        public OptimizedSheetUsageStatistics(ISheetSize optimizedSize, IOptimizedPanels optimizedPanels, ICuts cuts)
          {
            _optimizedSize = optimizedSize;
            _optimizedPanels = optimizedPanels;
            _cuts = cuts;
          }

        /// <summary>
        /// Sheet area less the summed placed-panel position areas; for example, a 6 m² sheet with
        /// 4.5 m² placed leaves 1.5 m².
        /// </summary>
        public double SheetAreaUnused => _optimizedSize.Area - SheetAreaUsed;

        public double SheetWastagePercentage => OptimizeStaticMethods.CalculateWastage(SheetAreaTotal, SheetAreaUsed);

        public double CutLength => _cuts.TotalLength;

        public double CutCount => _cuts.Count();

        /// <summary>
        /// Always one, since these figures describe exactly one sheet.
        /// </summary>
        public int SheetsTotal => 1;

        public int NumberOfPlacedPieces => _optimizedPanels.Count();

        public double SheetAreaTotal => _optimizedSize.Area;

        public double SheetAreaUsed => _optimizedPanels.Sum(p => p.Position.Area);
      }
  }
