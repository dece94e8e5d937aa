/*
 * Describes a named export action run through a parameterless Execute.
 */
namespace LorlaLia.Interfaces
{
    public interface IInputItemsExportAction
    {
        string Name { get; }

        void Execute();
    }
}
