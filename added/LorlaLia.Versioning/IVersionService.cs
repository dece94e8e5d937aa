namespace LorlaLia.Versioning.Interfaces
{
    /// <summary>
    /// Asks the update service whether a newer version of the program is out: quietly at start, and
    /// on the user's request from the Help menu, when the answer is always shown.
    /// </summary>
    public interface IVersionService
    {
        void CheckForUpdate();

        void ManualCheckForUpdate();
    }
}
