namespace LorlaLia.Report.Interfaces.Enums
{
    /// <summary>
    /// Fixed names under which reports are tracked, whatever the language.
    /// </summary>
    public enum ReportTrackingNameEnum
    {
        Hardware
    }
}
