namespace LorlaLia.InputItems.Interfaces
{
    /// <summary>
    /// One size found on the job's items, offered for replacement.
    /// </summary>
    public interface ISizeReplacementWrapper
    {
        string Name { get; }
        string Length { get; }
        string Width { get; }
        string Tag { get; }
    }
}
