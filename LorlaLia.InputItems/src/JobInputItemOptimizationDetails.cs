/*
 * Holds an optimization symbol and a layout description, both set once by the constructor. The
 * private setters stop outside code from changing either value.
 */
using LorlaLia.InputItems.Interfaces;

namespace LorlaLia.InputItems
{
    public class JobInputItemOptimizationDetails : IJobInputItemOptimizationDetails
    {
        public JobInputItemOptimizationDetails(string symbol, string layoutDescription)
        {
            OptimizationSymbol = symbol;
            OptimizationLayoutDescription = layoutDescription;
        }

        public string OptimizationSymbol { get; private set; }
        public string OptimizationLayoutDescription { get; private set; }
    }
}
