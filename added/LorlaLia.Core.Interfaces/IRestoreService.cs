namespace LorlaLia.Core.Interfaces
{
    /// <summary>
    /// Brings the materials back from an archive the user picks.
    /// </summary>
    public interface IRestoreService
    {
        void RestoreMaterials();
    }
}
