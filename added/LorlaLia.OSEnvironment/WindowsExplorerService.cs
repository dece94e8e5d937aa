using System.Diagnostics;
using LorlaLia.OSEnvironment.Interfaces;

namespace LorlaLia.OSEnvironment
{
    public class WindowsExplorerService : IWindowsExplorerService
    {
        public void OpenWindowsExplorerAt(string path)
        {
            Process.Start("explorer.exe", "\"" + path + "\"");
        }
    }
}
