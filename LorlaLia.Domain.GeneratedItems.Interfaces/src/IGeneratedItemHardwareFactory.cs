/*
 * Adds a hardware Create overload that takes the material UID, name, quantity, and job input and
 * parent UIDs.
 */
namespace LorlaLia.Domain.GeneratedItems.Interfaces
{
    public interface IGeneratedItemHardwareFactory : IGeneratedItemFactory
    {
        IGeneratedItem Create(string materialUID, string name, int quantity, string jobInputItemUID, string rootParentUID);
    }
}
