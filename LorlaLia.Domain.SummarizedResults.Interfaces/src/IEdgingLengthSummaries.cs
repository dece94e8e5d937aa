/*
 * Holds edging length summaries looked up by a uid string. Add takes a length and a quantity for
 * that uid.
 */
using System.Collections.Generic;

namespace LorlaLia.Domain.SummarizedResults.Interfaces
{
    public interface IEdgingLengthSummaries
    {
        IEnumerable<IEdgingLengthSummary> Edgings { get; }

        IEdgingLengthSummary Get(string uid);
        double GetQuantity(string uid);
        void Add(string uid, double length, double quantity);
    }
}
