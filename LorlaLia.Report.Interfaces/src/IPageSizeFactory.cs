/*
 * Supplies the three fixed page sizes: A4 and two label sizes.
 */
namespace LorlaLia.Report.Interfaces
{
    public interface IPageSizeFactory
    {
        IPageSize CreateA4();

        IPageSize Create60x40Label();

        IPageSize Create100x50Label();
    }
}
