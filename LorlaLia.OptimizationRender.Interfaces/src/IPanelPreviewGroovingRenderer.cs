/*
 * Builds a WPF Canvas that previews one panel's grooves from its width, its height and four groove
 * values given as strings.
 */
using System.Windows.Controls;

namespace LorlaLia.OptimizationRender.Interfaces
{
    public interface IPanelPreviewGroovingRenderer
    {
        void Initialize();
        Canvas RenderGroovingLines(double width, double height, string groovingLength1, string groovingLength2, string groovingWidth1, string groovingWidth2);
    }
}
