/*
 * Settings for up to two named taxes, each with its own on switch and percentage. Tax2CompoundTax1
 * marks whether tax 2 compounds on tax 1.
 */
namespace LorlaLia.Domain.SummarizedResults.Interfaces
{
    public interface IResultsSummaryPricingSettings
    {
        bool Tax1ChargeApply { get; }
        bool Tax2ChargeApply { get; }

        string Tax1Name { get; }
        string Tax2Name { get; }
        decimal Tax1Percentage { get; }
        decimal Tax2Percentage { get; }
        bool Tax2CompoundTax1 { get; }
    }
}
