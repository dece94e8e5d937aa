using LorlaLia.InfraStructure.Xaml;

namespace LorlaLia.Presentation.Settings
{
    /// <summary>
    /// Interaction logic for CurrencySelectorView.xaml
    /// </summary>
    public partial class CurrencySelectorView : WindowBase
    {
        public CurrencySelectorView()
        {
            InitializeComponent();
        }
    }
}
