namespace LorlaLia.Interfaces
{
    /// <summary>
    /// The replacement materials collection of the missing-materials dialog.
    /// </summary>
    public interface IMissingMaterialsCollection : IMaterialsCollection
    {
    }
}
