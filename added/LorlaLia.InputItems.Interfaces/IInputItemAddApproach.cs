namespace LorlaLia.InputItems.Interfaces
{
    /// <summary>
    /// One way of adding an item to the job.
    /// </summary>
    public interface IInputItemAddApproach
    {
        IAddedInputItemResult Execute();
    }
}
