/*
 * Represents a single optimized sheet, created empty from a sheet size and a material. The
 * constructor creates empty cut and panel collections. It also creates a usage statistics object
 * that holds references to that same size, panel collection and cut collection, so its figures
 * follow whatever the collections contain when they are read.
 */
namespace LorlaLia.Domain.Optimizer
{
using System.Collections.Generic;
using LorlaLia.Optimize.Interfaces;
using global::Optimize.Interfaces;

public class OptimizedSheet : IOptimizedSheet
{
    private readonly UsedEdgingUidGenerator m_usedEdgingUidGenerator;

    public OptimizedSheet(ISheetSize sheetSize, UsedEdgingUidGenerator usedEdgingUidGenerator, IOptimizedPositionFactory optimizedPositionFactory, Materials.Interfaces.ISheetMaterial material)
    {
        m_usedEdgingUidGenerator = usedEdgingUidGenerator;
        Cuts = new Optimize.Cuts();
        Trim = sheetSize.Trim;
        Size = sheetSize;
        // The sheet's own position is anchored at the origin and covers the full width and length
        // of the size.
        Position = optimizedPositionFactory.Create(0, 0, sheetSize.Width, sheetSize.Length);
        Material = new OptimizedSheetMaterial(material);
        Panels = new Optimize.OptimizedPanels();
        // Must come after Panels and Cuts are assigned, because the statistics keep these exact
        // instances.
        UsageStatistics = new OptimizedSheetUsageStatistics(Size, Panels, Cuts);
    }

    public IOptimizedSheetMaterial Material { get; private set; }
    public IOptimizedPanels Panels { get; private set; }
    public ICuts Cuts { get; private set; }
    public ISheetSize Size { get; private set; }
    public IOptimizedPosition Position { get; private set; }

    public IEnumerable<string> UsedEdging
    {
        get
        {
            // Recomputed on every read from the current panels, so the result follows panels
            // placed after construction.
            return m_usedEdgingUidGenerator.GenerateUsedEdgings(Panels);
        }
    }

    public ITrim Trim { get; private set; }

    public IUsageStatistics UsageStatistics { get; private set; }
}
}
