/*
 * Builds a placed OptimizedPanel from an input piece, its layout rectangle and its rotation flag.
 * Position, edging, grooving and holes each come from their own factory. All of them get the same
 * rotation flag, so the sides of every part stay in agreement. The panel is also linked to the
 * name of its root parent item in the current job, if one is found.
 */
using LorlaLia.Optimize.Interfaces;
using LorlaLia.Settings.Interfaces;

namespace LorlaLia.Optimize
{
    using System.Globalization;
    using System.Linq;
    using LorlaLia.Measurements.Interfaces;
    using LorlaLia.Domain.Job.Interfaces;
    using LorlaLia.InputItems.Interfaces;
    using LorlaLia.Optimize.Interfaces;
    using LorlaLia.Settings.Interfaces;

    public class OptimizedPanelFactory
    {
        private readonly IOptimizedPanelEdgingFactory optimizedPanelEdgingFactory;
        private readonly IOptimizedPanelGroovingFactory optimizedPanelGroovingFactory;
        private readonly IOptimizedPanelHolesFactory optimizedPanelHolesFactory;
        private readonly IOptimizedPositionFactory optimizedPositionFactory;
        private readonly ISettingsLocalization settings;
        private readonly IConvertMeasurementToText convertMeasurementToText;
        /// <summary>
        /// The job whose item list is searched for each piece's root parent.
        /// </summary>
        private readonly IJob currentJob;

        public OptimizedPanelFactory(
            IOptimizedPanelEdgingFactory optimizedPanelEdgingFactory, 
            IOptimizedPanelGroovingFactory optimizedPanelGroovingFactory,
            IOptimizedPanelHolesFactory optimizedPanelHolesFactory,
            IOptimizedPositionFactory optimizedPositionFactory,
            ISettingsLocalization settings, 
            IConvertMeasurementToText convertMeasurementToText,
            IJob currentJob)
        {
            this.optimizedPanelEdgingFactory = optimizedPanelEdgingFactory;
            this.optimizedPanelGroovingFactory = optimizedPanelGroovingFactory;
            this.optimizedPanelHolesFactory = optimizedPanelHolesFactory;
            this.optimizedPositionFactory = optimizedPositionFactory;
            this.settings = settings;
            this.convertMeasurementToText = convertMeasurementToText;
            this.currentJob = currentJob;
        }

        /// <summary>
        /// The integer bounds are turned into doubles before the position is made. Grooving gets
        /// the input piece's own Width and Length as invariant-culture strings, not the placed
        /// rectangle's size.
        /// </summary>
        public IOptimizedPanel Create(
            IOptimizationInputPiece optimizationInputPiece, 
            int left, 
            int top, 
            int right, 
            int bottom,
            bool rotated,
            string name)
        {
            var position = optimizedPositionFactory.Create(
                left.ConvertToDouble(), 
                top.ConvertToDouble(), 
                right.ConvertToDouble(), 
                bottom.ConvertToDouble());
            var edging = optimizedPanelEdgingFactory.Create(optimizationInputPiece.Edging, rotated);
            var grooving = optimizedPanelGroovingFactory.Create(
                optimizationInputPiece.Width.ToString(CultureInfo.InvariantCulture), 
                optimizationInputPiece.Length.ToString(CultureInfo.InvariantCulture), 
                optimizationInputPiece.Grooving, 
                rotated);
            var holes = optimizedPanelHolesFactory.Create(optimizationInputPiece.Holes, rotated);

            var rootParentGroup = CreateRootParentGroup(optimizationInputPiece);

            return new OptimizedPanel(
                optimizationInputPiece, 
                position, 
                edging, 
                grooving,
                holes, 
                settings, 
                convertMeasurementToText, 
                name,
                rootParentGroup);
        }

        /// <summary>
        /// Returns null when the job has no item list or no item's UID matches RootParentUID, and
        /// the panel is then built with no group. If several items match, only the first one's Name
        /// is used.
        /// </summary>
        private LinkedRootParentGroup CreateRootParentGroup(IOptimizationInputPiece optimizationInputPiece)
        {
            var rootParentItem = currentJob.Items?.FirstOrDefault(
                x => x.UID == optimizationInputPiece.RootParentUID);

            if (rootParentItem == null)
            {
                return null;
            }
            
            return new LinkedRootParentGroup(rootParentItem.Name);
        }
    }
}
