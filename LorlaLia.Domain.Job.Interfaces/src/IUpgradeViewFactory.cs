namespace LorlaLia.Domain.Job.Interfaces
{
    /// <summary>
    /// Shows the upgrade offer; the source names the feature that asked for it.
    /// </summary>
    public interface IUpgradeViewFactory
    {
        void ShowDialog(string source = "Unknown Source");
    }
}
