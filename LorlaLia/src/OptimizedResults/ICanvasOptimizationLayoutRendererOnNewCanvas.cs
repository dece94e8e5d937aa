/*
 * Contract that returns a WPF Canvas holding the layout of one unique optimized sheet.
 */
using LorlaLia.Optimize.Interfaces;
using System.Windows.Controls;

namespace LorlaLia.OptimizedResults
{
    public interface ICanvasOptimizationLayoutRendererOnNewCanvas
    {
		Canvas Create( IUniqueOptimizedSheet uniqueOptimizedSheet );
	}
}
