/*
 * Loads dash patterns or creates defaults, and clears edging materials.
 */
namespace LorlaLia.Interfaces
{
    public interface IDashPatterns
    {
        void LoadOrCreateDefault();

        void ClearEdgingMaterials();
    }
}
