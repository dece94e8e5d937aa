/*
 * Declares a single parameterless Validate call for startup, returning nothing.
 */
namespace LorlaLia.Interfaces
{
    public interface IPromptIfNotValidatedStartupService
    {
        void Validate();
    }
}
