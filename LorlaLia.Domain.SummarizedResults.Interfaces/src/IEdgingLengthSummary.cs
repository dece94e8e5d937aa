/*
 * Running edging total for one material uid, whose length and quantity grow through AddTo.
 */
namespace LorlaLia.Domain.SummarizedResults.Interfaces
{
    public interface IEdgingLengthSummary
    {
        double Length { get; }

        string MaterialUid { get; }

        double Quantity { get; }

        void AddTo(double lengthToAdd, double quantity);
    }
}
