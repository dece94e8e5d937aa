/*
 * Exposes a single read-only name for an input piece's group.
 */
namespace LorlaLia.Optimize.Interfaces
{
    /// <summary>
    /// Provides the group information for an optimization input piece
    /// </summary>
    public interface ILinkedRootParentGroup
    {
        string Name { get; }
    }
}
