/*
 * Contract that supplies a page margin object for reports to lay out against.
 */
namespace LorlaLia.Report.Interfaces
{
    public interface IPageMarginFactory
    {
        IPageMargin Create();
    }
}
