namespace LorlaLia.OptimizationRender
{
    using LorlaLia.OptimizationRender.Interfaces;
    using LorlaLia.Settings.Interfaces;

    /// <summary>
    /// Keeps the program's one set of render settings in step with the layout being drawn. Update
    /// sets the scale, the sheet size and the view (orientation, a rotation that turns it the other
    /// way, and a flip that mirrors the drawing top to bottom); the drawing sits at the offset of
    /// the render offset settings. Copy hands out a separate copy, for renderers that change the
    /// settings they are given.
    /// </summary>
    public class OptimizationRenderSettingsFactory
    {
        private readonly IOptimizationRenderSettings _optimizationRenderSettings;
        private readonly ISettingsOptimizationRenderOffset _settingsOptimizationRenderOffset;

        public OptimizationRenderSettingsFactory(IOptimizationRenderSettings optimizationRenderSettings,
            ISettingsOptimizationRenderOffset settingsOptimizationRenderOffset)
        {
            _optimizationRenderSettings = optimizationRenderSettings;
            _settingsOptimizationRenderOffset = settingsOptimizationRenderOffset;
        }

        public void Update(int scale, double sheetHeight, double sheetWidth, RenderOrientation orientation, bool invertY,
            bool flipped = false, bool rotated = false)
        {
            var settings = _optimizationRenderSettings;
            settings.Scale = scale;
            settings.SheetHeight = sheetHeight;
            settings.SheetWidth = sheetWidth;
            settings.Orientation = rotated
                ? (orientation == RenderOrientation.Vertical ? RenderOrientation.Horizontal : RenderOrientation.Vertical)
                : orientation;
            settings.Offset = new RenderPoint(_settingsOptimizationRenderOffset.XPosition, _settingsOptimizationRenderOffset.YPosition);
            settings.InvertY = invertY != flipped;
            // The flip mirrors within the drawn sheet: its extent downwards (the sheet width once
            // turned horizontal) plus the offset above and below it.
            var drawnHeight = settings.Orientation == RenderOrientation.Horizontal ? sheetWidth : sheetHeight;
            settings.ContainerHeight = drawnHeight * scale + 2 * settings.Offset.Y;
        }

        public IOptimizationRenderSettings Copy()
        {
            var settings = _optimizationRenderSettings;
            return new OptimizationRenderSettings
            {
                Offset = new RenderPoint(settings.Offset.X, settings.Offset.Y),
                InvertY = settings.InvertY,
                Scale = settings.Scale,
                LineThicknessScale = settings.LineThicknessScale,
                ContainerHeight = settings.ContainerHeight,
                SheetTopDinemsionOffset = settings.SheetTopDinemsionOffset,
                SheetWidth = settings.SheetWidth,
                SheetHeight = settings.SheetHeight,
                Orientation = settings.Orientation,
                LinePlacement = settings.LinePlacement,
                PerpendicularEdging = settings.PerpendicularEdging
            };
        }
    }
}
