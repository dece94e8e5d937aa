namespace LorlaLia.OSEnvironment.Interfaces
{
    public interface IWindowsExplorerService
    {
        void OpenWindowsExplorerAt(string path);
    }
}
