/*
 * Checks settings and returns a flag, with a separate validation prompt.
 */
namespace LorlaLia.Interfaces.Services
{
    public interface ISettingsValidate
    {
        bool Validate();

        void ValidationPrompt();
    }
}
