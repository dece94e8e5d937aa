namespace LorlaLia.Menu
{
    /// <summary>
    /// What a print request covers: one report, all layouts combined, or a batch of reports.
    /// </summary>
    public enum PrintReportOption
    {
        Single,
        Combined,
        Batch
    }
}
