namespace LorlaLia.InputItems.Interfaces
{
    /// <summary>
    /// Where a display item sits in the job's item tree.
    /// </summary>
    public enum Level
    {
        Ungrouped,
        Parent,
        Child,
        ParentChild
    }
}
