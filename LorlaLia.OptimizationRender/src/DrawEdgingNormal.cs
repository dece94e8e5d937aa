/*
 * Draws a panel's edging as up to four dashed lines, one per edge, each using the dash pattern
 * registered for that edge's edging material UID. The two length edges are drawn as lines of
 * constant X at the panel's left and right, and the two width edges as lines of constant Y at its
 * top and bottom. The first edge of each pair is shifted by +EdgingOffset and the second by
 * -EdgingOffset, which moves both toward the panel's interior when Left < Right and Top < Bottom.
 * An edge with an empty UID or no matching pattern is skipped.
 */
using System.Linq;
using LorlaLia.Infrastructure.OptimizationRenderSettings.Interfaces;
using LorlaLia.Optimize.Interfaces;
using LorlaLia.OptimizationRender.Interfaces;

namespace LorlaLia.OptimizationRender
{
    public class DrawEdgingNormal : IDrawEdging
    {
        private readonly IBaseRenderer _renderer;

        public DrawEdgingNormal(IBaseRenderer renderer)
        {
            _renderer = renderer;
        }

        public void DrawEdging(IOptimizedPanel panel, IEdgingRenderSettings edgingRenderSettings)
        {
            DrawEdge1Length(panel, edgingRenderSettings.EdgingRenderLine, edgingRenderSettings.EdgingOffset, edgingRenderSettings.EdgingDashPatterns);
            DrawEdge2Length(panel, edgingRenderSettings.EdgingRenderLine, edgingRenderSettings.EdgingOffset, edgingRenderSettings.EdgingDashPatterns);
            DrawEdge1Width(panel, edgingRenderSettings.EdgingRenderLine, edgingRenderSettings.EdgingOffset, edgingRenderSettings.EdgingDashPatterns);
            DrawEdge2Width(panel, edgingRenderSettings.EdgingRenderLine, edgingRenderSettings.EdgingOffset, edgingRenderSettings.EdgingDashPatterns);
        }

        private static double GetPanelTop(IOptimizedPanel panel)
        {
            return panel.Position.Top;
        }
        private static double GetPanelRight(IOptimizedPanel panel)
        {
            return panel.Position.Right;
        }
        private static double GetPanelBottom(IOptimizedPanel panel)
        {
            return panel.Position.Bottom;
        }
        private static double GetPanelLeft(IOptimizedPanel panel)
        {
            return panel.Position.Left;
        }

        /// <summary>
        /// Offsets the line by half its scaled thickness along Y. For example, thickness 2 with a
        /// LineThicknessScale of 1.5 gives (0, 1.5). Used for the constant-Y edges.
        /// </summary>
        private RenderPoint GetRenderPointHorizontalInsertPoint(IRenderLine renderLine)
        {
            return new RenderPoint(0, renderLine.LineThickness * 0.5 * _renderer.OptimizationRenderSettings.LineThicknessScale);
        }

        /// <summary>
        /// Applies the same half scaled thickness along X, for the constant-X edges.
        /// </summary>
        private RenderPoint GetRenderPointVerticalInsertPoint(IRenderLine renderLine)
        {
            return new RenderPoint(renderLine.LineThickness * 0.5 * _renderer.OptimizationRenderSettings.LineThicknessScale, 0);
        }

        private void DrawMaterial(RenderingPoints point, IRenderPoint insertPoint, IRenderLine renderLine,string edgingMaterialUid,IEdgingDashPatterns edgingDashPatterns)
        {
            // An empty UID means that edge has no edging material.
            if (edgingMaterialUid == string.Empty) return;
            // The UID must be a key in the pattern map; otherwise nothing is drawn, which also
            // keeps the indexer below from being asked for a missing key.
            if (edgingDashPatterns.Keys.All(key => key != edgingMaterialUid)) return;
            _renderer.DrawDashLine(point.Start, point.End, insertPoint, renderLine, edgingDashPatterns[edgingMaterialUid].Dashes, RenderLinePlacement.Middle, false);
        }

        /// <summary>
        /// Shifts both ends along X only. For example, a line at x = 100 with move -5 ends up at x
        /// = 95.
        /// </summary>
        private RenderingPoints GetHorizontalPoints(RenderingPoints point, double move)
        {
            var newStart = new RenderPoint(point.Start.X + move, point.Start.Y);
            var newEnd = new RenderPoint(point.End.X + move, point.End.Y);
            return new RenderingPoints(newStart, newEnd);
        }

        private void DrawHorizontalEdgeMaterial(double x, IOptimizedPanel panel, IRenderLine renderLine, double move, IEdgingDashPatterns edgingDashPatterns ,string edgingMaterialUid)
        {
            var horizontalInsertPoint = GetRenderPointVerticalInsertPoint(renderLine);
            // Runs from the panel's top to its bottom at the given x.
            var horizontalPoints = new RenderingPoints(new RenderPoint(x, GetPanelTop(panel)), new RenderPoint(x, GetPanelBottom(panel)));
            var moved = GetHorizontalPoints(horizontalPoints, move);
            DrawMaterial(moved, horizontalInsertPoint, renderLine,edgingMaterialUid,edgingDashPatterns);
        }

        private void DrawVerticalEdge(double y, IOptimizedPosition position, IRenderLine renderLine, double move, IEdgingDashPatterns edgingDashPatterns, string edgingMaterialUid)
        {
            // Start and end span the panel's left to right at y + move; the offset is applied here
            // directly rather than through GetHorizontalPoints.
            IRenderPoint verticalInsertPoint = new RenderPoint(position.Left, y + move);
            IRenderPoint thisVerticalEnd = new RenderPoint(position.Right, y + move);
            var horizontalInsertPoint = GetRenderPointHorizontalInsertPoint(renderLine);
            var points = new RenderingPoints(verticalInsertPoint, thisVerticalEnd);
            DrawMaterial(points, horizontalInsertPoint, renderLine,edgingMaterialUid,edgingDashPatterns);
        }

        private void DrawEdge1Width(IOptimizedPanel panel, IRenderLine renderLine, double move, IEdgingDashPatterns edgingDashPatterns)
        {
            DrawVerticalEdge(GetPanelTop(panel), panel.Position, renderLine, move, edgingDashPatterns, panel.Edging.Width1MaterialUID);
        }

        private void DrawEdge2Width(IOptimizedPanel panel, IRenderLine renderLine, double move, IEdgingDashPatterns edgingDashPatterns)
        {
            // Negated so the bottom edge shifts the opposite way to the top edge.
            DrawVerticalEdge(GetPanelBottom(panel), panel.Position, renderLine, move*-1, edgingDashPatterns, panel.Edging.Width2MaterialUID);
        }

        private void DrawEdge1Length(IOptimizedPanel panel, IRenderLine renderLine, double move, IEdgingDashPatterns edgingDashPatterns)
        {
            DrawHorizontalEdgeMaterial(GetPanelLeft(panel), panel, renderLine, move,edgingDashPatterns, panel.Edging.Length1MaterialUID);
        }

        private void DrawEdge2Length(IOptimizedPanel panel, IRenderLine renderLine, double move, IEdgingDashPatterns edgingDashPatterns)
        {
            // Negated for the same reason as the bottom width edge.
            DrawHorizontalEdgeMaterial(GetPanelRight(panel), panel, renderLine, move*-1, edgingDashPatterns, panel.Edging.Length2MaterialUID);
        }
    }
}
