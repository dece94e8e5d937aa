using LorlaLia.InfraStructure.Xaml;

namespace LorlaLia.Presentation.Settings
{
    /// <summary>
    /// Interaction logic for EdgingItemDefaultsView.xaml
    /// </summary>
    public partial class EdgingItemDefaultsView : WindowBase
    {
        public EdgingItemDefaultsView()
        {
            InitializeComponent();
        }
    }
}
