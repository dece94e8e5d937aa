namespace LorlaLia.ImportExport
{
    /// <summary>
    /// Type names a pasted row can start with to say that its first column holds the item type.
    /// </summary>
    public enum JobInputItemTypes
    {
        GLASS
    }
}
