/*
 * Declares the factory that builds the full set of selectable units.
 */
using System.Collections.Generic;

namespace LorlaLia.Measurements.Interfaces
{
    public interface IApplicationMeasurmentFactory
    {
        IEnumerable<IApplicationMeasurement> InitializeMeasurements();
    }
}
