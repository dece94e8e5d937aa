/*
 * Assigns a dash pattern to each edging material UID in the order given, restarting from the first
 * pattern on every call. The result is announced through Prism's event aggregator before it is
 * returned to the caller.
 */
using System.Collections.Generic;
using System.Linq;
using LorlaLia.Domain.Materials;
using LorlaLia.Domain.Materials.Interfaces;
using LorlaLia.Interfaces;
using LorlaLia.OptimizationRender;
using LorlaLia.OptimizationRender.Interfaces;
using Microsoft.Practices.Prism.Events;

namespace LorlaLia.OptimizedResults
{
    public class EdgingDashPatternGenerator : IEdgingDashPatternGenerator
    {
        private readonly IEventAggregator _eventAggregator;
        private readonly DashPatternFactory _dashPatternFactory;
        /// <summary>
        /// Position in the current input sequence, reset to 0 at the start of each Generate call.
        /// Values of 20 and above wrap around in the factory, so the 21st material gets the first
        /// pattern again.
        /// </summary>
        private int _dashPatternIndex;

        public EdgingDashPatternGenerator(DashPatternFactory dashPatternFactory, IEventAggregator eventAggregator)
        {
            _dashPatternFactory = dashPatternFactory;
            _eventAggregator = eventAggregator;
        }

        private IDashPattern GetNextDashPattern()
        {
            return _dashPatternFactory.CreatePattern(_dashPatternIndex);
        }

        public IEdgingDashPatterns Generate(IEnumerable<string> edgingMaterialUids)
        {
            _dashPatternIndex = 0;
            var edgingDashPatterns = new EdgingDashPatterns();
            foreach (var edgingMaterialUID in edgingMaterialUids)
            {
                if (edgingMaterialUID != null)
                    edgingDashPatterns.Add(edgingMaterialUID, GetNextDashPattern());

                // The index advances even for a null UID, which keeps patterns tied to position:
                // for the UIDs a, null, b, a gets pattern 0 and b gets pattern 2.
                _dashPatternIndex++;
            }
            _eventAggregator.GetEvent<EventAggregation.EdgingDashPatternsGeneratedEvent>().Publish(edgingDashPatterns);
            return edgingDashPatterns;
        }

        public IEdgingDashPatterns Generate(IEnumerable<IEdgingMaterial> edgingMaterials)
        {
            return Generate(edgingMaterials.Select(c => c.UID));
        }
    }
}
