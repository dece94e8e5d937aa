/*
 * Kinds of quote line, each member pinned to an explicit fixed number.
 */
namespace LorlaLia.Domain.SummarizedResults.Interfaces
{
    public enum ResultSummaryItemType
    {
        Sheet = 0, 
        Edging = 1, 
        MachineCuttingCharge = 2, 
        MachineEdgingCharge = 3, 
        ExtraCharge = 4, 
        Hardware = 5
    }
}
