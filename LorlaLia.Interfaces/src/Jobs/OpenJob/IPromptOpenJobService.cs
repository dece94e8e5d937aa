namespace LorlaLia.Interfaces.Jobs.OpenJob
{
    public interface IPromptOpenJobService
    {
        /// <summary>
        /// Prompts the user for a job and opens it; the source names the menu entry that asked.
        /// </summary>
        void Open(string source);
    }
}
