/*
 * Offline activation window whose constructor only loads its XAML-defined layout.
 */
using LorlaLia.InfraStructure.Xaml;


namespace LorlaLia.Licensing
{
    public partial class OfflineActivationView : WindowBase
    {
        public OfflineActivationView()
        {
            this.InitializeComponent();
        }
    }
}
