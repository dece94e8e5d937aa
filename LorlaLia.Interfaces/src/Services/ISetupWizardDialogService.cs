namespace LorlaLia.Interfaces.Services
{
    public interface ISetupWizardDialogService
    {
        /// <summary>
        /// Runs the setup wizard's dialogs again; true when the user went through them.
        /// </summary>
        bool ShowDialog();
    }
}
