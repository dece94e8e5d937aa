/*
 * Declares two startup settings calls: one to apply them and one to finalize them.
 */
namespace LorlaLia.Interfaces
{
    public interface IStartupService
    {
        void StartUpSettings();

        void FinalizeStartUpSettings();
    }
}
