/*
 * Builds an optimization render for a given renderer and measurement-to-text converter. It hands
 * each one four collaborators that the factory received once through its constructor: the sheet
 * panels factory, the rect factory, the label text determiner and the environment. Each Create
 * call therefore gives a new OptimizationRender in which the renderer and converter vary per call,
 * while these four instances are shared by every render the factory makes.
 */
namespace LorlaLia.OptimizationRender
{
    using Interfaces;

    using LorlaLia.Infrastructure.Interfaces;
    using LorlaLia.Measurements.Interfaces;

    /// <summary/>
    public class OptimizationRenderFactory
    {
        private readonly SheetPanelsFactory sheetPanelsFactory;

        private readonly RenderRectFactory renderRectFactory;

        private readonly PanelLabelTextDeterminer panelLabelTextDeterminer;

        private readonly ILorlaLiaEnvironment lorlaLiaEnvironment;

        public OptimizationRenderFactory(
            SheetPanelsFactory sheetPanelsFactory,
            RenderRectFactory renderRectFactory,
            PanelLabelTextDeterminer panelLabelTextDeterminer,
            ILorlaLiaEnvironment lorlaLiaEnvironment)
        {
            this.lorlaLiaEnvironment = lorlaLiaEnvironment;
            this.sheetPanelsFactory = sheetPanelsFactory;
            this.renderRectFactory = renderRectFactory;
            this.panelLabelTextDeterminer = panelLabelTextDeterminer;
        }

        /// <summary>
        /// createst an <see cref="IOptimizationRender"/> instance
        /// </summary>
        /// <param name="renderer">
        /// the <see cref="IBaseRenderer"/>
        /// </param>
        /// <param name="convertMeasurementToText">
        /// the logic for converting measurements to readable text
        /// </param>
        /// <returns>
        /// the <see cref="IOptimizationRender"/>
        /// </returns>
        public IOptimizationRender Create(IBaseRenderer renderer, IConvertMeasurementToText convertMeasurementToText)
        {
            // Nothing is cached, so two calls with the same renderer and converter still return
            // two separate render objects.
            var result = new OptimizationRender(renderer, convertMeasurementToText, this.sheetPanelsFactory, this.renderRectFactory, this.panelLabelTextDeterminer, this.lorlaLiaEnvironment);

            return result;
        }
    }
}
