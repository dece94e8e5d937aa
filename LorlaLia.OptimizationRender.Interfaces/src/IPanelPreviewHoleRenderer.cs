/*
 * Builds a WPF Canvas that previews one panel's holes from its width, its height and four hole
 * values given as strings.
 */
using System.Windows.Controls;

namespace LorlaLia.OptimizationRender.Interfaces
{
    public interface IPanelPreviewHoleRenderer
    {
        void Initialize();
        Canvas RenderHoles(double width, double height, string holeLength1, string holeLength2, string holeWidth1, string holeWidth2);
    }
}
