using System.Windows;
using LorlaLia.Interfaces;

namespace LorlaLia
{
    /// <summary>
    /// Ends the program.
    /// </summary>
    public class ApplicationShutdown : IApplicationShutdown
    {
        public void Execute()
        {
            Application.Current.Shutdown();
        }
    }
}
