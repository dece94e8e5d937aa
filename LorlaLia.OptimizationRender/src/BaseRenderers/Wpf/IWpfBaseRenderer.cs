namespace LorlaLia.OptimizationRender.BaseRenderers.Wpf
{
    /// <summary>
    /// Marks the renderer that draws on a WPF canvas.
    /// </summary>
    public interface IWpfBaseRenderer
    {
    }
}
