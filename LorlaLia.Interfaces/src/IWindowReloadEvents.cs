/*
 * Receives the main WindowBase, offers a Reload call, and handles the main view's cancellable
 * closing event.
 */
using System.ComponentModel;

using LorlaLia.InfraStructure.Xaml;

namespace LorlaLia.Interfaces
{
    public interface IWindowReloadEvents
    {
        void SetMainView(WindowBase mainView);

        void Reload();

        void MainViewClosing(object sender, CancelEventArgs e);
    }
}
