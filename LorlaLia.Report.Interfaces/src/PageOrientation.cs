/*
 * The page orientation a report's settings choose between: portrait or landscape.
 */
namespace LorlaLia.Report.Interfaces
{
    public enum PageOrientation
    {
        Portrait,
        Landscape
    }
}
