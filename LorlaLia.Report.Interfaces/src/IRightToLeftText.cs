/*
 * Gives the text direction for report layout, both as an integer run direction and as a
 * left-to-right flag.
 */
namespace LorlaLia.Report.Interfaces
{
    public interface IRightToLeftText 
    {
        int RunDirection { get; }
        bool TextLeftToRight { get; }
    }
}
