/*
 * Three-valued quotation state: closed, open, or a third value allowing either.
 */
namespace LorlaLia.Infrastructure.Interfaces
{
    public enum QuotationStatus
    {
        Closed,
        Open,
        ClosedOrOpen
    }
}
