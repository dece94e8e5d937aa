/*
 * Computes usage figures for one optimized sheet from live references to its size, placed panels
 * and cuts. Every property is calculated on each read, so the figures follow panels or cuts added
 * after construction.
 */
namespace LorlaLia.Domain.Optimizer
{
using System.Linq;
using LorlaLia.Optimize;
using LorlaLia.Optimize.Interfaces;

public class OptimizedSheetUsageStatistics : IUsageStatistics
{
    private readonly ISheetSize m_optimizedSize;
    private readonly global::Optimize.Interfaces.IOptimizedPanels m_optimizedPanels;
    private readonly ICuts m_cuts;

    public OptimizedSheetUsageStatistics(ISheetSize optimizedSize, global::Optimize.Interfaces.IOptimizedPanels optimizedPanels , ICuts cuts)
    {
        m_optimizedSize = optimizedSize;
        m_optimizedPanels = optimizedPanels;
        m_cuts = cuts;
    }

    public double SheetAreaUnused
    {
        get
        {
            // Unused area is the sheet area minus the summed panel areas; for example, a sheet
            // area of 100 with panels of 30 and 20 gives 50.
            return m_optimizedSize.Area - SheetAreaUsed;
        }
    }

    public double SheetWastagePercentage
    {
        get
        {
            // Wastage is delegated to the shared helper with the total sheet area and the area
            // covered by panels.
            return OptimizeStaticMethods.CalculateWastage(SheetAreaTotal, SheetAreaUsed);
        }
    }

    public double CutLength
    {
        get
        {
            return m_cuts.TotalLength;
        }
    }

    public double CutCount
    {
        get
        {
            // Counts cuts by enumerating them on each read and returns the count as a double.
            return m_cuts.Count();
        }
    }

    public int SheetsTotal
    {
        get
        {
            // Fixed at 1 because each instance describes exactly one sheet.
            return 1;
        }
    }

    public int NumberOfPlacedPieces
    {
        get
        {
            return m_optimizedPanels.Count();
        }
    }

    public double SheetAreaTotal
    {
        get
        {
            return m_optimizedSize.Area;
        }
    }

    public double SheetAreaUsed
    {
        get
        {
            // Used area is the sum of each placed panel's position area, with no allowance for the
            // cuts between panels.
            return m_optimizedPanels.Sum(p => p.Position.Area);
        }
    }
}

}
