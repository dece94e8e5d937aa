/*
 * Describes a named import action run through a parameterless Execute.
 */
namespace LorlaLia.Interfaces
{
    public interface IInputItemsImportAction
    {
        string Name { get; }

        void Execute();
    }
}
