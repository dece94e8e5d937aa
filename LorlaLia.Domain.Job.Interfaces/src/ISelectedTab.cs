namespace LorlaLia.Domain.Job.Interfaces
{
    /// <summary>
    /// Position of the main window's tab that shows the job.
    /// </summary>
    public interface ISelectedTab
    {
        int Index { get; set; }
    }
}
