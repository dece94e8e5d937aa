/*
 * Mutable transform and layout settings shared by renderers: orientation, line placement,
 * translation offset, Y inversion and scale, plus container and sheet dimensions. Every value can
 * be set except LineThicknessScale and SheetTopDinemsionOffset, which are read-only here. Because
 * these settings can be changed, a change made through one reference is seen by every renderer
 * holding the same instance.
 */
namespace LorlaLia.OptimizationRender.Interfaces
{
    /// <summary>
    /// Renders settings for an optimization.
    /// </summary>
    public interface IOptimizationRenderSettings
    {
        /// <summary>
        /// Use orientation (Vertical and Horizontal) to draw.
        /// </summary>
        RenderOrientation Orientation { get; set; }
        
        /// <summary>
        /// Use placement (Outside, Middle, Inside) to draw.
        /// </summary>
        RenderLinePlacement LinePlacement { get; set; }

        /// <summary>
        /// This switch is read and written like the others, and what it does is left to the
        /// renderer that reads it.
        /// </summary>
        bool PerpendicularEdging { get; set; }

        /// <summary>
        /// Use offset to translate the points.
        /// </summary>
        IRenderPoint Offset { get; set; }

        /// <summary>
        /// Use y-negation of the points.
        /// </summary>
        bool InvertY { get; set; }
        
        /// <summary>
        /// Use a scaling factor.
        /// </summary>
        double Scale { get; set; }
        
        double LineThicknessScale { get; }
        
        double ContainerHeight { get; set; }

        double SheetTopDinemsionOffset { get; }

        double SheetWidth { get; set; }
        double SheetHeight { get; set; }
    }
}
