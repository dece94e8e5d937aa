namespace LorlaLia.OptimizationRender
{
    using LorlaLia.OptimizationRender.Interfaces;

    /// <inheritdoc />
    public class OptimizationRenderSettings : IOptimizationRenderSettings
    {
        public OptimizationRenderSettings()
        {
            // Starts at the origin so an unset offset does not move the drawing.
            this.Offset = new RenderPoint(0, 0);
            // Default gap of 3 between the sheet and its top dimension; Scale and
            // LineThicknessScale are left at 0 and must be set before drawing.
            this.SheetTopDinemsionOffset = 3;
        }

        /// <summary>
        /// the offset of the render
        /// </summary>
        public IRenderPoint Offset { get; set; }

        /// <summary>
        /// should we invert the y coords?
        /// </summary>
        public bool InvertY { get; set; }

        /// <summary>
        /// the scale when drawing settings
        /// </summary>
        public double Scale { get; set; }

        /// <summary>
        /// the scale for the line thickness
        /// </summary>
        public double LineThicknessScale { get; set; }

        /// <summary>
        /// the height of the containter
        /// </summary>
        public double ContainerHeight { get; set; }

        public double SheetTopDinemsionOffset { get; set; }

        public double SheetWidth { get; set; }

        public double SheetHeight { get; set; }

        public RenderOrientation Orientation { get; set; }

        public RenderLinePlacement LinePlacement { get; set; }

        public bool PerpendicularEdging { get; set; }
    }
}
