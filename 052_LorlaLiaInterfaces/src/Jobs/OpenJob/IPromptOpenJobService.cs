namespace LorlaLia.Interfaces.Jobs.OpenJob
{
    public interface IPromptOpenJobService
    {
        /// <summary>
        /// Prompts the user for a job and opens it.
        /// </summary>
        void Open();
    }
}
