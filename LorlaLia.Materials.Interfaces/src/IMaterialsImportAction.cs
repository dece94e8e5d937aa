/*
 * A named import operation: Name gives its label and Execute runs it with no arguments and no
 * result.
 */
namespace LorlaLia.Materials.Interfaces
{
    public interface IMaterialsImportAction
    {
        string Name { get; }
        void Execute();
    }
}
