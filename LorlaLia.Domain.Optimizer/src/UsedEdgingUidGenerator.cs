/*
 * Collects edge banding UIDs used by the panels on a sheet. For each panel it reads the banding on
 * the top, right, bottom and left sides in that order. It keeps only bandings that have a material
 * UID and records each one against the panel's UID in a new UidPanelsCollector, whose Uids become
 * the result.
 */
namespace LorlaLia.Domain.Optimizer
{
using System.Collections.Generic;
using System.Linq;
using global::Optimize.Interfaces;

public class UsedEdgingUidGenerator
{
    public IEnumerable<string> GenerateUsedEdgings(IOptimizedPanels optimizedPanels)
    {
        // A new collector is made per call, so nothing carries over between sheets or between
        // repeated reads.
        UidPanelsCollector panelCollector = new UidPanelsCollector();
        optimizedPanels.ForEach(item => GenerateUsedEdgings(item, panelCollector));
        return panelCollector.Uids;
    }

    private static void GenerateUsedEdgings(IOptimizedPanel p, UidPanelsCollector panelCollector)
    {
        IEnumerable<string> topUsedEdgings = GenerateUsedEdgingsForSide(p, IEdgeBanding.EdgingSideConst.Top);
        IEnumerable<string> rightUsedEdgings = GenerateUsedEdgingsForSide(p, IEdgeBanding.EdgingSideConst.Right);
        IEnumerable<string> bottomUsedEdgings = GenerateUsedEdgingsForSide(p, IEdgeBanding.EdgingSideConst.Bottom);
        IEnumerable<string> leftUsedEdgings = GenerateUsedEdgingsForSide(p, IEdgeBanding.EdgingSideConst.Left);

        IEnumerable<string> allUsedEdgingUids = topUsedEdgings.Concat(rightUsedEdgings).Concat(bottomUsedEdgings).Concat(leftUsedEdgings);
        // The side sequences are lazy iterators, so the banding lookups for this panel run here as
        // the concatenated sequence is enumerated.
        allUsedEdgingUids.ForEach(item=>panelCollector.AddUidPanel(p.PanelUID, item));
    }

    private static IEnumerable<string> GenerateUsedEdgingsForSide(IOptimizedPanel p, string edge)
    {
        foreach (IEdgeBanding edgeBanding in p.EdgeBandingForPanel(edge))
        {
            // Bandings without a material UID are left out, so a panel with no banded edges adds
            // nothing to the collector.
            if (edgeBanding.HasMaterialUID())
            {
                yield return edgeBanding.UID;
            }
        }
    }
}
}
