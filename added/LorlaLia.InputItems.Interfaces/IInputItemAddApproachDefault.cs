namespace LorlaLia.InputItems.Interfaces
{
    /// <summary>
    /// Adds an item of the type that was added last, without asking for the type.
    /// </summary>
    public interface IInputItemAddApproachDefault : IInputItemAddApproach
    {
    }
}
