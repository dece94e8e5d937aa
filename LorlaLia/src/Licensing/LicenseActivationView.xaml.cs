/*
 * Licence activation window whose constructor does nothing but load the XAML-defined layout
 * through InitializeComponent.
 */
using LorlaLia.InfraStructure.Xaml;
// ReSharper disable CheckNamespace
namespace LorlaLia.Licensing
// ReSharper restore CheckNamespace
{
    public partial class LicenseActivationView : WindowBase
    {
        public LicenseActivationView()
        {
            this.InitializeComponent();
        }
    }
}
