namespace LorlaLia.OptimizationRender.BaseRenderers.Dxf
{
    /// <summary>
    /// DXF layer names the panel renderer leaves out of the drawing.
    /// </summary>
    internal static class Constants
    {
        public const string GrooveCenterline = "GrooveCenterline";
    }
}
