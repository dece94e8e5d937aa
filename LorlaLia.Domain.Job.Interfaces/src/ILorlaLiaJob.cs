namespace LorlaLia.Domain.Job.Interfaces
{
    /// <summary>
    /// The job as the main window sees it: the tab it is shown on.
    /// </summary>
    public interface ILorlaLiaJob
    {
        ISelectedTab SelectedTab { get; }
    }
}
