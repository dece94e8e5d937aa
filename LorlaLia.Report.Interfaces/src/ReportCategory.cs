/*
 * Divides report types into full reports and labels.
 */
namespace LorlaLia.Report.Interfaces
{
    public enum ReportCategory
    {
        Report,
        Label
    }
}
